using UnityEngine.Rendering.Universal;

namespace CombatMaster.Battle
{
    /// <summary>
    /// A full-screen pass (the radial blur)
    /// </summary>
    public class CustomBlitRenderFeature : ScriptableRendererFeature
    {
        public float Amount;
    }
}
