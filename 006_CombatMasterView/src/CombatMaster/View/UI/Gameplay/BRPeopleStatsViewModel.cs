using Telnovik.Binding;
using CombatMaster.Battle;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
	public class BRPeopleStatsViewModel : APropertyBindableBehaviour
	{
		[SerializeField]
		private TweenAnimsGroup _survivorsAnimation;

		private PlayerRoot _player;

		private BRGameModeSystem _gameModeSystem;

		private int _lastSurvivors;

		private int CountSurvivors()
		{
			return default(int);
		}

		[Bindable]
		private int Survivors
		{
			get
			{
				return default(int);
			}
		}

		[Bindable]
		private bool IsSoloMode => default(bool);

		[Bindable]
		private int Kills
		{
			get
			{
				return default(int);
			}
		}

		private bool CheckIsInHelicopter()
		{
			return default(bool);
		}

		[Bindable]
		private int PlayersInHelicopter
		{
			get
			{
				return default(int);
			}
		}

		private int CountPlayersInHelicopter()
		{
			return default(int);
		}

		public void Initialize(BRGameModeSystem gameModeSystem)
		{
		}

		private int CountKills()
		{
			return default(int);
		}

		public void Setup(BRGameModeSystem gameModeSystem)
		{
		}

		private bool CheckIsSoloMode()
		{
			return default(bool);
		}

		public void Subscribe(BRGameModeSystem gameModeSystem)
		{
		}

		public void Unsubscribe(BRGameModeSystem gameModeSystem)
		{
		}

		private bool CheckHasTeams()
		{
			return default(bool);
		}

		public void Bind(BRGameModeSystem gameModeSystem)
		{
		}

		private bool CheckIsAlive()
		{
			return default(bool);
		}

		[Bindable]
		private int Teams
		{
			get
			{
				return default(int);
			}
		}

		private int CountAliveTeams()
		{
			return default(int);
		}

		[Bindable]
		private bool IsInHelicopter
		{
			get
			{
				return default(bool);
			}
		}

		private int CountAlivePlayers()
		{
			return default(int);
		}

		private bool CheckIsSpectating()
		{
			return default(bool);
		}

		private int CountTeams()
		{
			return default(int);
		}

		private int CountTeamSize()
		{
			return default(int);
		}

		public void Unbind(BRGameModeSystem gameModeSystem)
		{
		}

		private void RefreshBindings()
		{
		}

		private void Update()
		{
		}

		public void Refresh(BRGameModeSystem gameModeSystem)
		{
		}

		private int CountSurvivorsDelta()
		{
			return default(int);
		}
	}
}
