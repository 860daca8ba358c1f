/*
 * A Unity component that BindTo marks as a binder for ItemViewModel, holding a WeaponIconImage
 * reference assigned in the inspector.
 */
#nullable enable
using System;
using CombatMaster.View.UI;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.Binders
{
    [BindTo(typeof(ItemViewModel))]
    public class WeaponIconImageBinder : ABinder
    {
        [SerializeField]
        WeaponIconImage _weaponIconImage;
        Func<ItemViewModel>? _getItem;
        
        void Awake()
        {
        }

        /// <summary>
        /// The discard name shows the bool argument is not read.
        /// </summary>
        protected override void Bind(bool _)
        {
        }
    }
}
