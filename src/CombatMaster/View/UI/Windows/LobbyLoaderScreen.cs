/*
 * Shows and hides the lobby loading screen by turning its GameObject on and off, logs each change,
 * and calls the given callback at once within the same call. IsShown reads the same active flag.
 */
using System;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class LobbyLoaderScreen : MonoBehaviour
    {
        public bool IsShown => gameObject.activeSelf;

        public void Show(Action onShown)
        {
            gameObject.SetActive(true);
            Debug.Log("[loader] lobby loader shown");
            onShown?.Invoke();
        }

        public void Hide(Action onHidden)
        {
            // Logs only when the screen really goes from shown to hidden, but the callback still
            // runs if the screen was already hidden.
            if (gameObject.activeSelf)
                Debug.Log("[loader] lobby loader hidden");
            gameObject.SetActive(false);
            onHidden?.Invoke();
        }
    }
}
