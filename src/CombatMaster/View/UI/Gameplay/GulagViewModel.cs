/*
 * Drives the gulag part of the gameplay HUD. Setup attaches to a GulagService and subscribes to
 * its four events. Each event, plus a poll in Update about once a second, runs RefreshDuelInfo.
 * That method fills the four player stat views, stores the time left and the overtime progress,
 * shows or hides the current and next duel panels, and then calls RefreshAll. The bindable
 * properties either return the stored fields or read the service directly.
 */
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

	/// <summary>
	/// Seconds until the next polled refresh; it starts at zero, so the first Update after Setup
	/// refreshes at once.
	/// </summary>
	private float _refreshTimer;

	/// <summary>
	/// Null until Setup is called; Update does nothing while it is null.
	/// </summary>
	private GulagService _gulag;

	/// <summary>
	/// Runs before the field is replaced in Setup, so a view set up again with another service
	/// stops reacting to the old one's events.
	/// </summary>
	private void UnsubscribeFromGulag()
	{
		if (_gulag == null)
			return;
		_gulag.DuelStarted -= OnDuelStarted;
		_gulag.DuelEnded -= OnDuelEnded;
		_gulag.PlayerEntered -= OnPlayerEnteredGulag;
		_gulag.PlayerLeft -= OnPlayerLeftGulag;
	}

	[Bindable]
	private bool IsOvertimeDuel
	{
		get
		{
			return _isOvertimeDuel;
		}
		set
		{
			_isOvertimeDuel = value;
		}
	}

	[Bindable]
	private bool IsShowDuelCountDown
	{
		get
		{
			// The countdown shows only while a duel runs and before it goes into overtime; after
			// that the overtime percent is the value to display.
			return GetIsCurrentDuelActive() && !_isOvertimeDuel;
		}
	}

	[Bindable]
	private bool IsGulagActive
	{
		get
		{
			return GetIsGulagActive();
		}
	}

	[Bindable]
	private System.TimeSpan DuelTimeLeftSpan
	{
		get
		{
			return _duelTimeLeft;
		}
		set
		{
			_duelTimeLeft = value;
		}
	}

	[Bindable]
	private bool IsPlayerInGulagDuel
	{
		get
		{
			return GetIsPlayerInGulagDuel();
		}
	}

	[Bindable]
	private int PlayerRoundsUntilDuel
	{
		get
		{
			return GetPlayerRoundsUntilDuel();
		}
	}

	[Bindable]
	private float DuelOvertimePercent
	{
		get
		{
			return _duelOvertimePercent;
		}
		set
		{
			_duelOvertimePercent = value;
		}
	}

	[Bindable]
	private int PlayersInGulag
	{
		get
		{
			return GetPlayersInGulag();
		}
	}

	[Bindable]
	private bool IsBattleDuel
	{
		get
		{
			return GetIsCurrentDuelActive();
		}
	}

	private void SetOvertimeDuel(bool value)
	{
	}

	private TimeSpan GetDuelTimeLeft()
	{
		var duel = _gulag?.CurrentDuel;
		// Clamped at zero: with EndTime 100 and Time.time 103 the raw -3 becomes 0, so the span
		// never goes negative.
		return duel != null ? TimeSpan.FromSeconds(Mathf.Max(0f, duel.EndTime - Time.time)) : TimeSpan.Zero;
	}

	private void RefreshDuelInfo()
	{
		UpdateDuelPlayers();
		IsOvertimeDuel = GetIsOvertimeDuel();
		DuelTimeLeftSpan = GetDuelTimeLeft();
		// Must follow the IsOvertimeDuel assignment, which is true only when a current duel
		// exists. Example: EndTime 100, OvertimeDuration 20, time 105 gives 0.25, and Clamp01
		// holds it at 1 from time 120 on.
		DuelOvertimePercent = _isOvertimeDuel ? Mathf.Clamp01((Time.time - _gulag.CurrentDuel.EndTime) / _gulag.CurrentDuel.OvertimeDuration) : 0f;
		_currDuelInfo.SetActive(GetIsCurrentDuelActive());
		_nextDuelInfo.SetActive(GetHasNextDuel());
		// Comes last so the bindings read the values stored just above.
		RefreshAll();
	}

	public void Setup(GulagService gulag)
	{
		UnsubscribeFromGulag();
		_gulag = gulag;
		SubscribeToGulag();
		RefreshDuelInfo();
	}

	private int GetPlayerRoundsUntilDuel()
	{
		// the local player waiting first or second fights next (1), third or fourth after that (2); not waiting: 0
		return _gulag == null ? 0 : (_gulag.Queue.FindIndex(player => player.IsLocal) + 2) / 2;
	}

	private bool GetIsNewGulagMatch()
	{
		return default(bool);
	}

	private void SetShowDuelCountDown(bool value)
	{
	}

	private void SetGulagActive(bool value)
	{
	}

	private bool GetIsGulagActive()
	{
		// The gulag counts as active while a duel runs or while anyone is waiting in the queue.
		return _gulag != null && (_gulag.CurrentDuel != null || _gulag.Queue.Count > 0);
	}

	private void SetPlayerInGulagDuel(bool value)
	{
	}

	private void OnDuelStarted(GulagDuel duel)
	{
		RefreshDuelInfo();
	}

	private bool GetIsOvertimeDuel()
	{
		return _gulag?.CurrentDuel?.IsOvertime ?? false;
	}

	private void SubscribeToGulag()
	{
		_gulag.DuelStarted += OnDuelStarted;
		_gulag.DuelEnded += OnDuelEnded;
		_gulag.PlayerEntered += OnPlayerEnteredGulag;
		_gulag.PlayerLeft += OnPlayerLeftGulag;
	}

	private void SetDuelTimeLeft(System.TimeSpan value)
	{
	}

	private void OnDuelEnded(GulagDuel duel)
	{
		RefreshDuelInfo();
	}

	private bool GetIsCurrentDuelActive()
	{
		return _gulag?.CurrentDuel != null;
	}

	private void UpdateDuelPlayers()
	{
		var duel = _gulag.CurrentDuel;
		var queue = _gulag.Queue;
		_currentDuelPlayerA.Setup(duel?.PlayerA);
		_currentDuelPlayerB.Setup(duel?.PlayerB);
		// The next duel pairs the first two queued players; the count check keeps the indexes 0
		// and 1 in range.
		_nextDuelPlayerA.Setup(GetHasNextDuel() ? queue[0] : null);
		_nextDuelPlayerB.Setup(GetHasNextDuel() ? queue[1] : null);
	}

	private bool GetIsPlayerInGulagDuel()
	{
		var duel = _gulag?.CurrentDuel;
		// True when the local player is one of the two current fighters.
		return duel != null && (duel.PlayerA.IsLocal || duel.PlayerB.IsLocal);
	}

	private void OnPlayerEnteredGulag(GulagDuel duel)
	{
		RefreshDuelInfo();
	}

	private void OnPlayerLeftGulag(GulagDuel duel)
	{
		RefreshDuelInfo();
	}

	private bool GetHasNextDuel()
	{
		return _gulag != null && _gulag.Queue.Count >= 2;
	}

	private int GetPlayersInGulag()
	{
		// Waiting players plus the two fighters: a queue of 3 with a duel running gives 5.
		return _gulag == null ? 0 : _gulag.Queue.Count + (_gulag.CurrentDuel != null ? 2 : 0);
	}

	private void SetDuelOvertimePercent(float value)
	{
	}

	private void Update()
	{
		// The timer is decremented inside the condition, so between events the view refreshes at
		// most once per second.
		if (_gulag == null || (_refreshTimer -= Time.deltaTime) > 0f)
			return;
		_refreshTimer = 1f;
		RefreshDuelInfo();
	}

	private TimeSpan GetDuelTimeRemaining()
	{
		return default(TimeSpan);
	}

	private bool GetIsOvertime()
	{
		return default(bool);
	}
}
