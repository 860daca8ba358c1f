using System.Collections.Generic;
using System.Threading;
using Telnovik.Audio;
using Telnovik.Binding;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.View.Binders;
using CombatMaster.View.DOTweenAnim;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.View.UI
{
    [RequireComponent(typeof(CanvasGroup))]
    public class XPCounter : ABoltPropertyBindableBehaviour
    {
        [SerializeField] private Transform _highlightContainer;
        [SerializeField] private BindableDataStore _highlightPrefab;
        [SerializeField] private float _highlightsInstantDelay;
        [SerializeField] private float _highlightCommonDelay;
        [SerializeField] private float _highlightRemoveDelay;
        [SerializeField] private Animation _scoreTextAnim;
        [SerializeField] private float _scoreDelay;
        [SerializeField] private TweenBase _iconHighlightTween;
        [SerializeField] private TweenAnimsGroup _iconAnimGroupTween;
        
        [Header("Audio")] [SerializeField] private AudioItem _xpCount;
        [SerializeField] private AudioItem _highlight;

        private int _previousScore;
        private BattleHighlight[] _initialBattleHighlights;

        private readonly Queue<int> _scoreAdditionsQueue = new();

        private readonly List<BattleHighlight> _instantBattleHighlights = new();
        private readonly Queue<(BattleHighlight highlight, int additionalScore)> _commonBattleHighlightsQueue = new();
        private CancellationToken _cancellationToken;
        private string _iconHighlightStub;

        private string _scoreGained;

        private XPHighlightType _highlightType;

        private PlayerRoot _playerRoot;

        [Bindable]
        private string ScoreGained
        {
            get => null;
            set
            {
            }
        }

        private enum XPHighlightType
        {
            None = 0,
            ArmorDestroy = 1,
            PlayerDowned = 2,
            ArmorDamage = 3,
            DemonDamage = 4,
            DemonArmorDamage = 5,
        }
        
        [Bindable]
        private string DemonDamageHighlight
        {
            get => null;
            set
            {
            }
        }
        
        [Bindable]
        private XPHighlightType IconDamageHighlight
        {
            get => default;
            set
            {
            }
        }

        #region MonoBehaviour

        private void Awake()
        {
        }

        #endregion

        #region Handlers
        public override void OnEvent(MakeDamageGlobalEvent evnt)
        {
        }

        public override void OnEvent(BattleHighlightGlobalEvent evnt)
        {
        }

        protected override void OnDisable()
        {
        }
        #endregion

        public void OnUpdateMyPlayerInstance(PlayerRoot playerRoot)
        {
        }
    }
}
