/*
 * Shows the local player's gained score and battle highlights on a UI counter. Network events for
 * damage the local player deals, and for its highlights, feed two first-in-first-out queues. When
 * an item goes into an empty queue, an async loop starts and drains that queue, handling one entry
 * per configured delay. Each highlight spawns a short-lived entry from a prefab and also pushes
 * its score into the score queue, so highlight points go through the score animation too. Events
 * are ignored until OnUpdateMyPlayerInstance supplies the local player, and both loops stop when
 * the component is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using Telnovik.Audio;
using Telnovik.Binding;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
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

        /// <summary>
        /// Running total shown as "+N". It only grows and is never reset here.
        /// </summary>
        private int _previousScore;
        private BattleHighlight[] _initialBattleHighlights;

        /// <summary>
        /// The head entry stays queued while it is being shown, so a count of 1 right after
        /// enqueuing means no display loop is running yet.
        /// </summary>
        private readonly Queue<int> _scoreAdditionsQueue = new();

        private readonly List<BattleHighlight> _instantBattleHighlights = new();
        /// <summary>
        /// Each highlight is paired with the score looked up when its event arrived.
        /// </summary>
        private readonly Queue<(BattleHighlight highlight, int additionalScore)> _commonBattleHighlightsQueue = new();
        private CancellationToken _cancellationToken;
        private string _iconHighlightStub;

        private string _scoreGained;

        private XPHighlightType _highlightType;

        private PlayerRoot _playerRoot;

        [Bindable]
        private string ScoreGained
        {
            get => _scoreGained;
            set
            {
                _scoreGained = value;
                NotifyPropertyChanged(nameof(ScoreGained));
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
            // Delays awaited with this token are cancelled when the object is destroyed, which
            // ends both loops.
            _cancellationToken = this.GetCancellationTokenOnDestroy();
        }

        #endregion

        #region Handlers
        public override void OnEvent(MakeDamageGlobalEvent evnt)
        {
            // Only damage the local player deals to another entity counts, so self-damage adds
            // nothing.
            if (IsLocalPlayer(evnt.Attacker) && evnt.Target != evnt.Attacker)
                AddScore(evnt.Damage);
        }

        public override void OnEvent(BattleHighlightGlobalEvent evnt)
        {
            if (!IsLocalPlayer(evnt.Player))
                return;
            // The score is read at enqueue time, not when the highlight is later displayed.
            _commonBattleHighlightsQueue.Enqueue((evnt.Highlight, GameBins.Entities.BattleInfo.GetScore(evnt.Highlight)));
            if (_commonBattleHighlightsQueue.Count == 1)
                ShowHighlightsAsync().Forget();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }
        #endregion

        public void OnUpdateMyPlayerInstance(PlayerRoot playerRoot)
        {
            _playerRoot = playerRoot;
        }

        /// <summary>
        /// Returns false until a player root has been supplied.
        /// </summary>
        private bool IsLocalPlayer(NetworkId player) => _playerRoot != null && _playerRoot.entity.NetworkId == player;

        private void AddScore(int score)
        {
            _scoreAdditionsQueue.Enqueue(score);
            if (_scoreAdditionsQueue.Count == 1)
                ShowScoresAsync().Forget();
        }

        private async UniTaskVoid ShowScoresAsync()
        {
            // Peeking first and dequeuing only after the delay keeps the queue non-empty while
            // waiting, so scores added meanwhile are only enqueued and this loop picks them up.
            // Example: starting from 0 and adding 10 then 25 shows "+10", then after _scoreDelay
            // shows "+35".
            while (_scoreAdditionsQueue.Count > 0)
            {
                _previousScore += _scoreAdditionsQueue.Peek();
                ScoreGained = $"+{_previousScore}";
                if (_xpCount)
                    _xpCount.PlayOneShot();
                if (_scoreTextAnim != null)
                    _scoreTextAnim.Play();
                await UniTask.Delay(TimeSpan.FromSeconds(_scoreDelay), cancellationToken: _cancellationToken);
                _scoreAdditionsQueue.Dequeue();
            }
        }

        private async UniTaskVoid ShowHighlightsAsync()
        {
            while (_commonBattleHighlightsQueue.Count > 0)
            {
                var (highlight, score) = _commonBattleHighlightsQueue.Peek();
                // A new entry is instantiated for every highlight.
                var entry = Instantiate(_highlightPrefab, _highlightContainer);
                entry.name = highlight.GetName();
                entry.gameObject.SetActive(true);
                // Passing true searches inactive children as well.
                var text = entry.GetComponentInChildren<TMPro.TMP_Text>(true);
                if (text != null)
                    text.text = $"{entry.name} +{score}";
                if (_highlight)
                    _highlight.PlayOneShot();
                if (_iconAnimGroupTween != null)
                    _iconAnimGroupTween.PlayAnim();
                // Enqueues the highlight's points, which starts the score loop if it is idle.
                AddScore(score);
                // Removal runs on its own timer, so if _highlightRemoveDelay is longer than
                // _highlightCommonDelay, several entries stay visible at once.
                Destroy(entry.gameObject, _highlightRemoveDelay);
                await UniTask.Delay(TimeSpan.FromSeconds(_highlightCommonDelay), cancellationToken: _cancellationToken);
                _commonBattleHighlightsQueue.Dequeue();
            }
        }
    }
}
