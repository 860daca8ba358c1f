using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using Telnovik.Binding;
using Telnovik.Utils;
using Telnovik.Utils.ReadOnlyWrappers;
using UnityEngine;

namespace Telnovik.UI {
  
  public partial class UIManager : APropertyBindableBehaviour {
    /// <summary>
    /// Prefab windows cache.
    /// </summary>
    private static readonly Dictionary<AssetRef, UIWindow> CachedPrefabWindows =
        new Dictionary<AssetRef, UIWindow>();

    /// <summary>
    /// Parent for every instantiated window, including the desktop and GetWindow instances.
    /// </summary>
    [SerializeField]
    private Transform _windowsContainer = null;

    /// <summary>
    /// Static desktop opener. What open as desktop in new manager.
    /// </summary>
    [SerializeField]
    private DesktopOpener _desktopOpener = null;

    /// <summary>
    /// If enabled, prevents to open a window at another window
    /// opening/closing process.
    /// </summary>
    [SerializeField]
    private bool _preventionLoopOpening = true;

    /// <summary>
    /// Window openers registered at this instance of manager.
    /// </summary>
    private readonly List<IOpenerBase> _windowOpeners = new List<IOpenerBase>();

    /// <summary>
    /// Dictionary windows instances cached by window type.
    /// </summary>
    private readonly Dictionary<Type, object> _windowPacks = new Dictionary<Type, object>();

    /// <summary>
    /// All opened windows.
    /// </summary>
    private readonly List<HistoryItem> _stackQueue = new List<HistoryItem>();

    /// <summary>
    /// Window index at history.
    /// </summary>
    private sbyte _currentIndex = -1;

    /// <summary>
    /// Unique window id index value (next to give for new opened window).
    /// </summary>
    private short _uidCounter = 0;

    /// <summary>
    /// Desktop window.
    /// </summary>
    private UIWindow _desktopWindow;

    /// <summary>
    /// Window on top of history.
    /// </summary>
    private UIWindow _currentWindow;

    /// <summary>
    /// Window that can show ui display and interact with user.<br/>
    /// Otherwise <see cref="_currentWindow"/> has lost active state due to
    /// usage of full transparent viewer when other window shown on top.
    /// </summary>
    private UIWindow _currentViewWindow;

    /// <summary>
    /// History data for window on top of history.
    /// </summary>
    private object _currentWindowHistoryData;

    /// <summary>
    /// Task of switch windows process (started via <see cref="SwitchWindowsAsync"/>).
    /// </summary>
    private UniTask _switchWindowsTask;

    /// <summary>
    /// If switch Windows process invoke switch window method, it is set to
    /// <see langword="true"/>, and it is prevents to start new switching process
    /// (via <see cref="Open"/> or <see cref="Close"/>).
    /// </summary>
    private bool _switchHalfwayDone = false;


    /// <summary>
    /// Assumes the desktop, when there is one, is history entry 0.
    /// </summary>
    public bool IsOnDesktop {
      get => _currentIndex == 0;
    }

    public bool HasOpenedUI {
      get => _currentIndex >= 0;
    }

    /// <summary>
    /// Entries up to _currentIndex are opened; entries above it are only scheduled.
    /// </summary>
    public int CountOpened {
      get => HasOpenedUI ? (_currentIndex + 1) : 0;
    }

    public int CountAll {
      get => _stackQueue.Count;
    }

    /// <summary>
    /// Handle of current desktop window.
    /// </summary>
    public WindowHandle DesktopHandle {
      // Requires a desktop window to exist.
      get => new WindowHandle(DesktopWindow, DesktopWindow.Uid);
    }

    /// <summary>
    /// Current instance of desktop window.
    /// </summary>
    public UIWindow DesktopWindow => _desktopWindow;

    /// <summary>
    /// Window on top of history.
    /// </summary>
    public UIWindow CurrentWindow => _currentWindow;

    /// <summary>
    /// The window that can display ui to user on top of history.<br/>
    /// Otherwise <see cref="CurrentWindow"/> has lost active state due to
    /// usage of full transparent viewer when other window shown on top.
    /// </summary>
    public UIWindow CurrentViewWindow => _currentViewWindow;

    /// <summary>
    /// History data for window on top of history.
    /// </summary>
    public object CurrentWindowHistoryData => _currentWindowHistoryData;

    /// <summary>
    /// Previous window at manager history stack.
    /// </summary>
    private UIWindow PrevWindow => _currentIndex > 0 ? _stackQueue[_currentIndex - 1].Window : null;


