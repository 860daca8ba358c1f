/*
 * Holds Inspector-assigned references to two audio items and a tween, with no methods of its own.
 */
using UnityEngine;
using Telnovik.Audio;

namespace CombatMaster.View.DOTweenAnim
{
    public class TweenAudioEvent : MonoBehaviour
    {
        [SerializeField] private AudioItem _toOffset;
        [SerializeField] private AudioItem _toBase;
        [SerializeField] private TweenBase _tween;
    }
}
