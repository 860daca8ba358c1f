using CombatMaster.Battle.GameSession;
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

		protected override void Show(bool immediate) { }

		[Bindable]
		private bool IsSlayersWin
		{
			get
			{
				return default(bool);
			}
		}

		[Bindable]
		private bool IsWinState(DsWinState state)
		{
			return default(bool);
		}

		[Bindable]
		private bool IsPlayerSlayer
		{
			get
			{
				return default(bool);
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
				return default(BattleResult);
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
			return default(bool);
		}

		[Bindable]
		private DsWinState WinState
		{
			get
			{
				return default(DsWinState);
			}
		}
	}
}