    /// <summary>
    /// Read-only view of the history for other code in this assembly.
    /// </summary>
    internal static class Internal {
      public static RoList<HistoryItem> GetStackQueue(UIManager @this) {
        return new RoList<HistoryItem>(@this._stackQueue);
      }
    }
    
    /// <summary>
    /// Occurs when window on top of stack is changed.
    /// </summary>
    public event Action<UIWindow> WindowSwitch;


    /// <summary>
    /// The static manager must be set first, because the desktop opener instantiates into this
    /// manager's container.
    /// </summary>
    protected virtual void Awake() {
      OpenerRoot.SetThisCallManager(this);
      if (_desktopOpener != null && _desktopWindow == null) {
        _windowOpeners.Add(_desktopOpener);
        _desktopOpener.Open(this);
      }
    }

    protected virtual void Update() { }

    protected virtual void OnDestroy() { }


    /// <summary>
    /// Open new window.
    /// </summary>
    /// <param name="uiWindow">Instance of existed window.</param>
    /// <param name="data">Data what will be send to window.</param>
    /// <param name="openType">Determine how new window will be opened at stack.</param>
    public WindowHandle Open(UIWindow uiWindow, [Optional] object data, EOpenType openType = EOpenType.Open) {
      // With loop prevention on, Open refuses while a switch is running or halfway done and
      // returns a default handle. It does the same for a null window.
      if ((_preventionLoopOpening && (_switchWindowsTask.Status == UniTaskStatus.Pending || _switchHalfwayDone)) ||
          uiWindow == null)
        return default(WindowHandle);

      // A window's object is created lazily on its first open.
      if (uiWindow.GameObject == null)
        uiWindow.Create(this);

      // Uids come from a short counter, which wraps from 32767 to -32768 in the default unchecked
      // context.
      var queueItem = new HistoryItem(uiWindow, ++_uidCounter, data);

      // The collision check runs only for uids above 1. On a collision the entry takes
      // short.MinValue and the counter restarts at -32767, so the next uid is -32766.
      if (queueItem.Uid > 1) // pass if after increment counts <= 1 (after overflow)
        if (ContainsUid(queueItem.Uid)) {
          queueItem = new HistoryItem(uiWindow, short.MinValue, data);
          _uidCounter = -32767;
        }
      // Stamps the window with the new uid, which makes its older handles stale.
      UIWindow.Internal.SetHistory(uiWindow, queueItem.Uid, data);

      switch (openType) {
        // ScheduleFirst inserts just above the current entry so it shows next; Schedule appends at
        // the end. Neither one moves _currentIndex or switches views.
        case EOpenType.ScheduleFirst: {
          _stackQueue.Insert(_currentIndex + 1, queueItem);
          break;
        }
        case EOpenType.Schedule: {
          _stackQueue.Add(queueItem);
          break;
        }
        default: {
          // Replace first destroys every non-desktop window.
          if (openType == EOpenType.Replace && HasOpenedUI)
            CloseAll();

          var openedCount = CountOpened;

          // Drops every entry above the current one, scheduled ones too, then pushes the new entry
          // on top. History [desktop, A, B] with index 1 loses B, and the new window becomes index
          // 2.
          if (openedCount > 0) {
            _stackQueue.RemoveRange(openedCount, CountAll - openedCount);
          }

          _stackQueue.Add(queueItem);
          // The index is an sbyte, so it holds positions only up to 127.
          _currentIndex = (sbyte)(_stackQueue.Count - 1);
          break;
        }
      }

      if (openType is not (EOpenType.Schedule or EOpenType.ScheduleFirst)) {
        SwitchWindowsViews();
      }

      return new WindowHandle(uiWindow, queueItem.Uid);
    }

