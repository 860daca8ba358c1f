/*
 * Runs a spectator overlay for the local player while that player is dead. Each frame, Update
 * fetches the local player if it is not yet known. It clears the spectated target while the local
 * player is alive or missing, and picks a new target when there is none or the current one has
 * died. ChangeSpectatorPlayer cycles through living players other than the local one and feeds the
 * chosen player's info into the player-info view model. The bindable NickName, IsActive and
 * TipType read the resulting target state for the UI.
 */
using System.Linq;
using Telnovik.Binding;
using CombatMaster.Battle;
using CombatMaster.Battle.Gameplay.Player;
using Photon.Bolt;
using CombatMaster.View.UI.ViewModels;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay;

public class SpectatorPlayerView : APropertyBindableBehaviour
{
	/// <summary>
	/// Values TipType can produce. None covers both "not spectating" and "respawn allowed".
	/// </summary>
	private enum SpectatorTip
	{
		None = 0,
		NextRound = 1,
		MatchEnd = 2
	}

	[SerializeField]
	private NetPlayerInfoViewModel _netPlayerInfoViewModel;

	[SerializeField]
	private WeaponViewModel _weaponViewModel;

	/// <summary>
	/// Player whose view is shown. It is null whenever nobody is being spectated, which is what
	/// IsActive reports.
	/// </summary>
	private PlayerRoot _spectatedPlayer;

	/// <summary>
	/// Looked up lazily in Update and kept once found, so later frames skip the lookup.
	/// </summary>
	private PlayerRoot _localPlayer;

	private void Initialize()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetTipType()
	{
		return default(SpectatorTip);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetDefaultTipType()
	{
		return default(SpectatorTip);
	}

	[Bindable]
	private string NickName
	{
		get
		{
			// Yields null both when there is no target and when the target has no Info.
			return _spectatedPlayer != null ? _spectatedPlayer.Info?.Name : null;
		}
	}

	private void SubscribeToPlayer()
	{
	}

	private void UnsubscribeFromPlayer()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetRoundTipType()
	{
		return default(SpectatorTip);
	}

	private void OnRoundStarted()
	{
	}

	private void OnRoundEnded()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetMatchTipType()
	{
		return default(SpectatorTip);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetNextRoundTipType()
	{
		return default(SpectatorTip);
	}

	private void OnMatchEnded()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private string GetPlayerNickName()
	{
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetMatchEndTipType()
	{
		return default(SpectatorTip);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool HasSpectatedPlayer()
	{
		return default(bool);
	}

	private void OnPlayerChanged()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private string GetLocalNickName()
	{
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetCurrentTipType()
	{
		return default(SpectatorTip);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool IsRoundRunning()
	{
		return default(bool);
	}

	private void RefreshViewModels()
	{
	}

	private void ClearViewModels()
	{
	}

	private void Update()
	{
		if (_localPlayer == null)
			_localPlayer = PlayerServer.GetMyPlayerInstance();
		// A missing local player counts as not spectating, so the target is cleared rather than
		// chosen.
		var spectating = _localPlayer != null && _localPlayer.IsDead;
		if (!spectating)
			_spectatedPlayer = null;
		else if (_spectatedPlayer == null || _spectatedPlayer.IsDead)
			ChangeSpectatorPlayer();
		RefreshAll();
	}

	private void OnSpectatedPlayerDied()
	{
	}

	private void OnSpectatedPlayerSpawned()
	{
	}

	private void OnWeaponChanged()
	{
	}

	private void OnHealthChanged()
	{
	}

	private void RefreshTip()
	{
	}

	private void RefreshActive()
	{
	}

	[Callable]
	private void ChangeSpectatorPlayer()
	{
		// Scans the scene on each call. The local player and dead players are never candidates.
		var alive = Object.FindObjectsOfType<PlayerRoot>().Where(player => player != _localPlayer && !player.IsDead).ToList();
		// IndexOf gives -1 for a null or no-longer-listed target, so the pick starts at index 0.
		// With three alive and the current target at index 2, (2+1)%3 = 0 wraps back to the first.
		// An empty list yields null.
		_spectatedPlayer = alive.Count == 0 ? null : alive[(alive.IndexOf(_spectatedPlayer) + 1) % alive.Count];
		// The view model is optional. When set, it receives null if nobody is alive, so it can
		// reset.
		if (_netPlayerInfoViewModel != null)
			_netPlayerInfoViewModel.Setup(_spectatedPlayer != null ? NetPlayerData.Of(_spectatedPlayer.Info) : null);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool CanChangeSpectatorPlayer()
	{
		return default(bool);
	}

	[Bindable]
	private bool IsActive
	{
		get
		{
			return _spectatedPlayer != null;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetIdleTipType()
	{
		return default(SpectatorTip);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool IsMatchFinished()
	{
		return default(bool);
	}

	[Bindable]
	private SpectatorTip TipType
	{
		get
		{
			// Short-circuiting means RuleSet is read only when a target exists. Modes that allow
			// respawning show no tip.
			if (!IsActive || _localPlayer.RuleSet.CanRespawn)
				return SpectatorTip.None;
			// NextRound is returned for any session token that is not a game-mode state in the
			// Done phase, including a null token.
			return BoltNetwork.SessionToken is IBaseGameModeState { Phase: RoundPhase.Done } ? SpectatorTip.MatchEnd : SpectatorTip.NextRound;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetRoundEndTipType()
	{
		return default(SpectatorTip);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool IsSpectating()
	{
		return default(bool);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetWaitingTipType()
	{
		return default(SpectatorTip);
	}

	private void OnBattleStateChanged()
	{
	}

	private void OnSpectatorTargetChanged()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool IsSpectatedPlayerAlive()
	{
		return default(bool);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetSpectatorTipType()
	{
		return default(SpectatorTip);
	}
}
