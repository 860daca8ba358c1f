/*
 * Reveals a nuke overlay: Show activates the object, enables the light image, then starts the
 * inspector-assigned video player through PlayNukeVideo.
 */
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace CombatMaster.View.UI.Gameplay;

public class NukeScreen : APropertyBindableBehaviour
{
    [SerializeField] private Image _light;
    [SerializeField] private VideoPlayer _nukeVideoPlayer;
    
    public void PlayNukeVideo() => _nukeVideoPlayer.Play();

    public void Show()
    {
        gameObject.SetActive(true);
        _light.enabled = true;
        PlayNukeVideo();
    }
}
