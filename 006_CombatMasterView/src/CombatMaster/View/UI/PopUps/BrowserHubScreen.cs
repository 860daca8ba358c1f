using UnityEngine;
using UnityEngine.Video;

namespace CombatMaster.View.UI.PopUps
{
    /// <summary>The hub's browser: its info pages and the video player opened over them.</summary>
    public class BrowserHubScreen : MonoBehaviour
    {
        public RectTransform infoContainer;

        [SerializeField] private VideoPlayer _videoPlayer;

        public void CloseVideo()
        {
            _videoPlayer.Stop();
            _videoPlayer.gameObject.SetActive(false);
        }
    }
}
