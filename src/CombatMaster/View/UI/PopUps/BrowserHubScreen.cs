/*
 * Exposes a layout container and closes the serialized video by stopping playback, then
 * deactivating the player's object.
 */
using UnityEngine;
using UnityEngine.Video;

namespace CombatMaster.View.UI.PopUps
{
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
