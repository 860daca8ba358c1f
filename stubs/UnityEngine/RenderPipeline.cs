// Stand-in for the Universal Render Pipeline (UnityEngine.Rendering, not rebuilt): post-process volumes and renderer
// features keep their values; nothing is rendered.
namespace UnityEngine.Rendering
{
    public class Volume : Behaviour { }
}

namespace UnityEngine.Rendering.Universal
{
    public abstract class ScriptableRendererFeature : ScriptableObject { }

    public class UniversalRenderPipelineAsset : ScriptableObject { }
}
