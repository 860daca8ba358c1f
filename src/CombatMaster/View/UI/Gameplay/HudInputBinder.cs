/*
 * Stores the HudInputController passed to Initialize for later access.
 */
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class HudInputBinder : MonoBehaviour
    {
        public HudInputController Controller { get; private set; }

        public void Initialize(HudInputController controller) => Controller = controller;
    }
}
