/*
 * Base behaviour for a window driven by a UIManager. Create binds the window to its manager and
 * hides its GameObject. RawSetActive then toggles visibility: it calls the Show or Hide hook,
 * waits for the animation length, updates IsOpened and, on hide, saves the selection. The nested
 * Internal class lets the manager set the uid and history data and call the protected hooks.
 * SetHistory marks the window as a history entry, which changes the flags those hooks receive.
 */
using Cysharp.Threading.Tasks;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using Telnovik.Utils;
using ILogger = Telnovik.Utils.ILogger;
namespace Telnovik.UI
{
    public abstract class UIWindow : APropertyBindableBehaviour
    {
        [SerializeField, Tooltip("Will find in parent hierarchy on Awake if leave empty"), WillFind("Will Find In Parents")]
        private UIManager _manager;
        [SerializeField]
        protected GameObject _defaultSelected;
        [SerializeField, Tooltip("Non-zero: the windows below stay visible under this one")]
        private int _transparencyMask;
        [SerializeField, Tooltip("Shown on the way to the window scheduled above it, which the manager shows next")]
        private bool _isGasMasked;

        private short _uid;
        private object _historyData;
        private GameObject _lastSelected;
        private GameObject _gameObject;
        private bool _wasShown;
        private bool _inHistory;

        /// <summary>
        /// The handle captures the uid current at call time. Internal.Show and SetHistory reassign
        /// it.
        /// </summary>
        public UIManager.WindowHandle Handle()
        {
            return new UIManager.WindowHandle(this, _uid);
        }
        internal short Uid => _uid;
        public UIManager Manager => _manager;
        public object HistoryData => _historyData;
        public bool IsOpened { get; private set; }
        public bool IsCanUI { get; set; }
        /// <summary>
        /// True only between Create and Destroy, because those two methods set and clear
        /// _gameObject.
        /// </summary>
        public bool IsReady => GameObject != null;
        public bool IsGasMasked => _isGasMasked;
        public int TransparencyMask => _transparencyMask;
        public GameObject GameObject => _gameObject;
        public virtual bool IsFullscreen { get; set; }
        public virtual GameObject ExclusiveGameObject => null;
        public virtual GameObject DefaultFocused => GetDefaultSelected;
        public virtual GameObject FirstSelectedObject => DefaultFocused;
        public virtual GameObject GetDefaultSelected => _defaultSelected;
        public GameObject GetLastSelected { get => _lastSelected; protected set => _lastSelected = value; }
        protected virtual void Show(bool fromHistory) { }
        protected virtual void Hide(bool toHistory) { }
        protected virtual void RemoveFromHistory() { }
        public virtual bool AllowBack()
        {
            return true;
        }
        [Telnovik.Binding.Callable]
        public void Close()
        {
            // Needs _manager to be set, which Awake, Create or Internal.SetManager does.
            _manager.Close(Handle());
        }
        protected virtual void Awake()
        {
            if (_manager == null)
                _manager = GetComponentInParent<UIManager>();
        }
        public void WindowRebindAll()
        {
            RebindAll();
        }
        public virtual float AnimateHide()
        {
            return 0;
        }
        public virtual float AnimateShow()
        {
            return 0;
        }

        public void Create(UIManager manager)
        {
            _manager = manager;
            _gameObject = gameObject;
            // Left inactive so nothing is visible until RawSetActive(true).
            gameObject.SetActive(false);
        }

        public void Destroy()
        {
            Destroy(gameObject);
            _gameObject = null;
            // Clearing _gameObject makes later RawSetActive calls return Failed, even before Unity
            // finishes destroying the object.
            IsOpened = IsCanUI = false;
        }

        public async UniTask<WindowShowResult> RawSetActive(bool active, int mask)
        {
            if (GameObject == null)
                return WindowShowResult.Failed;
            // A request for the current state succeeds without calling hooks or animating.
            if (IsOpened == active)
                return WindowShowResult.Success;
            if (active)
            {
                gameObject.SetActive(true);
                // The first show after SetHistory passes false. Every later show passes true,
                // because _wasShown stays set.
                Show(_wasShown);
            }
            else
                Hide(_inHistory);
            _wasShown = true;
            var seconds = active ? AnimateShow() : AnimateHide();
            // A zero or negative duration skips the wait, so IsOpened changes in the same call.
            // For example, an AnimateHide of 0.25 delays the IsOpened change by 250 ms.
            if (seconds > 0)
                await UniTask.Delay(System.TimeSpan.FromSeconds(seconds));
            IsOpened = active;
            if (!active)
            {
                // Selection is saved into GetLastSelected only while the window is operable, and
                // operability is switched off here.
                if (IsCanUI)
                {
                    IsCanUI = false;
                    SetActiveOperationalState(false);
                }
                // Checked again because Destroy may have run during the delay. A non-zero mask
                // keeps the hidden object active, while zero deactivates it.
                if (GameObject != null)
                    gameObject.SetActive(mask != 0);
            }
            return WindowShowResult.Success;
        }

        public virtual void SetActiveOperationalState(bool allowOperate)
        {
            var events = EventSystem.current;
            if (events == null)
                return;
            if (allowOperate)
                events.SetSelectedGameObject(GetLastSelected ? GetLastSelected : FirstSelectedObject);
            else
                GetLastSelected = events.currentSelectedGameObject;
        }

        internal void OnHistoryItemRemove(int index)
        {
            // After removal, later hides receive toHistory false.
            _inHistory = false;
            RemoveFromHistory();
        }

        public enum WindowShowResult
        {
            Success,
            Failed
        }

        public override string ToString()
        {
            return $"UIWindow {GetType().Name}";
        }

        internal static class Internal
        {
            /// <summary>
            /// Calls the hook directly, so the GameObject's active state, the animation and
            /// IsOpened are left unchanged.
            /// </summary>
            internal static void Show(UIWindow owner, short uid, object data, bool fromHistory)
            {
                owner._uid = uid;
                owner._historyData = data;
                owner.Show(fromHistory);
            }
            internal static void Hide(UIWindow owner, bool toHistory)
            {
                owner.Hide(toHistory);
            }
            internal static void RemoveFromHistory(UIWindow owner)
            {
                owner.RemoveFromHistory();
            }

            internal static void SetHistory(UIWindow owner, short uid, object data)
            {
                owner._uid = uid;
                owner._historyData = data;
                // Resetting _wasShown makes the next RawSetActive show pass fromHistory false.
                // Setting _inHistory makes hides pass toHistory true until OnHistoryItemRemove.
                owner._wasShown = false;
                owner._inHistory = true;
            }

            public static void SetManager(UIWindow windowInstance, UIManager uiManager)
            {
                windowInstance._manager = uiManager;
            }
        }
    }
}
