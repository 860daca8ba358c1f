namespace CombatMaster.View.UI.Gameplay;

using System;
using UnityEngine;
using Telnovik.Binding;

public class GulagViewModel : APropertyBindableBehaviour
{
	[SerializeField]
	private DOTweenAnim.TweenBase _closingTimerAnim;

	[SerializeField]
	private DOTweenAnim.TweenBase _blackout;

	[SerializeField]
	private GameObject _currDuelInfo;

	[SerializeField]
	private GameObject _nextDuelInfo;

	[SerializeField]
	private GameObject _newGulagMatchLabel;

	[SerializeField]
	private BRPlayerStatsViewModel _currentDuelPlayerA;

	[SerializeField]
	private BRPlayerStatsViewModel _currentDuelPlayerB;

	[SerializeField]
	private BRPlayerStatsViewModel _nextDuelPlayerA;

	[SerializeField]
	private BRPlayerStatsViewModel _nextDuelPlayerB;

	private TimeSpan _duelTimeLeft;

	private float _duelOvertimePercent;

	private bool _isOvertimeDuel;

	private float _refreshTimer;

	private GulagService _gulag;

	private void UnsubscribeFromGulag()
	{
	}

	[Bindable]
	private bool IsOvertimeDuel
	{
		get
		{
			return default(bool);
		}
		set
		{
		}
	}

	[Bindable]
	private bool IsShowDuelCountDown
	{
		get
		{
			return default(bool);
		}
	}

	[Bindable]
	private bool IsGulagActive
	{
		get
		{
			return default(bool);
		}
	}

	[Bindable]
	private System.TimeSpan DuelTimeLeftSpan
	{
		get
		{
			return default(System.TimeSpan);
		}
		set
		{
		}
	}

	[Bindable]
	private bool IsPlayerInGulagDuel
	{
		get
		{
			return default(bool);
		}
	}

	[Bindable]
	private int PlayerRoundsUntilDuel
	{
		get
		{
			return default(int);
		}
	}

	[Bindable]
	private float DuelOvertimePercent
	{
		get
		{
			return default(float);
		}
		set
		{
		}
	}

	[Bindable]
	private int PlayersInGulag
	{
		get
		{
			return default(int);
		}
	}

	[Bindable]
	private bool IsBattleDuel
	{
		get
		{
			return default(bool);
		}
	}

	private void SetOvertimeDuel(bool value)
	{
	}

	private TimeSpan GetDuelTimeLeft()
	{
		return default(TimeSpan);
	}

	private void RefreshDuelInfo()
	{
	}

	public void Setup(GulagService gulag)
	{
	}

	private int GetPlayerRoundsUntilDuel()
	{
		int result = default(int);
		return result;
	}

	private bool GetIsNewGulagMatch()
	{
		bool result = default(bool);
		return result;
	}

	private void SetShowDuelCountDown(bool value)
	{
	}

	private void SetGulagActive(bool value)
	{
	}

	private bool GetIsGulagActive()
	{
		bool result = default(bool);
		return result;
	}

	private void SetPlayerInGulagDuel(bool value)
	{
	}

	private void OnDuelStarted(GulagDuel duel)
	{
	}

	private bool GetIsOvertimeDuel()
	{
		bool result = default(bool);
		return result;
	}

	private void SubscribeToGulag()
	{
	}

	private void SetDuelTimeLeft(System.TimeSpan value)
	{
	}

	private void OnDuelEnded(GulagDuel duel)
	{
	}

	private bool GetIsCurrentDuelActive()
	{
		bool result = default(bool);
		return result;
	}

	private void UpdateDuelPlayers()
	{
	}

	private bool GetIsPlayerInGulagDuel()
	{
		bool result = default(bool);
		return result;
	}

	private void OnPlayerEnteredGulag(GulagDuel duel)
	{
	}

	private void OnPlayerLeftGulag(GulagDuel duel)
	{
	}

	private bool GetHasNextDuel()
	{
		bool result = default(bool);
		return result;
	}

	private int GetPlayersInGulag()
	{
		int result = default(int);
		return result;
	}

	private void SetDuelOvertimePercent(float value)
	{
	}

	private void Update()
	{
	}

	private TimeSpan GetDuelTimeRemaining()
	{
		TimeSpan result = default(TimeSpan);
		return result;
	}

	private bool GetIsOvertime()
	{
		bool result = default(bool);
		return result;
	}
}
