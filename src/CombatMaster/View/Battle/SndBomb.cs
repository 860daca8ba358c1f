/*
 * Bomb weapon view whose active state comes only from SetPlanted, not from equipping. It plays
 * one-shot sounds when planted and once the base equip has finished, and it never reports itself
 * as blocked.
 */
using UnityEngine;
using Telnovik.Audio;
using Cysharp.Threading.Tasks;
using System.Threading;
using CombatMaster.Battle;

namespace CombatMaster.View.Battle
{ 
    public class SndBomb : WeaponBase
    {
        [SerializeField] 
        private AudioSource _audioSource;
        [SerializeField]
        private AudioItem _activateAudio;
        [SerializeField] 
        private AudioItem _bombPlantAudio;
        [SerializeField]
        private AudioItem _unequipAudio;
        
        private bool _isActive;

        public override bool IsActive => _isActive;
        public override bool IsBlocked => false;
        private OtherWeaponView _otherWeaponView;
        public OtherWeaponView OtherWeapon => _otherWeaponView;

        public void SetPlanted(bool planted)
        {
            // Passing false clears the active state silently, while true both activates and plays
            // the plant sound.
            _isActive = planted;
            if (planted)
                _audioSource.PlayOneShot(_bombPlantAudio.AudioClip);
        }

        protected override async UniTask OnEquip(CancellationToken ct,bool immediate = false)
        {
            // The activation sound waits for the base equip to complete, so it follows the equip
            // sequence rather than overlapping its start.
            await base.OnEquip(ct, immediate);
            
            _audioSource.PlayOneShot(_activateAudio.AudioClip);
        }

        protected override async UniTask OnUnequip(bool immediate = false)
        {
            await base.OnUnequip(immediate);
            
        }
    }
}
