/*
 * A leaderboard row widget that shows one player's entry. Setup stores the entry and an optional
 * profile callback, and each bindable property derives a display value from that entry, falling
 * back to a default while no entry is set. The scroller reads the row height through Size, and
 * pressing the row's button passes this row to the callback.
 */
using System;
using System.Runtime.InteropServices;
using CombatMaster.View.Local;
using Cysharp.Threading.Tasks;
using EnhancedUI.EnhancedScroller;
using Telnovik.Binding;
using PlayFab.ClientModels;
using UnityEngine;
using PlatformType = CombatMaster.GDI.GamePlatformType;

namespace CombatMaster.View.UI.ViewModels
{
    public class LeaderboardPlayerViewModel : APropertyBindableBehaviour, IEnhancedWidgetSize
    {
        [SerializeField]
        private EmblemViewModel _emblem;
        
        [SerializeField]
        private CallingCardViewModel _callingCard;
        
        [SerializeField]
        private TweenAnimsGroup _highlight;
        
        [Bindable]
        private int Position =>
            PlayerEntry?.Position + 1 ?? -1;
        
        [Bindable]
        private string Nickname =>
            PlayerEntry?.DisplayName;
        
        [Bindable]
        private bool IsLocalPlayer =>
            PlayerEntry?.IsLocal() ?? false;
        
        [Bindable]
        private Sprite LevelIcon =>
            PlayerEntry?.GetLevel().Icon;
        
        [Bindable]
        private int Level =>
            PlayerEntry?.GetLevel().Level ?? 0;
        
        [Bindable]
        private Color LevelColor =>
            PlayerEntry?.GetLevel().Color ?? default;

        [Bindable]
        private PlatformType PlatformType =>
            PlayerEntry?.GetPlatformType() ?? default;

        [Bindable]
        private int Score =>
            PlayerEntry?.GetScore() ?? 0;
        
        [Bindable]
        private bool IsOnPreview =>
            PlayerEntry?.Position < 3;

        public PlayerLeaderboardEntry PlayerEntry { get; private set; }

        private LeaderboardTab _leaderboard;
        private Action<LeaderboardPlayerViewModel> _openUserProfile;

        #region Interface IEnhancedWidgetSize

        
        public float Size(object data)
        {
            // The data argument is ignored; the height comes from this row's own RectTransform.
            return ((RectTransform)transform).rect.height;
        }


        public UniTask DoSizeAnimation()
        {
            // The size animation is only a three-frame wait.
            return UniTask.DelayFrame(3);
        }
        #endregion
        
        /// <summary>
        /// Until this is called the bindable properties return their fallback values; if
        /// openUserProfile is omitted, ButtonMore does nothing.
        /// </summary>
        public void Setup(LeaderboardTab leaderboard,
            PlayerLeaderboardEntry playerEntry, [Optional] Action<LeaderboardPlayerViewModel> openUserProfile)
        {
            _leaderboard = leaderboard;
            PlayerEntry = playerEntry;
            _openUserProfile = openUserProfile;
        }

        [Callable]
        private void ButtonMore()
        {
            _openUserProfile?.Invoke(this);
        }

        public void PlayHighlight(float duration = 0.05f)
        {
            _highlight.PlayAnim(duration);
        }
    }
}
