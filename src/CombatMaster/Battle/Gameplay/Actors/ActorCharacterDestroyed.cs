/*
 * Adds to ActorCharacter four inspector-assigned references, two view objects and two audio
 * fields, but declares no behavior of its own.
 */
using Telnovik.Audio;
using UnityEngine;
using Cysharp.Threading.Tasks;

namespace CombatMaster.Battle.Gameplay.Actors
{
    public class ActorCharacterDestroyed : ActorCharacter
    {
        [SerializeField]
        private GameObject _destroyedView;
        [SerializeField]
        private GameObject _aliveView;
        [SerializeField]
        private AudioItem _audioItem;
        [SerializeField]
        private AudioSource _audioSource;
    }
}
