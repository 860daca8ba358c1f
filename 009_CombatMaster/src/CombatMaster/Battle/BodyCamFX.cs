using UnityEngine.Rendering.Universal;

namespace CombatMaster.Battle
{
    /// <summary>
    /// The body camera look (lens distortion and grain)
    /// </summary>
    public class BodyCamFX : ScriptableRendererFeature
    {
    }
}