    /// <summary>
    /// Close window or closest view as possible window in history stack below.
    /// </summary>
    /// <param name="handle">Handle of window what will be closed or window of closest view to close.</param>
    /// <param name="useQueue">
    /// Prevent or allow to handles from <see cref="Open"/> or <see cref="Close"/>
    /// will be treated as different processes.
    /// </param>
    public WindowHandle Close(WindowHandle handle, bool useQueue = false) {
      // Refuses when nothing is open or the top entry is the desktop. Without useQueue it also
      // refuses while a guarded switch is running.
      if (CountOpened == 0 || _stackQueue[_currentIndex].Window == _desktopWindow ||
          (!useQueue && (_preventionLoopOpening && (_switchWindowsTask.Status == UniTaskStatus.Pending || _switchHalfwayDone))))
        return default(WindowHandle);

      // The handle only picks which window to close: the current window if the handle is still
      // open, otherwise the current view window. The handle's own window is never looked up.
      var window = handle.IsOpened ? CurrentWindow : CurrentViewWindow;
      // useQueue inserts a new entry with a fresh uid at the current index, pushing the current
      // entry up, and skips the switch guard.
      if (useQueue) {
        var item = new HistoryItem(window, ++_uidCounter);
        _stackQueue.Insert(_currentIndex, item);

        if (CurrentWindow == window)
          SwitchWindowsViews(true);

        return new WindowHandle(window, item.Uid);
      }

      if (window != null && _currentViewWindow != null && _currentWindow != null) {
        var disablingWnd = handle.IsOpened ? _currentWindow : _currentViewWindow;
        // When an entry is scheduled above, the index stays put and that entry slides into it once
        // the closed entry is removed.
        if (CountOpened == CountAll) // else the window scheduled above comes next
          _currentIndex--;
        // The switch starts before the entry is removed, with closeWindow set so the hidden view
        // is destroyed.
        SwitchWindowsViews(true);
        // Removes every history entry holding the closing window's current handle, not only the
        // top one.
        _stackQueue.RemoveAll(item => item.Handle == disablingWnd.Handle());
        disablingWnd.OnHistoryItemRemove(_currentIndex + 1);
      }

      return handle;
    }

    /// <summary>
    /// Back to previous window in history.
    /// </summary>
    public WindowHandle Back() {
      // With no current window this passes a default handle.
      return Close(CurrentWindow != null ? CurrentWindow.Handle() : default);
    }

    protected virtual void OnBackInvoke() { }

    /// <summary>
    /// Close all windows in history.
    /// </summary>
    public void CloseAll() {
      // Unlike Open, only a pending switch blocks this; the halfway flag does not.
      if (CountOpened > 0 &&
          (!_preventionLoopOpening || _switchWindowsTask.Status != UniTaskStatus.Pending)) {
        foreach (var hItem in _stackQueue) {
          var wnd = hItem.Window;

          // Windows never created are skipped, and the desktop is always kept.
          if (wnd.GameObject != null && wnd != _desktopWindow) {
            wnd.Destroy();
          }
        }

        _stackQueue.RemoveAll(item => item.Window != _desktopWindow);
        // The desktop, if present, is left at index 0; with no desktop the index becomes -1.
        _currentIndex = (sbyte)(_stackQueue.Count - 1);

        // The switch is chained after any running one.
        _switchWindowsTask = SwitchWindowsAsync(_switchWindowsTask, false);
      }
    }

    /// <summary>
    /// Clear whole history (actually window objects are not destroyed).
    /// </summary>
    public void ClearHistory() {
      // Neither switches views nor destroys anything, so visible windows stay on screen.
      _stackQueue.Clear();
      _currentIndex = -1;
    }


    protected virtual void OnShow(UIWindow window, bool fromHistory) { }

    /// <summary>
    /// Set new desktop window.<br/>
    /// Just destroy current one.
    /// </summary>
    protected void SetDesktop(UIWindow newDesktop) {
      // The new desktop is created and opened only if its object does not exist yet. The old
      // desktop is destroyed afterwards.
      var desktopWnd = _desktopWindow;

      _desktopWindow = newDesktop;

      if (newDesktop != null && newDesktop.GameObject == null) {
        newDesktop.Create(this);
        Open(newDesktop);
      }

      if (desktopWnd != null && desktopWnd.GameObject != null) {
        desktopWnd.Destroy();
      }
    }

    private bool ContainsUid(int uid) {
      foreach (var w in _stackQueue)
        if (w.Uid == uid)
          return true;
      return false;
    }

    private void SwitchWindowsViews(bool closeWindow = false) {
      // Idle: start a fresh switch. Running and not halfway: chain after it. Running and halfway:
      // clear the flag, then chain.
      if (_switchWindowsTask.Status != UniTaskStatus.Pending) {
        _switchWindowsTask = SwitchWindowsAsync(UniTask.CompletedTask, closeWindow);
      } else if (!_switchHalfwayDone) {
        _switchWindowsTask = SwitchWindowsAsync(_switchWindowsTask, closeWindow);
      } else {
        _switchHalfwayDone = false;
        _switchWindowsTask = SwitchWindowsAsync(_switchWindowsTask, closeWindow);
      }
    }

