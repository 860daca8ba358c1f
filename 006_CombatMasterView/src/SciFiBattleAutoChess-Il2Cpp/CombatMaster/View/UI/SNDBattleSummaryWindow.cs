using CombatMaster.Battle;
using Telnovik.Audio;
using Telnovik.Binding;
using Telnovik.UI;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class SNDBattleSummaryWindow : SimpleOpenUIWindow<SNDBattleSummaryWindow>
    {
        [Bindable]
        private bool IsPlayerBlueTeam
        {
            get;
        }

        [Bindable]
        private int PlayerTeamKills
        {
            get;
        }

        [Bindable]
        private int EnemyTeamKills
        {
            get;
        }

        [Bindable]
        private BattleWinState WinState
        {
            get;
        }

        [Bindable]
        private bool BlueWins
        {
            get;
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
    }
}
