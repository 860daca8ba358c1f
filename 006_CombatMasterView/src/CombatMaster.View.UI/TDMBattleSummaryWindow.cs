using CombatMaster.Battle.GameSession;
using Telnovik.Audio;
using Telnovik.Binding;
using Telnovik.UI;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.View.UI;

public class TDMBattleSummaryWindow : SimpleOpenUIWindow<TDMBattleSummaryWindow>
{
    private enum Result
    {
        TimeOver,
        ScoreLimitReached,
        Nuke
    }

    [BindableAttribute]
    private bool IsPlayerBlueTeam { get; }

    [BindableAttribute]
    private int PlayerTeamKills { get; }

    [BindableAttribute]
    private int EnemyTeamKills { get; }

    [BindableAttribute]
    private Result ResultDescription { get; }

    [BindableAttribute]
    private string NukeUserName { get; }

    [BindableAttribute]
    private bool BlueWins { get; }

    [BindableAttribute]
    private Sprite PlayerTeamIcon { get; }

    [BindableAttribute]
    private Sprite EnemyTeamIcon { get; }

    [BindableAttribute]
    private bool IsResult(Result result)
    {
        return default(bool);
    }

    [SerializeField]
    private AudioItem _victorySound;

    [SerializeField]
    private AudioItem _defeatSound;

    [SerializeField]
    private AudioItem _drawSound;

    private TDMGameModeSystem _gameModeSystem;

    private ITDMGameModeDataState _gameModeDataState;

    protected override void Show(bool autoHide)
    {
    }

    [BindableAttribute]
    private bool IsWinState(WinState state)
    {
        return default(bool);
    }


    [BindableAttribute]
    private WinState WinState { get; }
}
