using System;

namespace Telnovik.UI
{
    /// <summary>A window opened through its own <see cref="Opener"/>, which loads its prefab by AssetRef.</summary>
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
