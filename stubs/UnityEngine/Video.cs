// Stand-in for UnityEngine.Video's VideoPlayer (Unity's video, not rebuilt): it plays its clip for the clip's length in
// loop time and shows nothing.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        private float _startTime = -1f;
        [SerializeField] private VideoClip _clip;

        public VideoClip clip { get => _clip; set => _clip = value; }
        public bool isPlaying => _startTime >= 0f && clip != null && Time.time - _startTime < clip.length;

        public void Play() => _startTime = Time.time;
        public void Stop() => _startTime = -1f;
    }
}
