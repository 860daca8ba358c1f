/*
 * Builds child widgets in a container from a prefab and a sequence of data. FillItems instantiates
 * one prefab per item and hands each widget and its item to a callback, optionally splitting items
 * into groups with a separator after each group. RefillItems clears the container first.
 * ResetItems reuses widgets already present, for example ones made by PrefillItems. The instance
 * overloads target the serialized _itemsContainer, and the static ones take any container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telnovik.Binding;
using UnityEngine;
using Object = UnityEngine.Object;
using Transform = UnityEngine.Transform;

namespace Telnovik.UI
{
    public abstract class AnItemsPanel : APropertyBindableBehaviour
    {
        [SerializeField] protected Transform _itemsContainer;

        protected void RefillItems<TC, Item>(TC prefab, IEnumerable<Item> itemsData, Action<TC, Item> setItemWidget,
            GameObject separator = null, int separatorMultiple = -1) where TC : MonoBehaviour =>
            RefillItems(_itemsContainer, prefab, itemsData, setItemWidget, separator, separatorMultiple);

        protected void FillItems<TC, Item>(TC prefab, IEnumerable<Item> itemsData, Action<TC, Item> setItemWidget,
            GameObject separator = null, int separatorMultiple = -1) where TC : MonoBehaviour =>
            FillItems(_itemsContainer, prefab, itemsData, setItemWidget, separator, separatorMultiple);

        public static void RefillItems<TC, Item>(Transform itemsContainer, TC prefab, IEnumerable<Item> itemsData,
            Action<TC, Item> setItemWidget, GameObject separator = null, int separatorMultiple = -1)
            where TC : MonoBehaviour
        {
            ClearContainer(itemsContainer);

            FillItems(itemsContainer, prefab, itemsData, setItemWidget, separator, separatorMultiple);
        }

        /// <summary>
        /// Destroy is deferred until the end of the frame, so the children are still in the
        /// container right after this call, and widgets added in the same frame sit after them
        /// until then.
        /// </summary>
        public static void ClearContainer(Transform container)
        {
            foreach (Transform childTransform in container)
                Destroy(childTransform.gameObject);
        }

        public static void FillItems<TC, Item>(Transform itemsContainer, TC prefab, IEnumerable<Item> itemsData,
            Action<TC, Item> setItemWidget, GameObject separator = null, int separatorMultiple = -1)
            where TC : MonoBehaviour
        {
            IEnumerable<Item>[] views;
            // A negative separatorMultiple keeps all items as one group. Zero puts each item in
            // its own group. Otherwise items are split by index: 5 items with separatorMultiple 2
            // give {0,1}, {2,3} and {4}.
            if (separatorMultiple >= 0)
            {
                var chapters = itemsData.Select((item, i) => new
                    { item, group = separatorMultiple != 0 ? i / separatorMultiple : i });

                var groups = chapters.GroupBy(arg => arg.group);

                views = groups
                    .Select(arg => arg.Select(a => a.item))
                    .ToArray();
            }
            else
                views = new[] { itemsData };

            foreach (var view in views)
            {
                foreach (var item in view)
                {
                    TC widget = Instantiate(prefab, itemsContainer);

                    // Here the callback may be null and the widget is left as instantiated,
                    // whereas FillItem and ResetItems call it without a check.
                    setItemWidget?.Invoke(widget, item);
                }

                // Added after every group, the last one included, so a single group with a
                // separator still ends with one.
                if (separator != null) Instantiate(separator, itemsContainer);
            }
        }

        public static TC FillItem<TC, Item>(Transform itemsContainer, TC prefab, Item itemData,
            Action<TC, Item> setItemWidget) where TC : MonoBehaviour
        {
            TC widget = Instantiate(prefab, itemsContainer);

            setItemWidget(widget, itemData);

            return widget;
        }

        /// <summary>
        /// Creates count bare prefab copies, which ResetItems can later fill in place.
        /// </summary>
        public static void PrefillItems<TC>(Transform itemsContainer, TC prefab, int count) where TC : MonoBehaviour
        {
            for (int i = 0; i < count; i++)
                Instantiate(prefab, itemsContainer);
        }

        public static void ResetItems<TC, Item>(Transform itemsContainer, TC prefab, IEnumerable<Item> itemsData,
            Action<TC, Item> setItemWidget) where TC : MonoBehaviour
        {
            int i = 0;
            // Item i is written into child i, so the container needs at least as many children as
            // there are items; any extra children are left unchanged.
            foreach (Item item in itemsData)
            {
                // GetComponentInChildren lets the widget sit on the child itself or on an object
                // below it.
                setItemWidget(itemsContainer.GetChild(i).GetComponentInChildren<TC>(), item);
                i++;
            }
        }

        public static TWidget SpawnWidget<TWidget>(Transform container, TWidget prefab, bool activate = false)
            where TWidget : MonoBehaviour
        {
            GameObject widget;
            if (activate)
            {
                // With activate set, the clone always ends up active, even if the prefab is
                // inactive.
                widget = Instantiate(prefab.gameObject, container);
                widget.gameObject.SetActive(true);
            }
            else
            {
                // The prefab is deactivated for the copy, so the clone's Awake and OnEnable do not
                // run inside Instantiate. The clone then takes the prefab's former active state,
                // so those methods run at that SetActive call only if the prefab was active.
                // Finally the prefab is restored.
                bool oldActive = prefab.gameObject.activeSelf;
                prefab.gameObject.SetActive(false);
                widget = Instantiate(prefab.gameObject, container);
                widget.gameObject.SetActive(oldActive);
                prefab.gameObject.SetActive(oldActive);
            }

            return widget.GetComponent<TWidget>();
        }

        private static void AddEmptySpriteToViewport(Transform itemsContainer)
        {
        }
    }
}
