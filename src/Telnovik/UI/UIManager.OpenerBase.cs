/*
 * Opens a window of type TWindow from an asset reference, through the manager that OpenerRoot
 * holds statically. The prefab is loaded once into the manager's static prefab cache, either ahead
 * of time by PrepareWindowPrefab or on demand by blocking on the async load. One scene instance is
 * then created under the windows container and kept in _windowInstance. Open, Close and most state
 * properties act on that instance through the manager's history.
 */
using System;
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using Telnovik.Binding;
using UnityEngine;


namespace Telnovik.UI {
  
  public partial class UIManager {
    
    [Serializable]
    public class OpenerBase<TWindow> : OpenerRoot, IOpenerBase
        where TWindow : UIWindow {

      [SerializeField] private AssetRef _windowRef = default;

      
      /// <summary>
      /// New instance of window prefab (<see cref="_windowRef"/>).<br/>
      /// It is not stored at own pack dictionary of windows.
      /// </summary>
      internal static TWindow InstantiateWindowPrefab(TWindow wnd) {
        return wnd ? Instantiate(wnd, _uiManager_TempStatic._windowsContainer) : null;
      }
      
      /// <summary>
      /// Returns the cached prefab itself, not a scene instance; a missing or destroyed cache entry
      /// is reloaded synchronously and stored back.
      /// </summary>
      protected UIWindow GetInstance() {
        if (UIManager == null)
          return null;

        if (!CachedPrefabWindows.TryGetValue(_windowRef, out var wnd) || wnd == null) {
          wnd = AssetBundlesManager.LoadComponentAsync<TWindow>(_windowRef).WaitForResult();
          CachedPrefabWindows[_windowRef] = wnd;
        }

        return wnd;
      }

      protected WindowHandle Open(object data, EOpenType openType = EOpenType.Open) {
        if (UIManager == null)
          return default(WindowHandle);

        // The instance is created only on the first open; later opens push the same object again,
        // and the manager gives it a new uid.
        if (_windowInstance == null)
          _windowInstance = InstantiateWindowPrefab(LoadWindowPrefab());

        return UIManager.Open(_windowInstance, data, openType);
      }

      public override async UniTask PrepareWindowPrefab() {
        // Fills the shared cache ahead of time, so a later open skips the blocking load.
        CachedPrefabWindows[_windowRef] = await AssetBundlesManager.LoadComponentAsync<TWindow>(_windowRef);
      }

      public void Close() {
        UIManager.Close(_windowInstance.Handle());
      }

      public bool IsNull => _windowInstance == null;

      public bool IsLoaded => CachedPrefabWindows.ContainsKey(_windowRef);

      public UIManager UIManager => _uiManager_TempStatic;

      public bool IsOpened => _windowInstance != null && _windowInstance.Handle().IsOpened;

      public bool IsPrevWindow => _windowInstance != null && UIManager.PrevWindow == _windowInstance;
      
      
      /// <summary>
      /// It will be used instance of window from own assigned at this class
      /// at UI manager level.
      /// </summary>
      protected TWindow _windowInstance;


      public void RebindAll()
        => _windowInstance?.GetComponentsOnHierarchy<IBindableBase>().BindAll(_windowInstance);

      private TWindow LoadWindowPrefab() {
        if (UIManager == null) {
          Debug.LogWarning($"Cannot open window '{typeof(TWindow).Name}' when UI Manager is not initialized on scene.");
          return null;
        }

        if (!CachedPrefabWindows.TryGetValue(_windowRef, out var wnd) || wnd == null) {
          wnd = AssetBundlesManager.LoadComponentAsync<TWindow>(_windowRef).WaitForResult();
          CachedPrefabWindows[_windowRef] = wnd;
        }

        return wnd as TWindow;
      }
    }
  }
}
