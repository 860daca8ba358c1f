/*
 * Tests the widget pieces by building GameObjects inactive, setting their private serialized
 * fields through Engine.Wire, then activating them and running frames so Unity's startup and
 * layout have run before anything is asserted. A test-only CardsTab makes the protected fill
 * helpers of AnItemsGridTab public, and Labels reads the container's children back in order. The
 * static AnItemsPanel refill is then checked with a separator. The second test covers
 * CustomGridLayoutGroup placement in two corner and axis settings, the image-driven preferred
 * height, the alpha hit threshold and the raycast-blocking empty graphic.
 */
using System.Linq;
using Telnovik.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CombatMaster.Tests
{
    // The widgets UIManager's windows are made of: item tabs and panels, and the layout helpers.
    public class UIManagerPanelTests : EngineTest
    {
        /// <summary>
        /// Carries the string each item was filled with, so Labels can tell filled items apart from
        /// separators and unfilled ones.
        /// </summary>
        private class Card : MonoBehaviour
        {
            public string Label;
        }

        private class CardsTab : AnItemsGridTab
        {
            [SerializeField] private Card _prefab;

            /// <summary>
            /// TurnOn data is cast straight to string[], so any other argument type throws
            /// InvalidCastException.
            /// </summary>
            protected override void TurnOnCore(object data) => RefillItems(_prefab, (string[])data, (card, label) => card.Label = label);
            protected override void TurnOffCore() => ClearContainer(_itemsContainer);
            public void Reset(params string[] labels) => ResetItems(_prefab, labels, (card, label) => card.Label = label);
            public void Prefill(int count) => PrefillItems(_prefab, count);
            public Card Spawn() => SpawnWidget(_itemsContainer, _prefab);
            /// <summary>
            /// Place goes through PlaceCard with the wired steps: index 2 times _xStep 120 gives x
            /// 240, and tier 1 times _yStep 80 downward gives y -80.
            /// </summary>
            public void Place(Card card, int tier, int index) => PlaceCard(card.transform, tier, index);
        }

        /// <summary>
        /// A child without a Card reports its GameObject name instead, which is how separator
        /// clones show up in the result.
        /// </summary>
        private static string[] Labels(Transform container) =>
            container.Cast<Transform>().Select(t => t.GetComponent<Card>() is { } card ? card.Label : t.gameObject.name).ToArray();

        [Fact]
        public void TabsFillRefillResetAndClearTheirContainer()
        {
            var prefab = new GameObject("Card").AddComponent<Card>();
            var container = new GameObject("Cards").transform;
            // _xStep and _yStep only matter to Place; the fill tests depend on _itemsContainer and
            // _prefab.
            var tab = Engine.Wire(new GameObject("Tab").AddComponent<CardsTab>(), ("_itemsContainer", container), ("_prefab", prefab), ("_xStep", 120), ("_yStep", 80));

            tab.TurnOn(new[] { "a", "b" });
            // A second TurnOn replaces the first fill rather than appending to it: after a frame
            // only "c" is left.
            tab.TurnOn(new[] { "c" });
            Engine.Frame();
            Assert.Equal(new[] { "c" }, Labels(container));
            tab.Reset("d");
            tab.Prefill(1);
            // Reset fills with "d", and Prefill(1) then adds one card whose Label was never set,
            // so it reads as null.
            Assert.Equal(new[] { "d", null }, Labels(container));
            var spawned = tab.Spawn();
            Assert.True(spawned.gameObject.activeSelf);
            tab.Place(spawned, 1, 2);
            Assert.Equal(new Vector3(240, -80, 0), spawned.transform.localPosition);
            tab.TurnOff();
            Engine.Frame();
            Assert.Equal(0, container.childCount);

            var separator = new GameObject("|");
            // With a group size of 2, the five labels fall into groups 1-2, 3-4 and 5, and a
            // separator clone follows each group, including the last short one.
            AnItemsPanel.RefillItems(container, prefab, new[] { "1", "2", "3", "4", "5" }, (card, label) => card.Label = label, separator, 2);
            Assert.Equal(new[] { "1", "2", "|(Clone)", "3", "4", "|(Clone)", "5", "|(Clone)" }, Labels(container));
        }

        [Fact]
        public void LayoutHelpersPlaceSizeAndFilter()
        {
            var grid = new GameObject("Grid", typeof(RectTransform));
            // Kept inactive until the layout fields and cells are in place, so the first layout
            // pass sees the final setup.
            grid.SetActive(false);
            ((RectTransform)grid.transform).sizeDelta = new Vector2(340, 200);
            Engine.Wire(grid.AddComponent<CustomGridLayoutGroup>(), ("m_CellSize", new Vector2(100, 50)), ("m_Spacing", new Vector2(10, 10)),
                ("m_Constraint", CustomGridLayoutGroup.Constraint.FixedColumnCount), ("m_ConstraintCount", 3), ("StretchX", true), ("BorderSpacing", true));
            var cells = Enumerable.Range(0, 4).Select(i =>
            {
                var cell = new GameObject($"Cell{i}", typeof(RectTransform), typeof(LayoutElement));
                cell.transform.SetParent(grid.transform);
                return (RectTransform)cell.transform;
            }).ToArray();
            grid.SetActive(true);
            Engine.Run(3);
            // border spacing pads by one spacing, the last column stretches over the width left: 340 - 320
            Assert.Equal(new[] { (60f, -35f, 100f), (170f, -35f, 100f), (290f, -35f, 120f), (60f, -95f, 100f) },
                cells.Select(c => (c.anchoredPosition.x, c.anchoredPosition.y, c.sizeDelta.x)));
            // Border spacing offsets the cells without writing into padding, which stays 0.
            Assert.Equal(0, grid.GetComponent<CustomGridLayoutGroup>().padding.left);
            // from the lower right, column by column; a cell with no layout element of its own gets one
            grid.GetComponent<CustomGridLayoutGroup>().startCorner = CustomGridLayoutGroup.Corner.LowerRight;
            grid.GetComponent<CustomGridLayoutGroup>().startAxis = CustomGridLayoutGroup.Axis.Vertical;
            var plain = new GameObject("Plain", typeof(RectTransform)).transform;
            plain.SetParent(grid.transform);
            Engine.Frame();
            // With the vertical axis from the lower right, cells[0] sits in the right column on
            // the bottom row, cells[1] is above it, and the newly added fifth child lands in the
            // left column on the bottom row.
            Assert.Equal(new[] { (280f, -95f), (280f, -35f), (60f, -95f) },
                new[] { cells[0], cells[1], (RectTransform)plain }.Select(c => (c.anchoredPosition.x, c.anchoredPosition.y)));

            var picture = new GameObject("Picture", typeof(RectTransform));
            picture.SetActive(false);
            ((RectTransform)picture.transform).sizeDelta = new Vector2(300, 10);
            // A 200 by 100 sprite in a 300-wide rect gives the expected preferred height: 300 *
            // 100 / 200 = 150.
            picture.AddComponent<Image>().sprite = Sprite.Create(new Texture2D(200, 100), new Rect(0, 0, 200, 100), Vector2.zero);
            var element = picture.AddComponent<LayoutElement>();
            picture.AddComponent<LayoutElementImagePreferedSize>();
            picture.AddComponent<AlphaHitTestMinimumThreshold>();
            picture.SetActive(true);
            Engine.Frame();
            Assert.Equal(150f, element.preferredHeight);
            Assert.Equal(0.99f, picture.GetComponent<Image>().alphaHitTestMinimumThreshold);

            var blocker = new GameObject("Blocker").AddComponent<EmptyGraphic>();
            // The empty graphic reports this raycast location as invalid.
            Assert.False(blocker.IsRaycastLocationValid(Vector2.zero, null));
        }
    }
}
