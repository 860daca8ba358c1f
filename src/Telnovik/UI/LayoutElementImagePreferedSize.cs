/*
 * Runs in edit mode too. Each frame it sets the LayoutElement's preferred height from the rect's
 * width (ByWidth), or its preferred width from the rect's height (ByHeight), keeping the sprite's
 * aspect ratio. Awake fills any unassigned references from the same object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Telnovik.UI
{
    [ExecuteInEditMode]
    public class LayoutElementImagePreferedSize : MonoBehaviour
    {
        [SerializeField] private EType _typeRatio;
        [SerializeField] private LayoutElement _layoutElement;
        [SerializeField] private Image _image;
        [SerializeField] private RectTransform _rectTransform;

        private void Awake()
        {
            if (!_layoutElement)
                _layoutElement = GetComponent<LayoutElement>();

            if (!_image)
                _image = GetComponent<Image>();

            if (!_rectTransform)
                _rectTransform = GetComponent<RectTransform>();
        }

        private void Update()
        {
            // Without a sprite, nothing is changed, and the last preferred size stays.
            if (_image.sprite)
            {
                if (_typeRatio == EType.ByWidth)
                {
                    // A 200×100 sprite gives a ratio of 0.5, so a rect 300 wide gets a preferred
                    // height of 150.
                    float ratio = _image.sprite.rect.height / _image.sprite.rect.width;

                    _layoutElement.preferredHeight = _rectTransform.rect.width * ratio;
                }
                else if (_typeRatio == EType.ByHeight)
                {
                    // A 200×100 sprite gives a ratio of 2, so a rect 80 high gets a preferred
                    // width of 160.
                    float ratio = _image.sprite.rect.width / _image.sprite.rect.height;

                    _layoutElement.preferredWidth = _rectTransform.rect.height * ratio;
                }
            }
        }

        private enum EType
        {
            ByWidth,
            ByHeight
        }
    }
}
