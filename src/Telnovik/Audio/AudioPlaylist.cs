/*
 * Plays a serialized list of AudioItem entries as a shuffled playlist without repeats and applies
 * pause, stop and volume to the whole list. PlayPlaylist copies the list into a working queue,
 * cancels any running loop through the shared CancellationTokenSource and starts a new
 * fire-and-forget loop. Each pass of the loop picks a random remaining item, awaits its PlayAway,
 * stops the item played before it and removes the picked one. The loop ends when the queue is
 * empty or the token is cancelled, and StopPlaylist cancels that token and then stops every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Telnovik.Audio
{
    [Serializable]
    public class AudioPlaylist
    {
        [SerializeField] private List<AudioItem> _audioItems;
        /// <summary>
        /// Working copy that the loop drains, so the serialized list stays full and a later
        /// PlayPlaylist call starts with every item again.
        /// </summary>
        private List<AudioItem> _playedItems;
        /// <summary>
        /// Latest item started by the loop; it is stopped only after the next item's PlayAway await
        /// completes.
        /// </summary>
        private AudioItem _currentPlayed;
        private CancellationTokenSource _playlistCancelSource;

        public bool IsPlaying { get; }

        public void PlayPlaylist(List<AudioItem> audioItems)
        {
            _audioItems = audioItems;
            PlayPlaylist();
        }

        public void PlayPlaylist()
        {
            if (_audioItems == null) return;
            
            _playedItems = new List<AudioItem>(_audioItems);
            // Cancelling before replacing the source ends the previous loop, so the new loop does
            // not share the queue with it.
            _playlistCancelSource?.Cancel();
            _playlistCancelSource = new CancellationTokenSource();
            PlayPlayListLoop(_playlistCancelSource.Token).Forget();
        }

        private async UniTask PlayPlayListLoop(CancellationToken ct)
        {
            while (_playedItems.Count > 0 && !ct.IsCancellationRequested)
            {
                try
                {
                    // The integer Range excludes its upper bound, so with 3 items it returns 0 to
                    // 2, which is a valid index for both this snapshot and the RemoveAt below.
                    var playlist = _playedItems.ToList();
                    var rndSongIdx = UnityEngine.Random.Range(0, playlist.Count);
                    var songToPlay = playlist[rndSongIdx];
                    var oldSong = _currentPlayed;
                    
                    _currentPlayed = songToPlay;
                    await songToPlay.PlayAway(calledCT: ct);
                    //остановить предыдущий лупящийся
                    oldSong.Stop();

                    _playedItems.RemoveAt(rndSongIdx);
                }
                catch (OperationCanceledException)
                {
                    // A cancelled item stays in the queue. The while condition then sees the
                    // cancelled token and ends the loop.
                    Debug.LogError("AudioManager - дорожка отменена!");
                }
            }
        }

        public async UniTaskVoid StopPlaylist(float delay =0)
        {
            if(delay>0)
                await UniTask.Delay(TimeSpan.FromSeconds(delay));
            _playlistCancelSource?.Cancel(); 
            foreach (var song in _audioItems)
            {
                song.Stop();
            }
        }

        public void PlayRandom(MonoBehaviour caller,  bool isLooped)
        {
            var rndSongIdx = UnityEngine.Random.Range(0, _audioItems.Count);
            if (isLooped) _audioItems[rndSongIdx].PlayLooped(caller);
            else _audioItems[rndSongIdx].PlayOnce(caller);
        }
        
        public void Pause(MonoBehaviour caller)
        {
            foreach (var audioItem in _audioItems)
            {
                audioItem.Pause(caller);
            }
        }

        public void UnPause(MonoBehaviour caller)
        {
            foreach (var audioItem in _audioItems)
            {
                audioItem.UnPause(caller);
            }
        }

        public void Stop(MonoBehaviour caller)
        {
            foreach (var audioItem in _audioItems)
            {
                audioItem.Stop(caller);
            }
        }

        public void SetVolume(float volume)
        {
            foreach (var song in _audioItems)
            {
                song.SetVolume(volume);
            }
        }

        public float GetVolume()
        {
            // The first item's volume stands for the whole list because SetVolume writes the same
            // value to every item; an empty list reports 0.
            return _audioItems.Count > 0 ? _audioItems[0].GetVolume() : 0;
        }
    }
}
