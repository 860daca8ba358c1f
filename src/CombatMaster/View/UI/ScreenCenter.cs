using System.Linq;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public enum ScreenExtensions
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

        [SerializeField] private ScreenExtensions _kind;

        public ScreenExtensions Kind => _kind;

        public ScreenTransitions Transitions => new ScreenTransitions(this);
    }

    public static class ScreenCenter
    {
        public static GameScreen OriginalScreenActive { get; private set; }

        public static GameScreen GetScreen(ScreenExtensions kind) => Object.FindObjectsOfType<GameScreen>(true).FirstOrDefault(screen => screen.Kind == kind);

        public static void Show(ScreenExtensions kind)
        {
            var screen = GetScreen(kind);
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
