using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using UnityEngine.InputSystem;

namespace CombatMaster.View.UI.Windows
{
    public class ControllerCalibrationWindow : SimpleOpenUIWindow<ControllerCalibrationWindow>
    {
        
        [SerializeField] private CanvasGroup _rebindAnnouncer;

        private GameObject _currentLayout;

        private byte[] _buffLow;
        private byte[] _buffHigh;
        private HashSet<BoundControl> _mocks;

        private ControllerLayout _layout;

        private int _calibrationStep;

        private bool _isCalibrating;
        private bool _isSkipping;
        
        #region Bindable Rebind
        
        [Flags]
        private enum DebounceReady : byte
        {
            None = 0,
            High = 0x10,
            Low = 0x01,
            Whole = 0X11
        }
        
        [Bindable] private string Rebind_Button { get; set; }
        [Bindable] private string Rebind_FromAction { get; set; }
        [Bindable] private string Rebind_ToAction { get; set; }

        [Bindable] private bool Rebind_ShowAnnauncerSmall { get; set; }
        
        #endregion
        
        [Bindable] private string LayoutSizeStr { get; set; }
        [Bindable] private int LayoutSize { get; set; }

        [Bindable] private string CurrentlyClibratingInputControlName { get; set; }
        [Bindable] private string CurrentlyClibratingRawData { get; set; }
        
        [Bindable] private string DeviceLayout { get; set; }
        [Bindable] private string DeviceName { get; set; }
        [Bindable] private string DeviceType { get; set; }

        [Bindable] private string BindA => _layout.A.ToString();
        [Bindable] private string BindB => _layout.B.ToString();
        [Bindable] private string BindX => _layout.X.ToString();
        [Bindable] private string BindY => _layout.Y.ToString();
        [Bindable] private string BindMenu => _layout.Menu.ToString();
        [Bindable] private string BindStart => _layout.Start.ToString();
        [Bindable] private string BindDpad => _layout.Dpad.ToString();
        [Bindable] private string BindSpecial1 => _layout.Special1.ToString();
        [Bindable] private string BindSpecial2 => _layout.Special2.ToString();
        [Bindable] private string BindLeftShoulderBit => _layout.LeftShoulderBit.ToString();
        [Bindable] private string BindRightShoulderBit => _layout.RightShoulderBit.ToString();
        [Bindable] private string BindLeftShoulder3Bit => _layout.LeftShoulder3Bit.ToString();
        [Bindable] private string BindRightShoulder3Bit => _layout.RightShoulder3Bit.ToString();
        [Bindable] private string BindLeftStickPressBit => _layout.LeftStickPressBit.ToString();
        [Bindable] private string BindRightStickPressBit => _layout.RightStickPressBit.ToString();
        [Bindable] private string BindLeftStickHorizontalByte => _layout.LeftStickHorizontalByte.ToString();
        [Bindable] private string BindLeftStickVerticalByte => _layout.LeftStickVerticalByte.ToString();
        [Bindable] private string BindRightStickHorizontalByte => _layout.RightStickHorizontalByte.ToString();
        [Bindable] private string BindRightStickVerticalByte => _layout.RightStickVerticalByte.ToString();
        [Bindable] private string BindLeftTriggerByte => _layout.LeftTriggerByte.ToString();
        [Bindable] private string BindRightTriggerByte => _layout.RightTriggerByte.ToString();
        [Bindable] private string BindTouchpadButtonLeft => _layout.TouchpadButtonLeft.ToString();
        [Bindable] private string BindTouchpadButtonRight => _layout.TouchpadButtonRight.ToString();
        [Bindable] private string BindC => _layout.C.ToString();
        [Bindable] private string BindZ => _layout.Z.ToString();

        [Bindable] private bool IsStandalone => false;
        [Bindable] private bool IsIosDevice => false;
        [Bindable] private bool IsShowCrossPlatforms => false;
        [BindableGroup("UI")]
        [Bindable] private bool IsLobby => false;
        [Bindable] private bool IsGamepadInputEnabled => false;
        [Bindable] private bool Gamepad_IsPS4 => false;
        [BindableGroup("Gamepad")]
        [Bindable] private bool Gamepad_IsGamepadConnected => false;

        protected override void Hide(bool instant)
        {
        }

        protected override void Show(bool instant)
        {
        }

        public override bool AllowBack()
        {
            return false;
        }

        private void Update()
        {
        }

        [Callable]
        private void ToggleDualSenseFixedLayout()
        {
        }

        [Callable]
        private void ToggleDualShockLayout()
        {
        }

        [Callable]
        private void StartCalibration()
        {
        }

        [Callable]
        private void StopCalibration()
        {
        }

        [Callable]
        private void SkipControlBinding()
        {
        }

        private void OnControlBound(string boundBits)
        {
        }

        private void SetCurrentControl(string controlName)
        {
        }

        private void OnDeviceChanged(InputDevice device)
        {
        }

        private void RefreshDeviceInfo()
        {
        }

        private UniTask CalibrateControlsAsync()
        {
            return default;
        }

        private async UniTask CalibrateNextAsync()
        {
        }

        private async UniTask AnimateAnnouncerAsync()
        {
        }

        private async UniTask<BoundControl> GetDefaultControl(string title)
        {
            return default;
        }

        private async UniTask<BoundControl> GetBoundControl(string title)
        {
            return default;
        }

        private async UniTask<BoundControl> GetButtonControl(string title)
        {
            return default;
        }

        private async UniTask<BoundControl> GetAxisControl(string title)
        {
            return default;
        }

        private struct BoundControl
        {
            public byte Index;
            public byte Mask;
            public byte Min;
            public byte Max;
            public bool IsAnalog;

            public bool IsAssigned => false;

            public override string ToString()
            {
                return null;
            }
        }

        private struct ControllerLayout
        {
            public BoundControl A;
            public BoundControl B;
            public BoundControl X;
            public BoundControl Y;
            public BoundControl Menu;
            public BoundControl Start;
            public BoundControl Dpad;
            public BoundControl Special1;
            public BoundControl Special2;
            public BoundControl LeftShoulderBit;
            public BoundControl RightShoulderBit;
            public BoundControl LeftShoulder3Bit;
            public BoundControl RightShoulder3Bit;
            public BoundControl LeftStickPressBit;
            public BoundControl RightStickPressBit;
            public BoundControl LeftStickHorizontalByte;
            public BoundControl LeftStickVerticalByte;
            public BoundControl RightStickHorizontalByte;
            public BoundControl RightStickVerticalByte;
            public BoundControl LeftTriggerByte;
            public BoundControl RightTriggerByte;
            public BoundControl TouchpadButtonLeft;
            public BoundControl TouchpadButtonRight;
            public BoundControl C;
            public BoundControl Z;
        }
    }
}
