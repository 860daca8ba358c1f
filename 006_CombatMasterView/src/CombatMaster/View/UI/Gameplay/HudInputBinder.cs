using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// The HUD's keys and pad buttons (the HudInputActionBinders beneath it), given the HUD controller they drive
    /// </summary>
    public class HudInputBinder : MonoBehaviour
    {
        public HudInputController Controller { get; private set; }

        public void Initialize(HudInputController controller) => Controller = controller;
    }
}
