using System;
using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.View.Binders;
using CombatMaster.View.UI.ViewModels;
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
        private readonly Queue<HighlightEntry> _highlights = new Queue<HighlightEntry>();

        [Telnovik.Binding.Bindable]
        private string HighlightText { get; set; }
        
        private void Awake()
        {
        }
        
        public override void OnEvent(BattleHighlightGlobalEvent args)
        {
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
                return NetId.Equals(other.NetId) && Highlight == other.Highlight;
            }

            public override int GetHashCode()
            {
                return (NetId.GetHashCode() * 397) ^ (Highlight != null ? Highlight.GetHashCode() : 0);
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
