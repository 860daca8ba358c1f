using System;
using Cysharp.Threading.Tasks;

namespace Telnovik.UI {
  public partial class UIManager {
    
    
    /// <summary>
    /// A handle names one opening of a window, so the same window opened again under a new uid no
    /// longer matches older handles.
    /// </summary>
    public readonly struct WindowHandle : IEquatable<WindowHandle> {
      private readonly UIWindow _window;
      private readonly int _uid;


      public WindowHandle(UIWindow window, int uid) {
        _window = window;
        _uid = uid;
      }

      /// <summary>
      /// False once the window carries another uid, even if it is still visible.
      /// </summary>
      public bool IsOpened => _window.Handle() == this && _window.IsOpened;


      /// <summary>
      /// Wait while the window will be opened and got focus.
      /// </summary>
      public async UniTask<UIWindow> WaitOpen() {
        // Fields are copied to locals because a lambda inside a struct cannot capture this.
        // Waiting also ends if the handle goes stale.
        var window = _window;
        var uid = _uid;
        await UniTask.WaitUntil(() => window.Handle() != new WindowHandle(window, uid) || (window.IsOpened && window.IsCanUI));
        // Null when the window went to another uid while waiting.
        return _window.Handle() == this ? _window : null;
      }

      /// <summary>
      /// Wait while the window will be opened, even if it will not got focus.
      /// </summary>
      public async UniTask<UIWindow> WaitOpenView() {
        var window = _window;
        var uid = _uid;
        await UniTask.WaitUntil(() => window.Handle() != new WindowHandle(window, uid) || window.IsOpened);
        return _window.Handle() == this ? _window : null;
      }

      /// <summary>
      /// Wait while the window is lost ready state.
      /// </summary>
      public UniTask WaitClose() {
        // Copies this for the lambda, for the same reason as in WaitOpen.
        var self = this;
        return UniTask.WaitUntil(() => self._window.Handle() != self || !self._window.IsReady);
      }

      /// <summary>
      /// Wait while the window is lost visibility on screen, but not deleted.
      /// </summary>
      public UniTask WaitCloseView() {
        var self = this;
        return UniTask.WaitUntil(() => self._window.Handle() != self || !self._window.IsOpened);
      }

      /// <summary>
      /// Close this window (call manager API).
      /// </summary>
      public WindowHandle Close() {
        return _window.Manager.Close(this);
      }


      public static bool operator ==(WindowHandle left, WindowHandle right) {
        // Uses Unity's == on the window, so a destroyed window equals null here.
        return left._window == right._window && left._uid == right._uid;
      }

      public static bool operator !=(WindowHandle left, WindowHandle right) {
        return left._window != right._window || left._uid != right._uid;
      }

      public bool Equals(WindowHandle other) {
        return object.Equals(_window, other._window) && _uid == other._uid;
      }

      public override bool Equals(object obj) {
        return obj is WindowHandle other && Equals(other);
      }

      public override int GetHashCode() {
        return HashCode.Combine(_window, _uid);
      }

    }
  }
}
