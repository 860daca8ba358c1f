/*
 * Drives the team deathmatch HUD, turning the replicated game-mode state into bindable values for
 * the timer, team kill counts and score progress, from the local player's side. OnSetGameModeState
 * caches the deathmatch game-mode system and marks the view ready. From then on Update refreshes
 * every binding each frame.
 */
using CombatMaster.Battle.GameSession;
using Telnovik.Binding;
using Photon.Bolt;
using UnityEngine;
using GameModeType = Quadania.GameMode;

namespace CombatMaster.View.UI.Gameplay
{
	public class TDMGameModeView : GameModeViewBase<ITDMGameModeDataState>
	{
		[Bindable]
		private string MatchTimeLeftFormatted => System.TimeSpan.FromSeconds(MatchTimeLeft).ToString(@"mm\:ss");

		[Bindable]
		private float MatchTimeLeft => GameModeState?.TimeLeft ?? 0f;

		[Bindable]
		private bool IsScoreboardActive { get; set; }

		[Bindable]
		private bool IsPlayerBlueTeam => _gameModeContext?.LocalPlayer?.TeamId == 1;

		[Bindable]
		private int PlayerTeamKills => GameModeState == null ? 0 : IsPlayerBlueTeam ? GameModeState.BlueTeamKills : GameModeState.RedTeamKills;

		[Bindable]
		private int EnemyTeamKills => GameModeState == null ? 0 : IsPlayerBlueTeam ? GameModeState.RedTeamKills : GameModeState.BlueTeamKills;

		[Bindable]
		private float PlayerTeamScore => _GameModeSystem != null ? (float)PlayerTeamKills / _GameModeSystem.Cvars.ScoreLimit : 0f;

		[Bindable]
		private float EnemyTeamScore => _GameModeSystem != null ? (float)EnemyTeamKills / _GameModeSystem.Cvars.ScoreLimit : 0f;

		[Bindable]
		private UnityEngine.Sprite TeamIcon { get; }

		protected override bool IsGameModeSupported(GameModeType gameModeType) => gameModeType == GameModeType.TeamDeathMatch;

		protected override void OnSetGameModeState(IBaseGameModeState gameModeState)
		{
			_GameModeSystem = _gameModeContext.GameModeSystem as TDMGameModeSystem;
			_isInitialized = true;
		}

		protected override bool IsRelevantDataReplicaPropId(GameModeDataReplicaPropId gamemodeDataReplicaPropId)
		{
			// No replica property triggers a refresh here, because Update refreshes every frame
			// instead.
			return false;
		}

		protected override void OnTeamSelectionScreenActivationStateChanged(IBaseGameModeState gameModeState)
		{
		}

		private void Update()
		{
			if (_isInitialized)
				RefreshAll();
		}

		[Callable]
		private void ButtonScoreboard(bool state)
		{
			SetIsScoreboardActive(state);
		}

		private void SetIsScoreboardActive(bool value)
		{
			IsScoreboardActive = value;
			// Notifies bindings at once, rather than waiting for the next per-frame refresh.
			NotifyPropertyChanged(nameof(IsScoreboardActive));
		}

		private CombatMaster.GDI.TdmMatchInfoExt _MatchInfo;

		private TDMGameModeSystem _GameModeSystem;

		private bool _isInitialized;

		private int _MatchContextPlayerIdRef;

		private int _MatchContextBlueTeamIdRef;

		private float _MatchContextMatchTimeElapsedOrdinal;
	}
}
