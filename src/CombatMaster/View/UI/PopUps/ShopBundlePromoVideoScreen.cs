/*
 * Plays a shop bundle's promo video behind a black overlay: the overlay fades to opaque, the clip
 * is loaded and started, the overlay fades out, and then the screen waits for playback to end.
 * Close shares the _isPlaying flag with that wait, so calling it early ends playback.
 */
using System;
using CombatMaster.GDI.Loot;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Object = UnityEngine.Object;

namespace CombatMaster.View.UI.PopUps
{
    public class ShopBundlePromoVideoScreen : APropertyBindableBehaviour
    {
        [SerializeField]
        private GameObject _blackScreen;
        [SerializeField]
        private VideoPlayer _videoPlayer;
        [SerializeField]
        private Image _fadeBlack;
        [SerializeField]
        private float _fadeInDuration;
        [SerializeField]
        private Ease _fadeInEase;
        [SerializeField]
        private float _fadeOutDuration;
        [SerializeField]
        private Ease _fadeOutEase;
        private bool _isPlaying;

        public async UniTask PlayShopBundleProp(ShopBundleLootInfo shopBundleLootInfo)
		{
            if (shopBundleLootInfo == null)
                return;
            _isPlaying = true;
            gameObject.SetActive(true);
            _blackScreen.SetActive(true);
            await Fade(1f, _fadeInDuration, _fadeInEase);
            _videoPlayer.clip = await shopBundleLootInfo.PromoVideo;
            _videoPlayer.Play();
            await Fade(0f, _fadeOutDuration, _fadeOutEase);
            // The wait ends when Close clears _isPlaying or when the player stops by itself.
            await UniTask.WaitWhile(() => _isPlaying && _videoPlayer.isPlaying);
            Close();
		}

        [Telnovik.Binding.Callable]
        private void Close()
		{
            _isPlaying = false;
            _videoPlayer.Stop();
            _blackScreen.SetActive(false);
		}

        /// <summary>
        /// The tween changes only the overlay's alpha, from its current value to the target, and
        /// keeps the colour black.
        /// </summary>
        private UniTask Fade(float alpha, float duration, Ease ease) =>
            DOTween.To(() => _fadeBlack.color.a, value => _fadeBlack.color = new Color(0f, 0f, 0f, value), alpha, duration).SetEase(ease).ToUniTask();
	}
}
