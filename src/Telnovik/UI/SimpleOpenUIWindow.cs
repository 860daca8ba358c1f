/*
 * Gives each window type a serializable Opener. Its Open passes data and open type straight to
 * OpenerBase, with no data and EOpenType.Open as defaults.
 */
using System;

namespace Telnovik.UI
{
    public abstract class SimpleOpenUIWindow<TWindow> : UIWindow where TWindow : UIWindow
    {
        [Serializable]
        public class Opener : UIManager.OpenerBase<TWindow>
        {
            public new UIManager.WindowHandle Open(object data = null, UIManager.EOpenType openType = UIManager.EOpenType.Open) =>
                base.Open(data, openType);
        }
    }
}
