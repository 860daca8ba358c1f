/*
 * Shows and hides a watch-face canvas on a wristband, which starts hidden. Enabling activates the
 * canvas, applies the given data at once and stores the player root. It starts a tap task only
 * when a player root is given. Enabling and disabling both invoke the toggle-refresh callback if
 * one is set.
 */
using System.Threading;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.Battle.Gameplay
{
    public partial class WatchesWristbandView : WristbandView
    {
        [SerializeField] private Transform _watchFaces;
        [SerializeField] private GameObject _highlight;
        [SerializeField] private RectMask2D _displayRectMask2d;
        [SerializeField] private Canvas _watchfaceCanvas;

        private WatchFaceData _watchFaceData;
        [HideInInspector] public PlayerRoot PlayerRoot;

        private CancellationTokenSource _cancellationTokenSource;

        private void Awake()
        {
            // Hidden at startup, so the face appears only after EnableWatchFace.
            _watchfaceCanvas.gameObject.SetActive(false);
        }

        public void EnableWatchFace(WatchFaceData watchFaceData, PlayerRoot playerRoot = null)
        {
            _watchfaceCanvas.gameObject.SetActive(true);
            // Passing true takes the immediate SetWatchFaceData path, not the async one.
            UpdateWatchFaceData(watchFaceData, true);
            PlayerRoot = playerRoot;
            if (playerRoot != null)
            {
                // Not awaited; EnableWatchFace returns while this task keeps running.
                WatchFaceOnTapAsync().Forget();
            }
            OnWristbandToggleRefresh?.Invoke();
        }

        public void DisableWatchFace()
        {
            _watchfaceCanvas.gameObject.SetActive(false);
            OnWristbandToggleRefresh?.Invoke();
        }

        public void UpdateWatchFaceData(WatchFaceData watchFaceData, bool displayNew = false)
        {
            if (displayNew)
            {
                SetWatchFaceData(watchFaceData);
            }
            else
            {
                // Default path is fire-and-forget, so the update may finish after this method
                // returns.
                UpdateWatchFaceDataAsync(watchFaceData).Forget();
            }
        }

        public GameObject Highlight => _highlight;
    }
}
