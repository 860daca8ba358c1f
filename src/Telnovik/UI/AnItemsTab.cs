/*
 * Tab counterpart of AnItemsPanel. Its fill, prefill and reset helpers default to the serialized
 * _itemsContainer or take an explicit container, and delegate to AnItemsPanel's statics. It keeps
 * its own deferred ClearContainer and SpawnWidget, and it can reset the scroll view that holds the
 * container.
 */
using System;
using System.Collections.Generic;
using Transform = UnityEngine.Transform;
using Object = UnityEngine.Object;
using UnityEngine;

namespace Telnovik.UI
{
    public abstract class AnItemsTab : ATab
    {
        [SerializeField] protected Transform _itemsContainer;
        [SerializeField] protected GameObject _layoutSeparator;

        /// <summary>
        ///     Remove all children of the container without destroying immediatly.
        /// </summary>
        protected void ClearContainer(Transform container)
        {
            foreach (Transform childTransform in container)
                Object.Destroy(childTransform.gameObject);
        }

        protected void PrefillItems<TC>(TC prefab, int count) where TC : MonoBehaviour =>
            PrefillItems(_itemsContainer, prefab, count);

        /// <summary>
        /// Makes count bare copies, to be filled in place by ResetItems.
        /// </summary>
        protected void PrefillItems<TC>(Transform itemsContainer, TC prefab, int count) where TC : MonoBehaviour =>
            AnItemsPanel.PrefillItems(itemsContainer, prefab, count);

        protected void ResetItems<TC, TItem>(TC prefab, IEnumerable<TItem> itemsData, Action<TC, TItem> setItemWidget)
            where TC : MonoBehaviour => ResetItems(_itemsContainer, prefab, itemsData, setItemWidget);

        /// <summary>
        /// The container must already hold at least as many children as items, with each child
        /// carrying a TC on itself or below it.
        /// </summary>
        protected void ResetItems<TC, TItem>(Transform container, TC prefab, IEnumerable<TItem> itemsData,
            Action<TC, TItem> setItemWidget) where TC : MonoBehaviour =>
            AnItemsPanel.ResetItems(container, prefab, itemsData, setItemWidget);

        protected void RefillItems<TC, TItem>(TC prefab, IEnumerable<TItem> itemsData, Action<TC, TItem> setItemWidget)
            where TC : MonoBehaviour => RefillItems(_itemsContainer, prefab, itemsData, setItemWidget);

        /// <summary>
        /// Clearing is deferred, so the new widgets are added after the old children, which remain
        /// in the container until the end of the frame.
        /// </summary>
        protected void RefillItems<TC, TItem>(Transform container, TC prefab, IEnumerable<TItem> itemsData,
            Action<TC, TItem> setItemWidget) where TC : MonoBehaviour
        {
            ClearContainer(container);

            FillItems(container, prefab, itemsData, setItemWidget);
        }

        /// <summary>
        /// Exposes the default container that the single-container overloads use.
        /// </summary>
        public Transform ItemsContainer => _itemsContainer;

        protected void FillItems<TC, TItem>(TC prefab, IEnumerable<TItem> itemsData, Action<TC, TItem> setItemWidget)
            where TC : MonoBehaviour => FillItems(_itemsContainer, prefab, itemsData, setItemWidget);

        /// <summary>
        /// No separator arguments are passed, so all items are added as one run with no separator.
        /// </summary>
        protected void FillItems<TC, TItem>(Transform container, TC prefab, IEnumerable<TItem> itemsData,
            Action<TC, TItem> setItemWidget) where TC : MonoBehaviour =>
            AnItemsPanel.FillItems(container, prefab, itemsData, setItemWidget);

        protected TWidget SpawnWidget<TWidget>(Transform container, TWidget prefab, bool activate = false)
            where TWidget : MonoBehaviour
        {
            GameObject widget;
            if (activate)
            {
                widget = Object.Instantiate(prefab.gameObject, container);
                widget.gameObject.SetActive(true);
            }
            else
            {
                // The prefab is deactivated so the clone's Awake and OnEnable do not run during
                // Instantiate. If the prefab was active, they run when the clone is activated
                // afterwards.
                bool oldActive = prefab.gameObject.activeSelf;
                prefab.gameObject.SetActive(false);
                widget = Object.Instantiate(prefab.gameObject, container);
                widget.gameObject.SetActive(oldActive);
                prefab.gameObject.SetActive(oldActive);
            }

            return widget.GetComponent<TWidget>();
        }

        /// <summary>
        /// Expects _itemsContainer's grandparent, for example content under a viewport under the
        /// scroll view, to hold a ScrollRect.
        /// </summary>
        protected void ResetScrollPosition(bool isVerticalScroll = true)
        {
            // Both axes are set together: true gives (1, 1), the top for a vertical list, and
            // false gives (0, 0), the left edge for a horizontal one.
            float corner = isVerticalScroll ? 1 : 0;

            _itemsContainer.parent.parent.GetComponent<UnityEngine.UI.ScrollRect>().normalizedPosition =
                new Vector2(corner, corner);
        }
    }
}
