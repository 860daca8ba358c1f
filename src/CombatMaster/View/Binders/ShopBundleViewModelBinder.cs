/*
 * Links an EntityType value, read through a getter found from this transform, to a shop bundle
 * view model, toggling and setting it up each time the setter runs.
 */
using CombatMaster.GDI;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using System;
using UnityEngine;

namespace CombatMaster.View.Binders
{
    [BindTo(typeof(EntityType))]
    public sealed class ShopBundleViewModelBinder : ABinder
    {
        [SerializeField]
        private ShopBundleViewModel _bundleViewModel;
        [SerializeField]
        private bool _disableOnNull;
        private Func<EntityType> _valueGetter;

        private void Awake() { }

        protected override void Bind(bool unbind)
        {
            _valueGetter = My.Getter<EntityType>(transform);
            SetupGetters(_valueGetter);
            SetupSetter<EntityType>(type =>
            {
                // Hidden only when _disableOnNull is set and the type is EntityType.Null; with the
                // flag off, Null leaves the object active but skips Setup.
                _bundleViewModel.gameObject.SetActive(!_disableOnNull || type != EntityType.Null);
                if (type != EntityType.Null) _bundleViewModel.Setup(type);
            });
        }
    }
}
