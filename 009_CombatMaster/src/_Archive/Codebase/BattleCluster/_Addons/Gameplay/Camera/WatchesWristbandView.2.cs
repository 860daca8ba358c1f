using System.Threading;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    public partial class WatchesWristbandView
    {
        /// <summary>The watch face was turned on or off: what it shows is to be read again.</summary>
        public event System.Action OnWristbandToggleRefresh;

        /// <summary>The player wearing the watch.</summary>
        public PlayerRoot GetCombatMaster() => PlayerRoot;

        /// <summary>Shows the face of the data's type (the child of the faces named after it) and its highlight.</summary>
        private void SetWatchFaceData(WatchFaceData watchFaceData)
        {
            _watchFaceData = watchFaceData;
            foreach (Transform face in _watchFaces)
                face.gameObject.SetActive(face.name == watchFaceData.FaceType.ToString());
            _highlight.SetActive(watchFaceData.Highlight);
        }

        private async UniTaskVoid UpdateWatchFaceDataAsync(WatchFaceData watchFaceData)
        {
            await UniTask.Yield(this.GetCancellationTokenOnDestroy());
            SetWatchFaceData(watchFaceData);
        }

        /// <summary>While the face is shown, the player checking the watch lights the highlight.</summary>
        private async UniTaskVoid WatchFaceOnTapAsync()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            var arming = PlayerRoot.Arming;
            void OnCheckWatch() => _highlight.SetActive(true);
            arming.OnCheckWatch.Subscribe(OnCheckWatch);
            await UniTask.WaitUntil(() => !_watchfaceCanvas.gameObject.activeSelf || _cancellationTokenSource.IsCancellationRequested);
            arming.OnCheckWatch.Unsubscribe(OnCheckWatch);
        }
    }
}
