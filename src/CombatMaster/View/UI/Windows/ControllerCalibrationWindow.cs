/*
 * Binds each gamepad control to a spot in the pad's raw byte report by comparing a snapshot taken
 * at rest with later reports. StartCalibration launches CalibrateControlsAsync, which walks the
 * fields of ControllerLayout by reflection, one step per field. For each step, CalibrateNextAsync
 * polls every frame through TryFindChange until something changes, the user skips, or calibration
 * stops. _layout, _boundControls, _buffLow and the two flags are shared between the loop and the
 * callable buttons. Stopping or hiding the window clears _isCalibrating, which ends the pending
 * wait and the loop.
 */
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

        /// <summary>
        /// Raw report snapshot taken once when calibration starts, used as the rest state;
        /// _buffHigh holds the report read on the latest poll.
        /// </summary>
        private byte[] _buffLow;
        private byte[] _buffHigh;
        /// <summary>
        /// Controls already bound in this run, so their bits are masked out when later steps look
        /// for a change.
        /// </summary>
        private HashSet<BoundControl> _boundControls;

        private ControllerLayout _layout;

        /// <summary>
        /// Index into the ControllerLayout fields of the control being calibrated now.
        /// </summary>
        private int _calibrationStep;

        private bool _isCalibrating;
        private bool _isSkipping;
        
        #region Bindable Rebind
        
        /// <summary>
        /// Whole is the union of High and Low.
        /// </summary>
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

        /// <summary>
        /// Each Bind* text is read again from _layout on every get, so an unassigned control shows
        /// "-" until its step stores a value.
        /// </summary>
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

        /// <summary>
        /// Hiding clears _isCalibrating, so a running wait ends on its next poll and the step
        /// stores nothing.
        /// </summary>
        protected override void Hide(bool toHistory)
        {
            StopCalibration();
        }

        protected override void Show(bool fromHistory)
        {
            RefreshDeviceInfo();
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
            // Guards against starting a second loop over the same shared state, and against
            // starting with no gamepad to read from.
            if (!_isCalibrating && Gamepad.current != null)
                CalibrateControlsAsync().Forget();
        }

        [Callable]
        private void StopCalibration()
        {
            _isCalibrating = false;
        }

        /// <summary>
        /// Stays set only until the current step's wait returns; CalibrateNextAsync clears it after
        /// the await.
        /// </summary>
        [Callable]
        private void SkipControlBinding()
        {
            _isSkipping = true;
        }

        private void OnControlBound(string boundBits)
        {
        }

        private void SetCurrentControl(string controlName)
        {
            CurrentlyClibratingInputControlName = controlName;
            OnPropertyChanged();
        }

        private void OnDeviceChanged(InputDevice device)
        {
        }

        private void RefreshDeviceInfo()
        {
            var device = Gamepad.current;
            // With no current gamepad all three texts become null instead of throwing.
            DeviceName = device?.name;
            DeviceLayout = device?.layout;
            DeviceType = device?.GetType().Name;
            OnPropertyChanged();
        }

        // Each control of the layout, in order, is bound to the bits of the raw report that change from the report
        // the pad sent at rest when the player presses it (or to the byte that moves, for an axis).
        private async UniTask CalibrateControlsAsync()
        {
            _isCalibrating = true;
            _calibrationStep = 0;
            // Clears bindings from a previous run, so every Bind* text shows "-" again.
            _layout = default;
            _boundControls = new HashSet<BoundControl>();
            // The clone keeps the rest state fixed even if the report array is later reused or
            // changed.
            _buffLow = (byte[])Gamepad.current.RawReport.Clone();
            var steps = typeof(ControllerLayout).GetFields();
            // Each await handles exactly one field, so the loop ends after the last field or as
            // soon as calibration is stopped.
            while (_isCalibrating && _calibrationStep < steps.Length)
                await CalibrateNextAsync();
            _isCalibrating = false;
            SetCurrentControl(null);
        }

        private async UniTask CalibrateNextAsync()
        {
            // Fields are read again by index, matching the list CalibrateControlsAsync counted.
            var step = typeof(ControllerLayout).GetFields()[_calibrationStep];
            SetCurrentControl(step.Name);
            var control = await GetBoundControl(step.Name);
            _isSkipping = false;
            // A stop during the wait leaves the layout untouched and the step index unchanged.
            if (!_isCalibrating)
                return;
            // ControllerLayout is a struct, so SetValue needs a boxed copy; setting a field on
            // _layout directly would change a temporary copy and the result would be lost.
            object layout = _layout;
            step.SetValue(layout, control);
            _layout = (ControllerLayout)layout;
            // A skipped step stores default (Mask 0); adding it changes no bound mask, since OR
            // with 0 leaves the mask as it was.
            _boundControls.Add(control);
            _calibrationStep++;
            OnPropertyChanged();
        }

        /// <summary>
        /// Scans bytes from the lowest index and returns the first one that changed, so two changes
        /// in one frame resolve to the lower byte.
        /// </summary>
        private bool TryFindChange(bool isAnalog, out BoundControl found)
        {
            // Without a gamepad the rest snapshot is compared with itself, so no change is found.
            _buffHigh = Gamepad.current?.RawReport ?? _buffLow;
            for (var i = 0; i < _buffLow.Length; i++)
            {
                // Masks of all controls already bound in this byte are ORed here, so only new bits
                // can match.
                var bound = 0;
                foreach (var control in _boundControls)
                    if (control.Index == i)
                        bound |= control.Mask;
                // Example: rest 0x04, now 0x24, with bit 0x04 already bound gives (0x04 ^ 0x24) &
                // ~0x04 = 0x20.
                var bits = (_buffLow[i] ^ _buffHigh[i]) & ~bound;
                // An axis needs a whole byte, so any byte holding a bound bit is rejected for it;
                // a byte bound as an axis has mask 0xFF and masks out every bit for later steps.
                if (bits == 0 || (isAnalog && bound != 0))
                    continue;
                // An axis records the rest value and the first changed value it sees, e.g. rest
                // 128 and now 32 give Min 32, Max 128; a button keeps only the changed bits as its
                // mask.
                found = isAnalog
                    ? new BoundControl { Index = (byte)i, Mask = 0xFF, Min = Math.Min(_buffLow[i], _buffHigh[i]), Max = Math.Max(_buffLow[i], _buffHigh[i]), IsAnalog = true }
                    : new BoundControl { Index = (byte)i, Mask = (byte)bits };
                return true;
            }
            found = default;
            return false;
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
            // Only fields whose names end in "Byte" (the stick axes and triggers) are read as
            // axes; all others, including the "Bit" fields, are read as buttons.
            return title.EndsWith("Byte") ? await GetAxisControl(title) : await GetButtonControl(title);
        }

        private async UniTask<BoundControl> GetButtonControl(string title)
        {
            var found = default(BoundControl);
            // The predicate runs each frame; because of short-circuiting, a skip or stop returns
            // before TryFindChange runs, so found stays default.
            await UniTask.WaitUntil(() => _isSkipping || !_isCalibrating || TryFindChange(false, out found));
            return found;
        }

        private async UniTask<BoundControl> GetAxisControl(string title)
        {
            var found = default(BoundControl);
            await UniTask.WaitUntil(() => _isSkipping || !_isCalibrating || TryFindChange(true, out found));
            return found;
        }

        /// <summary>
        /// One input location: a byte index in the raw report, with a bit mask for a button or the
        /// whole byte and its observed range for an axis.
        /// </summary>
        private struct BoundControl
        {
            public byte Index;
            public byte Mask;
            public byte Min;
            public byte Max;
            public bool IsAnalog;

            /// <summary>
            /// Default and skipped controls have Mask 0 and so count as unassigned.
            /// </summary>
            public bool IsAssigned => Mask != 0;

            public override string ToString()
            {
                // Gives e.g. "[5] 0x20" for a button, "[3] 32..128" for an axis, and "-" when
                // unassigned.
                return !IsAssigned ? "-" : IsAnalog ? $"[{Index}] {Min}..{Max}" : $"[{Index}] 0x{Mask:X2}";
            }
        }

        /// <summary>
        /// Field order sets the order of calibration steps, and field names decide whether a step
        /// is read as an axis or a button.
        /// </summary>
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
