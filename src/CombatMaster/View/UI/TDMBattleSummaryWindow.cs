/*
 * Shows the end-of-match summary for team deathmatch and plays a matching victory, defeat or draw
 * sound. On show it finds the game mode system, reads kill counts from the network session token,
 * then refreshes the bindings. The player's side is blue when its team id is 1, and that choice
 * decides which team's kills count as "player" and which as "enemy". Both references must be set
 * before RefreshAll, since every derived value reads them.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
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
    private bool IsPlayerBlueTeam => PlayerServer.GetMyPlayerInstance()?.Info?.TeamId == 1;

    [BindableAttribute]
    private int PlayerTeamKills => _gameModeDataState == null ? 0 : IsPlayerBlueTeam ? _gameModeDataState.BlueTeamKills : _gameModeDataState.RedTeamKills;

    [BindableAttribute]
    private int EnemyTeamKills => _gameModeDataState == null ? 0 : IsPlayerBlueTeam ? _gameModeDataState.RedTeamKills : _gameModeDataState.BlueTeamKills;

    [BindableAttribute]
    private Result ResultDescription => _gameModeSystem != null && Mathf.Max(PlayerTeamKills, EnemyTeamKills) >= _gameModeSystem.Cvars.ScoreLimit ? Result.ScoreLimitReached : Result.TimeOver;

    [BindableAttribute]
    private string NukeUserName { get; }

    [BindableAttribute]
    private bool BlueWins => _gameModeDataState != null && _gameModeDataState.BlueTeamKills > _gameModeDataState.RedTeamKills;

    [BindableAttribute]
    private Sprite PlayerTeamIcon { get; }

    [BindableAttribute]
    private Sprite EnemyTeamIcon { get; }

    [BindableAttribute]
    private bool IsResult(Result result)
    {
        return result == ResultDescription;
    }

    [SerializeField]
    private AudioItem _victorySound;

    [SerializeField]
    private AudioItem _defeatSound;

    [SerializeField]
    private AudioItem _drawSound;

    private TDMGameModeSystem _gameModeSystem;

    private ITDMGameModeDataState _gameModeDataState;

    protected override void Show(bool fromHistory)
    {
        _gameModeSystem = FindObjectOfType<TDMGameModeSystem>();
        _gameModeDataState = BoltNetwork.SessionToken as ITDMGameModeDataState;
        RefreshAll();
        // Draw and any other state fall to the default arm and use the draw sound.
        var sound = WinState switch { WinState.Victory => _victorySound, WinState.Defeat => _defeatSound, _ => _drawSound };
        // An unassigned sound field makes this check false, so nothing plays.
        if (sound)
            sound.PlayOneShot();
    }

    [BindableAttribute]
    private bool IsWinState(WinState state)
    {
        return state == WinState;
    }


    [BindableAttribute]
    private WinState WinState => PlayerTeamKills == EnemyTeamKills ? WinState.Draw : PlayerTeamKills > EnemyTeamKills ? WinState.Victory : WinState.Defeat;
}
