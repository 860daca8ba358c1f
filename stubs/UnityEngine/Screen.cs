// Stand-in for UnityEngine.Screen (Unity's display, not rebuilt): one display whose resolution and full-screen mode
// are kept as set; nothing is shown.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Reports one fixed display and a fixed list of three resolutions.
    /// </summary>
    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() => $"{width} x {height}";
    }

    public struct DisplayInfo
    {
        public string name;
        public int width, height;
    }

    public static class Screen
    {
        private static readonly DisplayInfo Display = new() { name = "Display 1", width = 1920, height = 1080 };

        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
        public static Resolution[] resolutions { get; } =
            { new() { width = 1280, height = 720 }, new() { width = 1600, height = 900 }, new() { width = 1920, height = 1080 } };
        public static DisplayInfo mainWindowDisplayInfo => Display;

        public static void GetDisplayLayout(List<DisplayInfo> displayLayout)
        {
            displayLayout.Clear();
            displayLayout.Add(Display);
        }

        /// <summary>
        /// Takes effect at once, whereas Unity switches resolution only after the current frame
        /// ends.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
        }
    }
}
