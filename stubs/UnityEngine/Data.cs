// Stand-in for UnityEngine data types (Unity's engine, not rebuilt): animation curves evaluated for real, and
// the video clip and store product types game data refers to.
using System;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = Array.Empty<Keyframe>();

        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        /// <summary>
        /// Interpolates in straight lines between keys and holds the first and last values outside
        /// them. Unity's curves follow each key's tangents and the curve's wrap modes.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            var sorted = keys.OrderBy(k => k.time).ToArray();
            if (time <= sorted[0].time) return sorted[0].value;
            for (var i = 1; i < sorted.Length; i++)
                if (time <= sorted[i].time)
                    return Mathf.Lerp(sorted[i - 1].value, sorted[i].value, Mathf.InverseLerp(sorted[i - 1].time, sorted[i].time, time));
            return sorted[^1].value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NonReorderableAttribute : PropertyAttribute { }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; set; }
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
}
