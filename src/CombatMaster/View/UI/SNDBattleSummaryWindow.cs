/*
 * Shows the end-of-match summary for a two-team mode, scoring from the player's side. When the
 * window opens, Show caches the session token as the mode's state, then calls RefreshAll, then
 * plays a sound for the result. The bindable getters compute the player's and enemy's round counts
 * from the blue and red totals, and derive Victory, Defeat or Draw from those counts.
 */
using CombatMaster.Battle;
using CombatMaster.Battle.Gameplay.Player;
using Telnovik.Audio;
using Telnovik.Binding;
using Telnovik.UI;
using Photon.Bolt;
using UnityEngine;
using BattleWinState = CombatMaster.Battle.GameSession.WinState;

namespace CombatMaster.View.UI
{
    public class SNDBattleSummaryWindow : SimpleOpenUIWindow<SNDBattleSummaryWindow>
    {
        [Bindable]
        private bool IsPlayerBlueTeam
        {
            // A missing player or Info makes the comparison false, so the player counts as red.
            get => PlayerServer.GetMyPlayerInstance()?.Info?.TeamId == 1;
        }

        [Bindable]
        private int PlayerTeamKills
        {
            // Example: a blue player with BlueTeamWins 4 and RedTeamWins 2 gets 4, and
            // EnemyTeamKills gets 2.
            get => _gameModeState == null ? 0 : IsPlayerBlueTeam ? _gameModeState.BlueTeamWins : _gameModeState.RedTeamWins;
        }

        [Bindable]
        private int EnemyTeamKills
        {
            get => _gameModeState == null ? 0 : IsPlayerBlueTeam ? _gameModeState.RedTeamWins : _gameModeState.BlueTeamWins;
        }

        [Bindable]
        private BattleWinState WinState
        {
            // Equal counts give Draw, which includes 0 to 0 when no state was cached.
            get => PlayerTeamKills == EnemyTeamKills ? BattleWinState.Draw : PlayerTeamKills > EnemyTeamKills ? BattleWinState.Victory : BattleWinState.Defeat;
        }

        [Bindable]
        private bool BlueWins
        {
            // A tie or a missing state gives false.
            get => _gameModeState != null && _gameModeState.BlueTeamWins > _gameModeState.RedTeamWins;
        }

        [Bindable]
        private Sprite PlayerTeamIcon
        {
            get;
        }

        [Bindable]
        private Sprite EnemyTeamIcon
        {
            get;
        }

        [Bindable]
        private ResultKind ResultDescription
        {
            get;
        }

        [Bindable]
        private string NukeUserName
        {
            get;
        }

        [Bindable]
        private bool IsWinState(BattleWinState state)
        {
            return state == WinState;
        }

        [Bindable]
        private bool IsResult(ResultKind result)
        {
            return result == ResultDescription;
        }

        [SerializeField]
        private AudioItem _victorySound;

        [SerializeField]
        private AudioItem _defeatSound;

        [SerializeField]
        private AudioItem _drawSound;

        private enum ResultKind
        {
            ScoreLimitReached = 0,
            Nuke = 1
        }

        private ISNDGameModeDataState _gameModeState;

        protected override void Show(bool fromHistory)
        {
            // The as-cast yields null for any other token type, so the counts fall back to 0.
            _gameModeState = BoltNetwork.SessionToken as ISNDGameModeDataState;
            RefreshAll();
            // Draw and any other value fall through to the draw sound.
            var sound = WinState switch { BattleWinState.Victory => _victorySound, BattleWinState.Defeat => _defeatSound, _ => _drawSound };
            if (sound)
                sound.PlayOneShot();
        }
    }
}
