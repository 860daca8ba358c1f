/*
 * Summary window shown at battle end. Show reads the session token as the game mode state and then
 * refreshes the bindings. It must do this first, because every bindable value is derived from
 * WinState. It then plays one result sound.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using Telnovik.Audio;
using Telnovik.Binding;
using Telnovik.UI;
using TMPro;
using UnityEngine;
using Photon.Bolt;

namespace CombatMaster.View.UI
{
	public class DsBattleSummaryWindow : SimpleOpenUIWindow<DsBattleSummaryWindow>
	{
		private enum BattleResult
		{
			TimeOutYouSurvived = 0x0,
			TimeOutSlayersSurvived = 0x1,
			Nuke = 0x2,
			AllDemonsAreRevived = 0x3,
			AllSlayersAreDead = 0x4
		}

		[SerializeField]
		private AudioItem _victorySound;

		[SerializeField]
		private AudioItem _defeatSound;

		[SerializeField]
		private AudioItem _drawSound;

		private DSGameModeSystem _gameModeSystem;

		private IDSGameModeDataState _gameModeState;

		private bool IsTimeOutResult(BattleResult result)
		{
			return default(bool);
		}

		private bool IsNukeResult(BattleResult result)
		{
			return default(bool);
		}

		protected override void Show(bool fromHistory)
		{
			// The `as` cast yields null when the token is not an IDSGameModeDataState, which
			// leaves WinState at None.
			_gameModeState = BoltNetwork.SessionToken as IDSGameModeDataState;
			RefreshAll();
			// Draw picks the draw sound. Otherwise the player gets the victory sound when their
			// side won: for example, Demons winning for a slayer gives false == true, so the
			// defeat sound.
			var sound = WinState == DsWinState.Draw ? _drawSound : IsSlayersWin == IsPlayerSlayer ? _victorySound : _defeatSound;
			if (sound)
				sound.PlayOneShot();
		}

		[Bindable]
		private bool IsSlayersWin
		{
			get
			{
				return WinState == DsWinState.Slayers;
			}
		}

		[Bindable]
		private bool IsWinState(DsWinState state)
		{
			return state == WinState;
		}

		[Bindable]
		private bool IsPlayerSlayer
		{
			get
			{
				// The team id is matched against the integer value of DsWinState.Slayers. A
				// missing player or info gives null, which compares unequal, so false.
				return PlayerServer.GetMyPlayerInstance()?.Info?.TeamId == (int)DsWinState.Slayers;
			}
		}

		[Bindable]
		private string NukeUserName
		{
			get
			{
				return null;
			}
		}

		private bool IsEliminationResult(BattleResult result)
		{
			return default(bool);
		}

		private bool IsVictoryState(DsWinState state)
		{
			return default(bool);
		}

		[Bindable]
		private BattleResult ResultDescription
		{
			get
			{
				var me = PlayerServer.GetMyPlayerInstance();
				// Every state except Slayers or Demons, including Draw and None, is reported as a
				// timeout, split by whether the local player exists and is alive.
				return WinState switch
				{
					DsWinState.Slayers => BattleResult.AllDemonsAreRevived,
					DsWinState.Demons => BattleResult.AllSlayersAreDead,
					_ => me != null && !me.IsDead ? BattleResult.TimeOutYouSurvived : BattleResult.TimeOutSlayersSurvived
				};
			}
		}

		private bool IsDefeatState(DsWinState state)
		{
			return default(bool);
		}

		private bool IsDrawState(DsWinState state)
		{
			return default(bool);
		}

		private bool IsSlayersWinState(DsWinState state)
		{
			return default(bool);
		}

		private bool IsDemonsWinState(DsWinState state)
		{
			return default(bool);
		}

		[Bindable]
		private bool IsResult(BattleResult result)
		{
			// Each call recomputes ResultDescription instead of caching it.
			return result == ResultDescription;
		}

		[Bindable]
		private DsWinState WinState
		{
			get
			{
				return _gameModeState?.WinState ?? DsWinState.None;
			}
		}
	}
}
