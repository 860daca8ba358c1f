/*
 * Renderer feature subclass for URP that declares no members.
 */
using UnityEngine.Rendering.Universal;

namespace CombatMaster.Battle
{
    public class BodyCamFX : ScriptableRendererFeature
    {
    }
}
