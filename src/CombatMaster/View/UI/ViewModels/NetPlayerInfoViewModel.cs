/*
 * Presents one networked player's info to UI data bindings. Setup stores the player's data and
 * whether they are the local player, then calls RefreshAll. The nickname, existence and local
 * flags are computed from those stored fields each time a binding reads them.
 */
using Telnovik.Binding;
using Photon.Bolt;
using UnityEngine;
using PlatformType = CombatMaster.GDI.GamePlatformType;

namespace CombatMaster.View.UI.ViewModels
{
    public class NetPlayerInfoViewModel : APropertyBindableBehaviour
    {
        /// <summary>
        /// The null-conditional read gives a null nickname instead of throwing when no player is
        /// assigned.
        /// </summary>
        [Bindable] private string Nickname => _playerData?.Name;
        [Bindable] private int Level { get; }
        [Bindable] private Sprite LevelIcon { get; }
        [Bindable] private Color LevelColor { get; }
        /// <summary>
        /// Bound views can use this to show or hide player-specific elements. It stays false until
        /// Setup receives non-null data, and turns false again if Setup is later called with null.
        /// </summary>
        [Bindable] private bool PlayerExist => _playerData != null;
        /// <summary>
        /// Mirrors the flag passed to Setup, which defaults to false when the caller omits it.
        /// </summary>
        [Bindable] private bool IsLocalPlayer => _isLocal;

        [SerializeField] private EmblemViewModel _emblemViewModel;
        [SerializeField] private CallingCardViewModel _callingViewModel;
      
        [Bindable] private InputDevice InputType { get; }
        [Bindable] private PlatformType PlatformType { get; }
        private Photon.Bolt.NetPlayerData _playerData;
        private Photon.Bolt.NetPlayerData _cachedInfo;
        private bool _isLocal;

        /// <summary>
        /// By declaration order the underlying values are Gamepad 0, Mouse 1 and Touch 2.
        /// </summary>
        private enum InputDevice : int
        {
            Gamepad,
            Mouse,
            Touch
        }

        public void SetupNickname(Photon.Bolt.NetPlayerData playerData, bool isLocalPlayer = false)
        {
        }
        public void SetupLevel(Photon.Bolt.NetPlayerData playerData, bool isLocalPlayer = false)
        {
        }
        public void SetupEmblem(Photon.Bolt.NetPlayerData playerData, bool isLocalPlayer = false)
        {
        }
        public void SetupCallingCard(Photon.Bolt.NetPlayerData playerData, bool isLocalPlayer = false)
        {
        }
        public void SetupInput(Photon.Bolt.NetPlayerData playerData, bool isLocalPlayer = false)
        {
        }
        public void SetupPlatform(Photon.Bolt.NetPlayerData playerData, bool isLocalPlayer = false)
        {
        }

        private void RefreshNickname()
        {
        }
        private void RefreshLevel()
        {
        }
        private void RefreshEmblem()
        {
        }
        private void RefreshCallingCard()
        {
        }
        private void RefreshInput()
        {
        }
        private void RefreshPlatform()
        {
        }

        private void Update()
        {
        }
        public void Setup(Photon.Bolt.NetPlayerData playerData, bool isLocalPlayer = false)
        {
            // Both fields are assigned before RefreshAll, so the refresh reads the new player
            // rather than the previous one.
            _playerData = playerData;
            _isLocal = isLocalPlayer;
            RefreshAll();
        }
    }
}
