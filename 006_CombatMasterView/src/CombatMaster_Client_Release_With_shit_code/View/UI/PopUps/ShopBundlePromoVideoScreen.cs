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

        public UniTask PlayShopBundleProp(ShopBundleLootInfo shopBundleLootInfo)
		{
            return default(UniTask);
		}

        [Telnovik.Binding.Callable]
        private void Close()
		{
		}
	}
}
