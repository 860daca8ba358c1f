/*
 * Holds one image style choice and the GameObjects it styles, applying a theme's runtime style
 * color and sprite to each target's Image when the style types match.
 */
using System;
using System.Collections.Generic;
using CombatMaster.View.UI.UIInfo;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View
{
    [Serializable]
    public class Styler
    {
        [SerializeField] private ImageStyleType _imageStyle;

        private readonly List<GameObject> _relatedObjects = new();

        public ImageStyleType ImageStyle => _imageStyle;

        public ThemeUIInfo.ImageStyleUIInfo? RuntimeStyle { get; set; }

        public IEnumerable<GameObject> RelatedObjects => _relatedObjects;

        public bool CanStyle => _imageStyle != ImageStyleType.None;

        /// <summary>
        /// Adds the target once; repeated calls with the same object keep a single entry.
        /// </summary>
        public void UpdateStyleContext(GameObject target)
        {
            if (!_relatedObjects.Contains(target))
                _relatedObjects.Add(target);
        }

        public void UpdateObjectStyles(GameObject target)
        {
            // Skips styling when the style is None, no runtime style is set, the theme style is
            // for another type, or the target has no Image.
            if (!CanStyle || RuntimeStyle is not { } style || style.Style != _imageStyle || !target.TryGetComponent(out Image image))
                return;
            image.color = style.Color;
            // A null sprite in the style keeps the image's current sprite and changes only its
            // color.
            if (style.Sprite != null)
                image.sprite = style.Sprite;
        }

        public void ClearRelatedObjects() => _relatedObjects.Clear();
    }
}
