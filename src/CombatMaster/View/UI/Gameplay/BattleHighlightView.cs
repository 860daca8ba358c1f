/*
 * Shows global battle highlight events one at a time. Events outside the serialized mask, or
 * matching an entry already queued or on screen, are dropped. The rest wait in a queue drained by
 * a single async loop. For each entry the loop sets up the player card and text, plays the
 * animation and sound, and holds for _showDelay seconds. When the queue empties, the card is
 * hidden and the text cleared.
 */
using System;
using System.Collections.Generic;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.View.Binders;
using CombatMaster.View.UI.ViewModels;
using Cysharp.Threading.Tasks;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class BattleHighlightView : ABoltPropertyBindableBehaviour
    {
        [SerializeField] private float _showDelay;
        [SerializeField] private BattleHighlight _globalHighlightMask;
        [SerializeField] private TweenAnimsGroup _showAnimGroup;
        [SerializeField] private NetPlayerInfoViewModel _playerCard;
        [SerializeField] private Telnovik.Audio.AudioItem _showSound;
        
        private BattleHighlight[] _battleHighlights;
        private string _lastHighlightText;
        /// <summary>
        /// The head is the entry on screen; it is removed only after its delay.
        /// </summary>
        private readonly Queue<HighlightEntry> _highlights = new Queue<HighlightEntry>();

        [Telnovik.Binding.Bindable]
        private string HighlightText { get; set; }
        
        private void Awake()
        {
            // The card stays hidden until a highlight whose player entity is found is shown.
            _playerCard.gameObject.SetActive(false);
        }
        
        public override void OnEvent(BattleHighlightGlobalEvent args)
        {
            var entry = new HighlightEntry { NetId = args.Player, Highlight = args.Highlight };
            // Contains uses HighlightEntry equality, so a repeat of the same player and highlight
            // is ignored while pending or showing.
            if (!_globalHighlightMask.Includes(args.Highlight) || _highlights.Contains(entry))
                return;
            _highlights.Enqueue(entry);
            // A count of 1 means the queue was empty and no loop is running; otherwise the running
            // loop will reach this entry.
            if (_highlights.Count == 1)
                ShowHighlightsAsync().Forget();
        }

        private async UniTaskVoid ShowHighlightsAsync()
        {
            while (_highlights.Count > 0)
            {
                var entry = _highlights.Peek();
                // If the entity isn't found, player is null: the card is hidden and the text has
                // an empty name before the highlight name.
                var player = BoltNetwork.FindEntity(entry.NetId)?.GetComponent<PlayerRoot>();
                _playerCard.gameObject.SetActive(player != null);
                if (player != null)
                    _playerCard.Setup(NetPlayerData.Of(player.Info), player.entity.HasControl);
                HighlightText = _lastHighlightText = $"{player?.Info.Name} {entry.Highlight.GetName()}";
                RefreshAll();
                if (_showAnimGroup != null)
                    _showAnimGroup.PlayAnim();
                if (_showSound)
                    _showSound.PlayOneShot();
                // Destroying the object cancels the wait, so the dequeue and cleanup below are
                // skipped.
                await UniTask.Delay(System.TimeSpan.FromSeconds(_showDelay), cancellationToken: this.GetCancellationTokenOnDestroy());
                _highlights.Dequeue();
            }
            _playerCard.gameObject.SetActive(false);
            HighlightText = null;
            RefreshAll();
        }

        private struct HighlightEntry : IEquatable<HighlightEntry>
        {
            public NetworkId NetId;
            public BattleHighlight Highlight;

            public override bool Equals(object obj)
            {
                return obj is HighlightEntry other && Equals(other);
            }

            public bool Equals(HighlightEntry other)
            {
                return NetId.Equals(other.NetId) && Highlight.Equals(other.Highlight);
            }

            public override int GetHashCode()
            {
                // Mixes both fields so entries differing in either one tend to hash apart.
                return (NetId.GetHashCode() * 397) ^ Highlight.GetHashCode();
            }

            public static bool operator ==(HighlightEntry left, HighlightEntry right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(HighlightEntry left, HighlightEntry right)
            {
                return !left.Equals(right);
            }
        }
    }
}
