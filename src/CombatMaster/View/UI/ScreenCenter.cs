/*
 * Finds screens by kind among every GameScreen, including inactive ones. Showing a screen
 * activates it and remembers it as the active screen. Hiding goes through a screen's transitions
 * object; it deactivates the screen and forgets it only if it was the remembered one.
 */
using System.Linq;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public enum ScreenKind
    {
        PlayerUI
    }

    public class GameScreen : MonoBehaviour
    {
        public class ScreenTransitions
        {
            private readonly GameScreen _screen;

            internal ScreenTransitions(GameScreen screen) => _screen = screen;

            public void Hide() => ScreenCenter.Hide(_screen);
        }

        [SerializeField] private ScreenKind _kind;

        public ScreenKind Kind => _kind;

        /// <summary>
        /// Builds a new wrapper on each read; the wrapper holds only the screen, so it keeps no
        /// state between reads.
        /// </summary>
        public ScreenTransitions Transitions => new ScreenTransitions(this);
    }

    public static class ScreenCenter
    {
        public static GameScreen OriginalScreenActive { get; private set; }

        /// <summary>
        /// Returns the first match found, or null when no screen has that kind.
        /// </summary>
        public static GameScreen GetScreen(ScreenKind kind) => Object.FindObjectsOfType<GameScreen>(true).FirstOrDefault(screen => screen.Kind == kind);

        public static void Show(ScreenKind kind)
        {
            var screen = GetScreen(kind);
            // An unknown kind leaves the remembered screen unchanged.
            if (screen == null)
                return;
            screen.gameObject.SetActive(true);
            OriginalScreenActive = screen;
        }

        internal static void Hide(GameScreen screen)
        {
            screen.gameObject.SetActive(false);
            if (OriginalScreenActive == screen)
                OriginalScreenActive = null;
        }
    }
}
