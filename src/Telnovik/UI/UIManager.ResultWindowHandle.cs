/*
 * Wraps a window handle to await a typed result, read from the window once it has opened with
 * focus and then closed.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;


namespace Telnovik.UI {
  
  public partial class UIManager {
    
    public readonly struct ResultWindowHandle<TResult> {
      public readonly WindowHandle Hwnd;
      
      public ResultWindowHandle(WindowHandle hwnd) {
        Hwnd = hwnd;
      }

      public async UniTask<TResult> WaitResult() {
        // WaitOpen yields null when the handle went stale before opening, and the default result
        // is returned.
        if ((await Hwnd.WaitOpen()) is not { } wnd) {
          Debug.LogWarning("Didn't called callback because window was closed.");
          return default(TResult);
        }
        
        if (wnd is not IUIWindowWithResult<TResult> wndWithResult) {
          throw new InvalidOperationException($"Window '{wnd.GetType().Name}' must be implements interface IUiWindowWithResult<{typeof(TResult).Name}>.");
        }

        await Hwnd.WaitClose();

        return wndWithResult.GetResult();
      }
    }
  }
}
