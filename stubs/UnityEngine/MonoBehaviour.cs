// Stand-in for UnityEngine (Unity's engine, not rebuilt): MonoBehaviour and Time, stepped by the stand-in's player
// loop (Engine).
using System;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
