/*
 * Displays a battle pass tab as a UI window and lets callers open it through the UI manager. Show
 * takes the window's HistoryData and, if it holds an EntityType, passes that to the serialized
 * AAReportBattlePassTab; in every other case the tab gets EntityType's default value. Hide only
 * tells the same tab to hide, so the tab reference must be set on the component before either call
 * runs. The nested serializable Opener wraps UIManager.OpenerBase for this window type and sends
 * Open straight through to the base implementation with the same arguments.
 */
using System;
using System.Runtime.InteropServices;
using CombatMaster.GDI;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Windows {
    public class BattlePassWindow : UIWindow {
        /// <summary>
        /// Tab that Show and Hide drive; both dereference it with no null check, so an unassigned
        /// Inspector slot makes either call throw.
        /// </summary>
        [SerializeField] private AAReportBattlePassTab _aarBattlePassTab;

        private bool aad;

        private bool GetFlag01() {
            return false;
        }

        private bool GetFlag02() {
            return false;
        }

        /// <summary>
        /// Hides only the battle pass tab and does nothing else. Whatever the base Hide would do is
        /// replaced, because base.Hide is not called.
        /// </summary>
        protected override void Hide(bool toHistory) {
            _aarBattlePassTab.Hide();
        }

        private void OnProductResult01(System.ValueTuple<bool, Product> result) {
        }

        private bool GetFlag03() {
            return false;
        }

        private void OnProductResult02(System.ValueTuple<bool, Product> result) {
        }

        private bool GetFlag04() {
            return false;
        }

        private bool GetFlag05() {
            return false;
        }

        private void OnProductResult03(System.ValueTuple<bool, Product> result) {
        }

        private void OnProductResult04(System.ValueTuple<bool, Product> result) {
        }

        /// <summary>
        /// The pattern match unboxes HistoryData only when it is an EntityType. Null or any other
        /// type falls through to default(EntityType). For example, HistoryData holding a string
        /// still shows the tab, but with the default entity type. As in Hide, the base method is
        /// not called.
        /// </summary>
        protected override void Show(bool fromHistory) {
            _aarBattlePassTab.Show(HistoryData is EntityType selected ? selected : default);
        }

        private void OnProductResult05(System.ValueTuple<bool, Product> result) {
        }

        private void OnProductResult06(System.ValueTuple<bool, Product> result) {
        }

        private void SetFlag01(bool value) {
        }

        private void SetFlag02(bool value) {
        }

        /// <summary>
        /// This override returns null, so the window names no GameObject as its exclusive object.
        /// </summary>
        public override GameObject ExclusiveGameObject {
            get {
                return null;
            }
        }

        private void SetFlag03(bool value) {
        }

        private void OnProductResult07(System.ValueTuple<bool, Product> result) {
        }

        private void OnProductResult08(System.ValueTuple<bool, Product> result) {
        }

        private void SetFlag04(bool value) {
        }

        /// <summary>
        /// Auto-property with no logic in its getter or setter. It carries the Bindable attribute
        /// from Telnovik.Binding.
        /// </summary>
        [Bindable]
        private bool IsLobbyTab {
            get; set;
        }

        private void OnProductResult09(System.ValueTuple<bool, Product> result) {
        }

        private void SetFlag05(bool value) {
        }

        private bool GetFlag06() {
            return false;
        }

        private void SetFlag06(bool value) {
        }

        private void OnProductResult10(System.ValueTuple<bool, Product> result) {
        }

        private bool GetFlag07() {
            return false;
        }

        private bool GetFlag08() {
            return false;
        }

        private bool GetFlag09() {
            return false;
        }

        private void SetFlag07(bool value) {
        }

        private void OnProductResult11(System.ValueTuple<bool, Product> result) {
        }

        private void OnProductResult12(System.ValueTuple<bool, Product> result) {
        }

        private void OnProductResult13(System.ValueTuple<bool, Product> result) {
        }

        private bool GetFlag10() {
            return false;
        }

        private void SetFlag08(bool value) {
        }

        private bool GetFlag11() {
            return false;
        }

        /// <summary>
        /// Marked Serializable so an Opener field can be stored in serialized data. It is typed to
        /// BattlePassWindow through the generic base.
        /// </summary>
        [Serializable]
        public class Opener : UIManager.OpenerBase<BattlePassWindow> {
            /// <summary>
            /// Uses `new` to hide the base Open while keeping the same signature. It passes data
            /// and openType unchanged and returns the base's WindowHandle. With no arguments, the
            /// call is base.Open(null, UIManager.EOpenType.Open).
            /// </summary>
            public new UIManager.WindowHandle Open(object data = null, UIManager.EOpenType openType = UIManager.EOpenType.Open) => base.Open(data, openType);

            /// <summary>
            /// Each OpenNN overload takes an EntityType marked [Optional]. When a caller leaves it
            /// out, EntityType's default value is passed.
            /// </summary>
            public void Open01([Optional] EntityType entityType) {
            }

            public void Open02([Optional] EntityType entityType) {
            }

            public void Open03([Optional] EntityType entityType) {
            }

            public void Open04([Optional] EntityType entityType) {
            }

            public void Open05([Optional] EntityType entityType) {
            }

            public void Open06([Optional] EntityType entityType) {
            }

            public void Open07([Optional] EntityType entityType) {
            }

            public void Open08([Optional] EntityType entityType) {
            }

            public void Open09([Optional] EntityType entityType) {
            }

            public void Open10([Optional] EntityType entityType) {
            }

            public void Open11([Optional] EntityType entityType) {
            }

            public void Open12([Optional] EntityType entityType) {
            }

            public void Open13([Optional] EntityType entityType) {
            }

            public void Open14([Optional] EntityType entityType) {
            }

            public void Open15([Optional] EntityType entityType) {
            }

            public void Open16([Optional] EntityType entityType) {
            }

            public void Open17([Optional] EntityType entityType) {
            }

            public void Open18([Optional] EntityType entityType) {
            }

            public void Open19([Optional] EntityType entityType) {
            }

            public void Open20([Optional] EntityType entityType) {
            }

            public void Open21([Optional] EntityType entityType) {
            }

            public void Open22([Optional] EntityType entityType) {
            }
        }
    }
}
