using System;
using Cysharp.Threading.Tasks;
using UnityEngine;


namespace Telnovik.UI {
  public partial class UIManager {
    
    [Serializable]
    public class DesktopOpener : OpenerRoot, IOpenerBase {

      [SerializeField] private UIWindow _window = null;

      /// <summary>
      /// An instance of desktop window.
      /// </summary>
      protected UIWindow _windowInstance;

      
      /// <summary>
      /// If desktop already was open, prevent to call window prefab open again.
      /// </summary>
      public void Open(UIManager manager) {
        // Opens only when no instance exists, or when another window has become the manager's
        // desktop.
        if (!IsNull)
          return;

        _windowInstance = GetInstance();

        if (_windowInstance == null)
          return;

        manager.SetDesktop(_windowInstance);
      }


      /// <summary>
      /// Also true when the manager's desktop is a different window, so Open then makes a fresh
      /// instance.
      /// </summary>
      public bool IsNull => _windowInstance == null ||
          (_uiManager_TempStatic != null && _uiManager_TempStatic.DesktopWindow != _windowInstance);

      private UIWindow WindowPrefab => _window;

      private UIWindow GetInstance() {
        // Needs a manager already set through OpenerRoot.SetThisCallManager.
        return _window != null ? Instantiate(_window, _uiManager_TempStatic._windowsContainer) : null;
      }
    }
  }
}
