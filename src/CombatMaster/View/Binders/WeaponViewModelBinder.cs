/*
 * A Unity component that BindTo marks as a binder for ItemViewModel, holding a WeaponViewModel
 * reference assigned in the inspector.
 */
#nullable enable
using System;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.Binders
{
    [BindTo(typeof(ItemViewModel))]
    public class WeaponViewModelBinder : ABinder
    {
        [SerializeField]
        WeaponViewModel _weaponViewModel;
        /// <summary>
        /// Declared nullable, so it holds null until something assigns it.
        /// </summary>
        Func<ItemViewModel>? _getItem;
        
        void Awake()
        {
        }

        protected override void Bind(bool _)
        {
        }
    }
}
