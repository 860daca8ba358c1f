/*
 * A scoreboard row that exposes one networked player's nickname, level emblem, kills, deaths,
 * score, platform and local input scheme as bindable values. Setup stores the player data, takes
 * the emblem and calling-card view models from that player's entity, and then refreshes the
 * bindings. When either view model is missing, the values derived from it fall back to empty text,
 * zero or a default color or platform.
 */
using Telnovik.Binding;
using UnityEngine;
using Photon.Bolt;
using PlatformType = CombatMaster.GDI.GamePlatformType;

namespace CombatMaster.View.UI.ViewModels
{
    public class PlayerScoreLineViewModel : APropertyBindableBehaviour
    {
        [SerializeField]
        private EmblemViewModel _emblem;
        [SerializeField]
        private CallingCardViewModel _callingCard;
        protected NetPlayerData _playerData;
        protected BoltEntity _localPlayer;

        [Bindable]
        private string Nickname => _callingCard?.EditablePresetData.Nickname ?? string.Empty;

        [Bindable]
        private Sprite LevelIcon => _emblem?.Sprites.Level.Value;

        [Bindable]
        private Color LevelColor => _emblem?.EditablePresetData.BackColor ?? default(Color);

        [Bindable]
        private int Level => _emblem?.EditablePresetData.Level ?? 0;


        [Bindable]
        private int Kills => _callingCard?.Statistic.Kills ?? 0;


        [Bindable]
        private int Score => _callingCard?.Statistic.Score ?? 0;

        [Bindable]
        private int Death => _callingCard?.Statistic.Deaths ?? 0;


        [Bindable]
        private bool IsPlayerFragged => true;

        [Bindable]
        private bool IsCanAddFriend => false;


        [Bindable]
        protected PlatformType PlatformType => _callingCard?.EntityPlatform ?? default;

        [Bindable]
        protected ControlType InputType => GetInputType();

        /// <summary>
        /// Zero kills gives 0 without dividing; otherwise kills are divided as a float, so 6 kills
        /// and 3 deaths give 2.
        /// </summary>
        [Bindable]
        private float KillsPerDeath => Kills.IsZero() ? 0 : Kills / (float)Death.OrDefault(1);




        /// <summary>
        /// Gamepad covers UWP, Xbox, PlayStation and tvOS, and Touch covers iPhone and PSP2. Every
        /// other platform, Android included, falls through to Mouse.
        /// </summary>
        protected ControlType GetInputType()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.WSAPlayerARM:
                case RuntimePlatform.WSAPlayerX64:
                case RuntimePlatform.WSAPlayerX86:
                case RuntimePlatform.GameCoreXboxOne:
                case RuntimePlatform.GameCoreXboxSeries:
                case RuntimePlatform.tvOS:
                case RuntimePlatform.PS4:
                case RuntimePlatform.PS5:
                    return ControlType.Gamepad;
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.PSP2:
                    return ControlType.Touch;
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.LinuxEditor:
                case RuntimePlatform.LinuxPlayer:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WebGLPlayer:
                default:
                    return ControlType.Mouse;
            }

        }

        [Bindable]
        private bool IsPlayer => _playerData.IsPlayer;

        /// <summary>
        /// The entity's components replace any emblem or calling card assigned in the inspector.
        /// UpdateBindings comes last so that bound UI reads values from both lookups.
        /// </summary>
        public void Setup(NetPlayerData playerData)
        {   
            _playerData = playerData;

            _emblem = _playerData.Entity.GetComponent<EmblemViewModel>();

            _callingCard = _playerData.Entity.GetComponent<CallingCardViewModel>();
           
            UpdateBindings();
        }


        [Callable]
        protected void SendInvite()
        {
        }

        protected enum ControlType
        {
            Gamepad = 0,
            Mouse = 1,
            Touch = 2,
        }
    }
}
