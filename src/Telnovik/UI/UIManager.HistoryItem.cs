/*
 * One history entry: a window, the data it was opened with, its uid and a shown flag that starts
 * false.
 */
using System.Text;


namespace Telnovik.UI {
  public partial class UIManager {

    internal struct HistoryItem {
      public readonly UIWindow Window;
      public readonly object Data;
      public readonly short Uid;
      public bool WasShowed;


      /// <summary>
      /// Pairs the window with the uid, so entries for the same window with different uids give
      /// unequal handles.
      /// </summary>
      public WindowHandle Handle => new WindowHandle(Window, Uid);


      public HistoryItem(UIWindow window, short uid, object data = null) {
        Window = window;
        WasShowed = false;
        Data = data;
        Uid = uid;
      }


      public override string ToString() {
        var sb = new StringBuilder();
        
        sb.Append($"Window: [{Window}], Data: [{Data}], Uid: [{Uid}], WasShowed: [{WasShowed}]");

        return sb.ToString();
      }
    }
  }
}
