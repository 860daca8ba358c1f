using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class PlayerHudWindow : SimpleOpenUIWindow<PlayerHudWindow>
    {
#pragma warning disable 0649
        [SerializeField] private HudInputController _hudInputController;
        [SerializeField] private Crosshair _crosshair;
        [SerializeField] private XPCounter _xpCounter;

        private CanvasGroup _canvasGroup;
#pragma warning restore 0649

		private void OnDestroy() {
        }

		private void Start() {
        }

		protected override void Awake() {
        }

		[Callable]
        private void OpenBattleMenuWindow() {
        }

		private void Update() {
        }
    }
}
