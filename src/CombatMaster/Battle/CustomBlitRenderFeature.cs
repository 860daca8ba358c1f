/*
 * Renderer feature subclass for URP that exposes only one public float, Amount.
 */
using UnityEngine.Rendering.Universal;

namespace CombatMaster.Battle
{
    public class CustomBlitRenderFeature : ScriptableRendererFeature
    {
        public float Amount;
    }
}
