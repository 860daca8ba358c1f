using System;
using Cysharp.Threading.Tasks;
using UnityEngine;


namespace Telnovik.UI {
  public partial class UIManager {
    
    [Serializable]
    public class OpenerRoot {

      /// <summary>
      /// It will be used when priority is equals to nothing other windows.
      /// </summary>
      [SerializeField] protected int _priorityWeight = 0;
      
      /// <summary>
      /// Shared by every opener; all openers use whichever UIManager ran Awake last.
      /// </summary>
      protected static UIManager _uiManager_TempStatic;


      public int PriorityWeight => _priorityWeight;


      internal static void SetThisCallManager(UIManager manager) {
        _uiManager_TempStatic = manager;
      }

      /// <summary>
      /// The default does nothing; only asset-backed openers preload.
      /// </summary>
      public virtual UniTask PrepareWindowPrefab() => UniTask.CompletedTask;

    }
  }
}
