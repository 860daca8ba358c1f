/*
 * Disables the full-screen button while an asynchronous display-mode change runs, then re-enables
 * it once the change completes.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Telnovik.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Windows
{
    public partial class SettingsWindow : SimpleOpenUIWindow<SettingsWindow>
    {
        private enum OnlineState
        {
            None,
            GoOnline,
            InProgress,
            Done,
        }

        /// <summary>
        /// Returns UniTaskVoid, so callers start it without awaiting it.
        /// </summary>
        private async UniTaskVoid ToggleFullScreen()
        {
            var displays = new List<DisplayInfo>();
            Screen.GetDisplayLayout(displays);
            var index = displays.IndexOf(Screen.mainWindowDisplayInfo);
            m_btnFullScreen.interactable = false;
            await ApplyDisplayModeAsync();
            // Runs only if the awaited call completes without throwing; otherwise the button stays
            // non-interactable.
            m_btnFullScreen.interactable = true;
        }
    }
}
