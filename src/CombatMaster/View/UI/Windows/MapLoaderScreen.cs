/*
 * Map loading screen that turns its GameObject on and off and tracks how much of the load is done.
 * BeginLoading sets Progress back to 0 before showing the screen. SetProgress clamps its input, so
 * 1.4 is stored as 1 and -0.2 as 0. Hide leaves Progress unchanged.
 */
using System;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class MapLoaderScreen : MonoBehaviour
    {
        public float Progress { get; private set; }


        public void BeginLoading(Action onShown)
        {
            Progress = 0;
            gameObject.SetActive(true);
            Debug.Log("[loader] map loader shown");
            onShown?.Invoke();
        }

        public void SetProgress(float progress) => Progress = Mathf.Clamp01(progress);

        public void Hide(Action onHidden)
        {
            if (gameObject.activeSelf)
                Debug.Log("[loader] map loader hidden");
            gameObject.SetActive(false);
            onHidden?.Invoke();
        }
    }
}
