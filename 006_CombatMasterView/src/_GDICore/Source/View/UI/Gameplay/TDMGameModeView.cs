using CombatMaster.Battle.GameSession;
using Telnovik.Binding;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
	public class TDMGameModeView : GameModeViewBase<ITDMGameModeDataState>
	{
		[Bindable]
		private string MatchTimeLeftFormatted { get; }

		[Bindable]
		private float MatchTimeLeft { get; }

		[Bindable]
		private bool IsScoreboardActive { get; set; }

		[Bindable]
		private bool IsPlayerBlueTeam { get; }

		[Bindable]
		private int PlayerTeamKills { get; }

		[Bindable]
		private int EnemyTeamKills { get; }

		[Bindable]
		private float PlayerTeamScore { get; }

		[Bindable]
		private float EnemyTeamScore { get; }

		[Bindable]
		private UnityEngine.Sprite TeamIcon { get; }

		protected override bool IsRelevantDataReplicaPropId(GameModeDataReplicaPropId gamemodeDataReplicaPropId)
		{
			return false;
		}

		protected override void OnTeamSelectionScreenActivationStateChanged(IBaseGameModeState gameModeState)
		{
		}

		private void Update()
		{
		}

		[Callable]
		private void ButtonScoreboard(bool state)
		{
		}

		private void Set_IsScoreboardActive(bool value)
		{
		}

		private CombatMaster.GDI.TdmMatchInfoExt _MatchInfo;

		private TDMGameModeSystem _GameModeSystem;

		private bool _isInitialized;

		private int _MatchContextPlayerIdRef;

		private int _MatchContextBlueTeamIdRef;

		private float _MatchContextMatchTimeElapsedOrdinal;
	}
}
