// Stand-in for UnityEngine's effects and level-of-detail components (Unity's renderer, not rebuilt): particle systems,
// trails, lights and LOD groups keep their values and draw nothing; a material keeps the colours set on it by name.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class TrailRenderer : Renderer
    {
        public bool emitting = true;
        public float time = 5f;

        public void Clear() { }
    }

    public class Light : Behaviour { }

    public struct LOD
    {
        public Renderer[] renderers;
    }

    public class LODGroup : Component
    {
        public int forcedLod = -1;

        public void ForceLOD(int index) => forcedLod = index;
    }

    public static class MaterialColors
    {
        private static readonly ConditionalWeakTable<Material, Dictionary<int, Color>> Colors = new();

        public static Color GetColor(this Material material, int nameID) =>
            Colors.TryGetValue(material, out var colors) && colors.TryGetValue(nameID, out var color) ? color : material.color;

        public static Color GetColor(this Material material, string name) => material.GetColor(Shader.PropertyToID(name));
        public static void SetColor(this Material material, int nameID, Color color) => Colors.GetOrCreateValue(material)[nameID] = color;
        public static void SetColor(this Material material, string name, Color color) => material.SetColor(Shader.PropertyToID(name), color);
    }
}
