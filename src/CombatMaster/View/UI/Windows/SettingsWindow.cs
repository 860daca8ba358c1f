using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using TMPro;
using CombatMaster.View.UI.PopUps;
using System.Globalization;
using System.Linq;
using CombatMaster.View.Localization;
using Telnovik.Audio;
using UnityEngine.InputSystem;

namespace CombatMaster.View.UI.Windows
{
    public partial class SettingsWindow : SimpleOpenUIWindow<SettingsWindow>
    {
        public ChooseProfilePopup ChooseProfilePopup;

        const string loc_ui_id_best_region = "loc_ui_id_best_region";
        const string loc_ui_id_america = "loc_ui_id_america";
        const string loc_ui_id_europe = "loc_ui_id_europe";
        const string loc_ui_id_asia = "loc_ui_id_asia";

        [SerializeField] TMP_Dropdown _clientRegionDropdown;
        [SerializeField] TMP_Dropdown _dropdownLanguage;
        [SerializeField] TMP_Dropdown _dropdownTheme;
        [SerializeField] TMP_Dropdown _dropdownDoubleTapInput;
        [SerializeField] TMP_Dropdown _dropdownDisplayIndex;
        [SerializeField] TMP_Dropdown _dropdownDisplayResolution;
        [SerializeField] ChooseDialogPopup _removeProfilePopup;
        [SerializeField] ChooseDialogPopup _bindingsResetConfirmPopUp;
        [SerializeField] Color _lowPingColor;
        [SerializeField] Color _midPingColor;
        [SerializeField] Color _highPingColor;

        [SerializeField] ScrollRect[] _tabScrollRects;

        [SerializeField] private CanvasGroup _rebindAnnouncer;

        [SerializeField] Button m_btnFullScreen;
        [SerializeField] LocalizationInfo _localizationInfo;
        [SerializeField] InputActionAsset _inputActions;

        const string ClientRegionKey = "ClientRegion";

        readonly List<SystemLanguage> _languages = new List<SystemLanguage>();
        GameObject _resetButton;
        GameObject _reconnectToServerButton;
        int _PingCount;
        bool _updatePing;
        string _currentRigProfile, _lastRigProfile;
        string _selectedRigProfile;
        int _tab;

        bool _isReconnectButtonEnabled;
        float _reconnectTimer;
        int _lastOverallVolume;
        readonly List<TMP_Dropdown.OptionData> _themeOptions = new List<TMP_Dropdown.OptionData>();
        readonly List<DisplayInfo> _displays = new List<DisplayInfo>();
        int _currentDisplayIndex;

        bool _appInitialized;

        ProfileState _currentProfileState;
        ProfileState _lastProfileState;
        string _pendingText;

        static readonly DefaultValues _defaults;

        [Bindable] [BindableGroup("Audio")]
        private int OverallVolume
        {
            get => _lastOverallVolume;
            set
            {
                _lastOverallVolume = value;
                AudioManager.Ref?.SetOverallVolume(value / 100f);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            if (m_btnFullScreen != null)
                m_btnFullScreen.onClick.AddListener(() => ToggleFullScreen().Forget());
        }

        protected override void Show(bool fromHistory)
        {
            base.Show(fromHistory);
            SetOptions(_clientRegionDropdown, new[] { loc_ui_id_best_region, loc_ui_id_america, loc_ui_id_europe, loc_ui_id_asia }, PlayerPrefs.GetInt(ClientRegionKey));
            if (_localizationInfo != null)
                SetOptions(_dropdownLanguage, _localizationInfo.LocalizationAssets.Select(l => l.Code), _localizationInfo.LocalizationAssets.ToList().IndexOf(_localizationInfo.CurrentLocale));
            SetOptions(_dropdownDisplayResolution, Screen.resolutions.Select(r => r.ToString()),
                System.Array.FindIndex(Screen.resolutions, r => r.width == Screen.width && r.height == Screen.height));
        }

        static void SetOptions(TMP_Dropdown dropdown, IEnumerable<string> options, int value)
        {
            if (dropdown == null)
                return;
            dropdown.ClearOptions();
            dropdown.AddOptions(options.ToList());
            dropdown.SetValueWithoutNotify(value);
        }

        public void OnChangeLanguage(int index)
        {
            CultureInfo.CurrentCulture = _localizationInfo.LocalizationAssets.ElementAt(index).Locale;
        }

        private async UniTask ApplyDisplayModeAsync()
        {
            Screen.fullScreenMode = Screen.fullScreenMode == FullScreenMode.Windowed ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
            await UniTask.NextFrame();
        }

        private void ResetBindingsAfterConfirm(string group)
        {
            _bindingsResetConfirmPopUp.Show(yes =>
            {
                if (!yes)
                    return;
                foreach (var action in _inputActions)
                    for (var i = 0; i < action.bindings.Count; i++)
                        if (action.bindings[i].groups?.Split(';').Contains(group) == true)
                            action.RemoveBindingOverride(i);
            });
        }

        [Bindable] private string Rebind_FromAction { get; set; }

        [Bindable] private int ShowShrinkLobbyGlobalChat { get; set; }

        public void OnChangeDisplayResolution(int index)
        {
            var resolution = Screen.resolutions[index];
            Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreenMode);
        }

        public async UniTask Rebind_DisplayAnnauncer(string text, string subText, string topText)
        {

        }

        [Bindable]
        private int Gamepad_AutoFireIsClampHipFireRange { get; set; }

        [Callable]
        private void ClearBindingOverrides_Gamepad()
        {
            ResetBindingsAfterConfirm("Gamepad");
        }

        [Bindable]
        private int Gamepad_ScoreboardToggle { get; set; }

        [Bindable]
        private string ScreenScaleBattleText { get; }

        [Callable]
        private void ClearBindingOverrides_Keyboard()
        {
            ResetBindingsAfterConfirm("Keyboard&Mouse");
        }

        [Bindable]
        private bool IsShowCrossPlatforms => false;

        [Callable]
        private void OpenControllerCalibrationWindow()
        {
            ((LobbyUIManager)Manager).Windows().ControllerCalibrationWindow.Open();
        }

        [Bindable]
        private int BodyCamHandsSpring { get; set; }

        public void OnChangeClientRegion(int index)
        {
            PlayerPrefs.SetInt(ClientRegionKey, index);
        }

        [Bindable]
        private int InvertTouchZones { get; set; }

        [Bindable]
        private int GyroInvertVertical { get; set; }

        [Bindable]
        private int GyroScopeX3Sensitivity { get; set; }

        [Bindable]
        private bool IsTabActive(int tab)
        {
            return false;
        }

        [Bindable]
        private int ShowFriendOnlineNotify { get; set; }

        [Callable]
        private void LoginWithApple()
        {

        }

        [Bindable]
        private int GyroScopeX6Sensitivity { get; set; }
    }
}