    /// <summary>
    /// Each run first waits for the previous one, so switches apply in call order.
    /// </summary>
    private async UniTask SwitchWindowsAsync(UniTask prevSwitchTask, bool closeWindow) {
      await UniTask.WaitUntil(() => prevSwitchTask.Status != UniTaskStatus.Pending);

      // An index past the end of the stack ends the run with no change.
      if (_currentIndex >= _stackQueue.Count)
        return;

      var openedWnd = _currentIndex >= 0 ? _stackQueue[_currentIndex] : default;
      // newViewWindow and newWindow always read the same entry.
      var newViewWindow = openedWnd.Window;

      var newWindow = _stackQueue.Count > _currentIndex && _currentIndex >= 0
          ? _stackQueue[_currentIndex].Window
          : null;

      // do an action when the next window hides the current one
      var prevWindow = _currentWindow;
      var prevView = _currentViewWindow;
      // Read after callers have already moved _currentIndex, so this checks whether the old view
      // now sits directly below the top.
      var isPrevWindowFromStack = PrevWindow == prevView;

      // The old view is hidden only when the new top is a different handle. It stays visible until
      // the new window is ready, and hiding uses the combined transparency masks.
      if (prevView != null && (newWindow == null || newWindow.Handle() != prevView.Handle())) {
        await UniTask.WaitUntil(() => newViewWindow == null || newViewWindow.IsReady);
        await prevView.RawSetActive(false, (newViewWindow != null ? newViewWindow.TransparencyMask : 0) | (newWindow != null ? newWindow.TransparencyMask : 0));
        // From here on, Open and Close refuse until this run ends or SwitchWindowsViews clears the
        // flag.
        _switchHalfwayDone = true;
        if (closeWindow)
          prevView.Destroy();

        var maskVal = newViewWindow != null ? newViewWindow.TransparencyMask : 0;

        // The previous focused window is hidden too, if it differs from the view and is still
        // opened.
        if (prevWindow != null && prevWindow.Handle() != prevView.Handle() && prevWindow.Handle().IsOpened)
          await prevWindow.RawSetActive(false, maskVal);
      }

      if (newWindow == null) {
        _currentWindow = null;
        _currentViewWindow = null;
      }

      if (newWindow != null) {
        // show next view window
        await UniTask.WaitUntil(() => newWindow.IsReady);

        var result = await newWindow.RawSetActive(true,
          newWindow.TransparencyMask |
          (newViewWindow != null ? newViewWindow.TransparencyMask : 0));

        // Only a window that is not gas masked, or one that is the top entry, gets input.
        var isViewCanUI = !newWindow.IsGasMasked || _currentIndex + 1 >= _stackQueue.Count;
        
        // does the current window overlaps the full screen?
        // if so, continue to show windows on top of it until there is an overlay by the last of
        // them (it can be the current window itself, if no one was opened on top of it)
        if (result == UIWindow.WindowShowResult.Success && newWindow.IsGasMasked && _stackQueue.Count > _currentIndex && !isViewCanUI) {
          // A gas-masked window below the top stays shown, and the switch climbs one entry and
          // restarts, until it reaches the top or an unmasked window.
          _currentIndex++;
          _switchWindowsTask = SwitchWindowsAsync(UniTask.CompletedTask, false);
          return;
        }

        switch (result) {
          case UIWindow.WindowShowResult.Success: {
            _currentWindow = newWindow;
            _currentViewWindow = newViewWindow;
            _currentWindowHistoryData = openedWnd.Data;
            
            // The operational state is changed only when the input permission actually changes.
            if (isViewCanUI != newWindow.IsCanUI) {
              newWindow.IsCanUI = isViewCanUI;
              newWindow.SetActiveOperationalState(allowOperate: isViewCanUI);
            }

            OnShow(_currentViewWindow, !isPrevWindowFromStack);
            WindowSwitch?.Invoke(_currentWindow);
            break;
          }
          default: {
            // A window that fails to show makes the switch drop back one entry and retry.
            _currentIndex--;
            _switchWindowsTask = SwitchWindowsAsync(UniTask.CompletedTask,false);
            break;
          }
        }
      }

      // Every run that finishes releases the guard used by Open and Close.
      _switchHalfwayDone = false;
    }

    /// <summary>
    /// Instance of window created from template and cached by window type.
    /// </summary>
    public T GetWindow<T>(T template) where T : UnityEngine.Object {
      // Instances are cached by T, not by template, so a second template of the same T returns the
      // first instance.
      if (_windowPacks.TryGetValue(typeof(T), out var pack) && pack is T cached)
        return cached;

      var instance = Instantiate(template, _windowsContainer);
      _windowPacks[typeof(T)] = instance;
      return instance;
    }

    
    public enum EOpenType : byte {
      Open = 0, Replace = 1, Schedule = 2, ScheduleFirst = 3
    }
    
    public interface IUIWindowWithResult<T> {
      T GetResult();
    }
  }
}
