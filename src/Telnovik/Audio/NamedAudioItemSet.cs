/*
 * Looks up an AudioItem by its inspector-assigned name and forwards play, one-shot, looped and
 * stop requests to it, passing this component as the caller where the item's method takes one.
 */
using System.Linq;
using UnityEngine;

namespace Telnovik.Audio
{
    public class NamedAudioItemSet : MonoBehaviour
    {
        [System.Serializable]
        private struct ClipByName
        {
            public string Name;
            public AudioItem Clip;
        }

        [SerializeField] private ClipByName[] _clips;

        /// <summary>
        /// When several entries share a name, the first one in the array is used.
        /// </summary>
        public void PlayOneShot(string songName) => 
            _clips.FirstOrDefault(s => s.Name == songName).Clip.PlayOnce(this);

        public void Play(string songName) => 
            _clips.FirstOrDefault(s => s.Name == songName).Clip.Play();

        public void PlayLooped(string songName) => 
            _clips.FirstOrDefault(s => s.Name == songName).Clip.PlayLooped(this);

        public void Stop(string songName) =>
            _clips.FirstOrDefault(s => s.Name == songName).Clip.Stop();
    }
}
