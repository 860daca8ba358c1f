/*
 * Shows a sprite sheet taken from a bound Sprite[] property on a UI image, re-reading the property
 * every frame. Bind resolves the getter once, and LateUpdate polls it, hands the sprites to the
 * animation and optionally hides the image when there is nothing to show.
 */
using Telnovik.Binding;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.Binders {
    [BindTo(typeof(Sprite[]))]
    public class SpriteAnimationSheetBinder : ABinder {
        [SerializeField]
        private Image _image;
        [SerializeField]
        private UI.SpriteAnimation _spriteAnimation;
        [SerializeField]
        private bool _disableOnNullSprite;

        private Func<Sprite[]> _getSprites;
        private void Awake () {
        }

        protected override void Bind (bool unbind) {
            if (unbind) {
                return;
            }
            if (_context == null) {
                return;
            }
            // LateUpdate stays idle until this getter has been resolved.
            _getSprites = PropertyContext.GetGetFunc<UnityEngine.Sprite[]>(_context, _input.Stripped);
        }
        protected override void LateUpdate() {
            if (_getSprites == null) {
                return;
            }
            var spritesArray = _getSprites();
            if (spritesArray == null) {
                // A null array leaves the animation's previous sprites in place and only hides the
                // image.
                if (_disableOnNullSprite) {
                    _image.enabled = false;
                }
                return;
            }
            if (spritesArray.Length == 0) {
                _spriteAnimation.Sprites = null;
            } else {
                // OfType drops null entries, so the animation can get fewer sprites than the
                // source.
                _spriteAnimation.Sprites = System.Linq.Enumerable.OfType<Sprite>(spritesArray).ToArray();
            }
            // A single sprite stops the animation so it shows as a still image, while two or more
            // sprites let it play.
            _spriteAnimation.enabled = spritesArray.Length > 1;
            if (_disableOnNullSprite) {
                _image.enabled = spritesArray != null && spritesArray.Length > 0;
            }
        }
    }
}
