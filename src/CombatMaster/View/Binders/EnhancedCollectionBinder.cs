/*
 * Feeds a bound Collection into an EnhancedScroller by acting as its delegate. Bind registers
 * Reload as the setter, so a new value stores the collection, sets TotalCount from its length and
 * calls ReloadData. The scroller then asks GetNumberOfCells, GetCellViewSize and GetCellView for
 * the indices it needs. Sizes come from _prefabCellSize, and each cell view gets the item at its
 * data index as its data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telnovik.Binding;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Telnovik.UI;

namespace CombatMaster.View.Binders
{
    [BindTo(typeof(Collection))]
    public class EnhancedCollectionBinder : ABinder, IEnhancedScrollerDelegate
    {
        [SerializeField]
        private EnhancedScroller _scroller;
        [SerializeField]
        private EnhancedScrollerCellView _prefab;
        [SerializeField]
        private float _prefabCellSize;
        [SerializeField]
        private float _reloadScrollPositionFactor;
        [SerializeField]
        private bool _useCache;
        [SerializeField]
        private int _numberOfCellsPerRow;
        private Func<Collection> _collectionGetter;
        /// <summary>
        /// Keyed by the item objects themselves, so equal items share one entry, and each entry
        /// holds _prefabCellSize.
        /// </summary>
        private readonly Dictionary<object, float> _heightCache = new Dictionary<object, float>();
        private Collection _collection;
        private GameObject _viewCache;

        public int TotalCount { get; set; }

        public EnhancedScrollerCellView cellViewPrefab => _prefab;

        #region ABinder implementation
        protected override void Bind(bool unbind)
        {
            _collectionGetter = My.Getter<Collection>(transform);
            SetupGetters(_collectionGetter);
            SetupSetter<Collection>(Reload);
        }

        // A new or changed collection: the scroller builds its cells again. Another with the same items leaves them as they are.
        private void Reload(Collection collection)
        {
            // The skip needs both collections non-null, so setting null or the first collection
            // always reloads. Items are compared in order with their default equality, so the same
            // items in a new order still reload.
            if (_collection != null && collection != null && _collection != collection && _collection.Items.SequenceEqual(collection.Items))
                return;
            _collection = collection;
            // A null collection gives zero cells.
            TotalCount = collection?.Length ?? 0;
            if (!_useCache)
                _heightCache.Clear();
            // Assigned before ReloadData so the reload queries this binder.
            _scroller.Delegate = this;
            _scroller.ReloadData(_reloadScrollPositionFactor);
        }
        #endregion

        #region IEnhancedScrollerDelegate implementation
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return TotalCount;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Either branch yields _prefabCellSize. With caching off it is stored and returned on
            // every call; with caching on, only an item's first lookup stores it.
            if (!_useCache || (!_heightCache.ContainsKey(this._collection[dataIndex]))) {
                float height = _prefabCellSize;
                _heightCache[this._collection[dataIndex]] = height;

                return height;
            }

            return _heightCache[this._collection[dataIndex]];
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Indices outside the collection yield no cell view.
            if (dataIndex < 0 || dataIndex >= this._collection.Length) {
                return null;
            }

            // A pooled view that is not an ItemRenderer casts to null, so null is returned without
            // setup.
            var cellView = scroller.GetCellView(_prefab) as ItemRenderer;

            if (cellView != null) {
                cellView.name = this._collection[dataIndex] + " " + dataIndex + "," + cellIndex;
                this.SetupCellView(cellView, dataIndex, cellIndex);
            }

            return cellView;
        }
        #endregion

        #region Cell view setup method

        private void SetupCellView(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
        {
            // Assigning only on a changed reference leaves a recycled view that already holds this
            // item untouched.
            if (!ReferenceEquals(cellView.data, this._collection[dataIndex])) {
                cellView.data = this._collection[dataIndex];
            }
        }
        #endregion

        private void Update()
        {

        }

        private void Awake()
        {
        }
    }
}
