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

        private short _uid;
        private object _historyData;
        private GameObject _lastSelected;

        public UIManager.WindowHandle Handle
        {
            get => new UIManager.WindowHandle(_uid);
        }
        public UIManager Manager => _manager;
        public object HistoryData => _historyData;
        public bool IsOpened => _manager.IsWindowOpened(_uid);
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
            _manager.Close(this);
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

        public override string ToString()
        {
            return $"UIWindow {GetType().Name}";
        }

        internal static class Internal
        {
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

            public static void SetManager(UIWindow windowInstance, UIManager uiManager)
            {
                windowInstance._manager = uiManager;
            }
        }
    }
}
