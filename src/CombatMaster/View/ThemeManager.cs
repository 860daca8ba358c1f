/*
 * Keeps the current theme and every Styler it has seen, and on each theme change recomputes and
 * reapplies every registered Styler's style.
 */
using System.Collections.Generic;
using CombatMaster.View.UI.UIInfo;

namespace CombatMaster.View
{
    public class ThemeManager
    {
        public static readonly ThemeManager Instance = new();

        private readonly List<Styler> _stylers = new();

        /// <summary>
        /// The shared instance subscribes when constructed, so theme changes reach SetTheme from
        /// then on.
        /// </summary>
        private ThemeManager() => UIInfo.OnChangeCurrentTheme.AddListener(SetTheme);

        public ThemeUIInfo Theme { get; private set; }

        /// <summary>
        /// Registers the styler once and stores null as its runtime style while no theme is set,
        /// which makes later updates return early.
        /// </summary>
        public void CalculateRuntimeStylesFor(Styler styler)
        {
            if (!_stylers.Contains(styler))
                _stylers.Add(styler);
            styler.RuntimeStyle = Theme != null ? Theme.GetImageStyle(styler.ImageStyle) : null;
        }

        public void UpdateAllStylesFor(Styler styler)
        {
            foreach (var target in styler.RelatedObjects)
                styler.UpdateObjectStyles(target);
        }

        private void SetTheme(ThemeUIInfo theme)
        {
            // Stylers are recomputed before being reapplied, so targets get the new theme's style
            // rather than the old one.
            Theme = theme;
            foreach (var styler in _stylers)
            {
                CalculateRuntimeStylesFor(styler);
                UpdateAllStylesFor(styler);
            }
        }
    }
}
