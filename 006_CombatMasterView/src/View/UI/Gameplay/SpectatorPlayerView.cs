using Telnovik.Binding;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.UI.ViewModels;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay;

public class SpectatorPlayerView : APropertyBindableBehaviour
{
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

	private PlayerRoot _spectatedPlayer;

	private void Initialize()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetTipType()
	{
		SpectatorTip result = default(SpectatorTip);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetDefaultTipType()
	{
		SpectatorTip result = default(SpectatorTip);
		return result;
	}

	[Bindable]
	private string NickName
	{
		get
		{
			return null;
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
		SpectatorTip result = default(SpectatorTip);
		return result;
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
		SpectatorTip result = default(SpectatorTip);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetNextRoundTipType()
	{
		SpectatorTip result = default(SpectatorTip);
		return result;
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
		SpectatorTip result = default(SpectatorTip);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool HasSpectatedPlayer()
	{
		bool result = default(bool);
		return result;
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
		SpectatorTip result = default(SpectatorTip);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool IsRoundRunning()
	{
		bool result = default(bool);
		return result;
	}

	private void RefreshViewModels()
	{
	}

	private void ClearViewModels()
	{
	}

	private void Update()
	{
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
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool CanChangeSpectatorPlayer()
	{
		bool result = default(bool);
		return result;
	}

	[Bindable]
	private bool IsActive
	{
		get
		{
			bool result = default(bool);
			return result;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetIdleTipType()
	{
		SpectatorTip result = default(SpectatorTip);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool IsMatchFinished()
	{
		bool result = default(bool);
		return result;
	}

	[Bindable]
	private SpectatorTip TipType
	{
		get
		{
			SpectatorTip result = default(SpectatorTip);
			return result;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetRoundEndTipType()
	{
		SpectatorTip result = default(SpectatorTip);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private bool IsSpectating()
	{
		bool result = default(bool);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetWaitingTipType()
	{
		SpectatorTip result = default(SpectatorTip);
		return result;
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
		bool result = default(bool);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private SpectatorTip GetSpectatorTipType()
	{
		SpectatorTip result = default(SpectatorTip);
		return result;
	}
}
