/*
 * Watch-face handling for the wristband view. Setting face data activates only the child face
 * whose name matches the face type and sets the highlight. That happens either directly or after
 * one frame, and the delayed path is cancelled if the view is destroyed. A tap subscribes to the
 * arming component's check-watch event, which lights the highlight until the watch canvas is
 * hidden.
 */
using System.Threading;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    public partial class WatchesWristbandView
    {
        public event System.Action OnWristbandToggleRefresh;

        public PlayerRoot GetPlayerRoot() => PlayerRoot;

        private void SetWatchFaceData(WatchFaceData watchFaceData)
        {
            _watchFaceData = watchFaceData;
            foreach (Transform face in _watchFaces)
                face.gameObject.SetActive(face.name == watchFaceData.FaceType.ToString());
            _highlight.SetActive(watchFaceData.Highlight);
        }

        private async UniTaskVoid UpdateWatchFaceDataAsync(WatchFaceData watchFaceData)
        {
            // Waits until the next update; destroying the view cancels the wait, so the data is
            // never applied.
            await UniTask.Yield(this.GetCancellationTokenOnDestroy());
            SetWatchFaceData(watchFaceData);
        }

        private async UniTaskVoid WatchFaceOnTapAsync()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            var arming = PlayerRoot.Arming;
            void OnCheckWatch() => _highlight.SetActive(true);
            arming.OnCheckWatch.Subscribe(OnCheckWatch);
            // The condition is polled each frame, and the handler is removed once it holds.
            await UniTask.WaitUntil(() => !_watchfaceCanvas.gameObject.activeSelf || _cancellationTokenSource.IsCancellationRequested);
            arming.OnCheckWatch.Unsubscribe(OnCheckWatch);
        }
    }
}
