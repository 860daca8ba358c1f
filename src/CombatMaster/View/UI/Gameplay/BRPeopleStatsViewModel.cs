/*
 * Exposes bindable HUD values for a BRGameModeSystem: survivors, kills, players in helicopter,
 * alive teams and solo and helicopter flags. Each value falls back to 0 or false until a system is
 * attached. Start looks up a system in the scene and passes it to Setup, which stores it, fetches
 * the local player instance and refreshes all bindings. After that, Update polls every frame,
 * plays the survivors animation when the count changes and refreshes the bindings again.
 */
using System.Linq;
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
		/// <summary>
		/// Optional; Update skips the animation when this is unassigned.
		/// </summary>
		[SerializeField]
		private TweenAnimsGroup _survivorsAnimation;

		private PlayerRoot _player;

		private BRGameModeSystem _gameModeSystem;

		/// <summary>
		/// Survivor count seen on the previous frame; it starts at 0, so the first frame with a
		/// nonzero count plays the animation.
		/// </summary>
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
				return _gameModeSystem != null ? _gameModeSystem.State.Survivors : 0;
			}
		}

		/// <summary>
		/// True when every team id groups exactly one player, e.g. ids 1,2,3 give true but 1,1,2
		/// give false; an attached system with no players also gives true.
		/// </summary>
		[Bindable]
		private bool IsSoloMode => _gameModeSystem != null && _gameModeSystem.Players.GroupBy(player => player.TeamId).All(team => team.Count() == 1);

		[Bindable]
		private int Kills
		{
			get
			{
				return _player != null && _player.Info != null ? _player.Info.Kills : 0;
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
				return _gameModeSystem != null ? _gameModeSystem.State.PlayersInHelicopter : 0;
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

		private void Start()
		{
			// Setup is public, so a caller can attach a system directly; Start only does so if one
			// exists in the scene.
			var system = FindObjectOfType<BRGameModeSystem>();
			if (system != null)
				Setup(system);
		}

		public void Setup(BRGameModeSystem gameModeSystem)
		{
			_gameModeSystem = gameModeSystem;
			_player = PlayerServer.GetMyPlayerInstance();
			RefreshAll();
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
				// Counts distinct team ids among players with a Root that is not dead, e.g. living
				// players on teams 1,1,3 give 2.
				return _gameModeSystem != null ? _gameModeSystem.Players.Where(player => player.Root != null && !player.Root.IsDead).Select(player => player.TeamId).Distinct().Count() : 0;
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
				// The local player counts as in the helicopter while not yet spawned.
				return _player != null && _player.Info != null && !_player.Info.IsSpawned;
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
			if (_gameModeSystem == null)
				return;
			// The comparison must run before _lastSurvivors is overwritten, so the animation plays
			// once per change.
			if (Survivors != _lastSurvivors && _survivorsAnimation != null)
				_survivorsAnimation.PlayAnim();
			_lastSurvivors = Survivors;
			RefreshAll();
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
