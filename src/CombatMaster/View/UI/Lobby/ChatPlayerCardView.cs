/*
 * Unity component behind a chat player card that exposes two bindable flags: a reported state it
 * stores itself and a banned state read from the friend-info view model assigned in the inspector.
 */
using UnityEngine;
using Telnovik.Binding;
using CombatMaster.View.UI.ViewModels;

namespace CombatMaster.View.UI.Lobby
{
public class ChatPlayerCardView : APropertyBindableBehaviour {
#region reference
    [SerializeField] private FriendInfoViewModel _friendInfoView;
#endregion
#region private
    private RectTransform _dialogRect;
    private ChatPlayerData _playerData;
    private bool _isReported;
#endregion
    [Bindable] bool IsReported { get { return _isReported; } set { _isReported = value; } }
    /// <summary>
    /// Nothing is cached here, so every read returns the view model's current ban state.
    /// </summary>
    [Bindable] bool IsBanned => _friendInfoView.IsBanned;
#region unity function

    private void Awake()
    {
        // Awake runs once on first activation, so the cached RectTransform is ready before any
        // later calls.
        _dialogRect = GetComponent<RectTransform>();
    }
    #endregion
    #region private function
    [Callable]
    private void Hide()
    {
    }
    #endregion
    #region UI Button function
    [Callable]
    private void BanPlayer()
    {
    }

    [Callable]
    private void ReportPlayer()
    {
    }
    #endregion
    #region Setup
    public void Show(ChatPlayerData playerData)
    {
    }

    public void SetPlayer(ChatPlayerData playerData)
    {
    }

    public void RefreshPlayer(ChatPlayerData playerData)
    {
    }
    #endregion

    private void Update()
    {
    }
}
}
