/*
 * Drives a serialized set of tweens together. Playing starts each tween with the same delay
 * without awaiting it, and enabling switches every tween component at once.
 */
using Cysharp.Threading.Tasks;
using CombatMaster.View.DOTweenAnim;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class TweenAnimsGroup : MonoBehaviour
    {
        [SerializeField] private TweenBase[] _tweens;

        public void PlayAnim(float delay = 0f)
        {
            foreach (var tween in _tweens) tween.Play(delay).Forget();
        }

        public void Enable(bool enable)
        {
            foreach (var tween in _tweens) tween.enabled = enable;
        }
    }
}
