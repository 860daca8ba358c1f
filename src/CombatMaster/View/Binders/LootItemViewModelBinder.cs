/*
 * A binder registered for LootItem that keeps an inspector-set LootItemViewModel, a
 * disable-on-null flag and a LootItem getter delegate; its Awake and Bind bodies are empty.
 */
using CombatMaster.GDI.Loot;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using System;
using UnityEngine;

namespace CombatMaster.View.Binders
{
    [BindTo(typeof(LootItem))]
    public class LootItemViewModelBinder : ABinder
    {
        #region SERIALIZED FIELDS
        [SerializeField]
        private LootItemViewModel _bundleViewModel;
        [SerializeField]
        private bool _disableOnNull;
        #endregion
        #region FIELDS
        private Func<LootItem> _lootItemGetter;
        #endregion
        #region METHODS

        private void Awake()
        {
        }
        #endregion

        /// <summary>
        /// The unbind flag picks unbinding over binding, but this override does nothing either way.
        /// </summary>
        protected override void Bind(bool unbind)
        {
        }
    }
}
