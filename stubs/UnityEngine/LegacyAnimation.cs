// Stand-in for UnityEngine's legacy Animation component (Unity's animation system, not rebuilt): playing its clip
// does nothing but mark it played.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play() => isPlaying = true;
    }
}
