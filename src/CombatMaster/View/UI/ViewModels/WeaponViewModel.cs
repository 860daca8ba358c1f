/*
 * Wraps one weapon's data for a selectable button. Setup stores the weapon and fills the inherited
 * stat values through Apply. Selecting sets the shared preview target and raises WeaponSelected. A
 * preview model can be spawned under the orbit preview given to Initialize. BindEvents wires the
 * button to Select, and each further call adds another listener.
 */
using System;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.View.Lobby;
using CombatMaster.View.UI.Commands;
using Cysharp.Threading.Tasks;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CombatMaster.View.UI.ViewModels
{
    public class WeaponViewModel : WeaponStatsViewModel
    {
        [SerializeField] private Button _itemButton;
        private OrbitPreview _orbitPreview;
        private GameObject _model;

        public event Action<WeaponViewModel> WeaponSelected;

        public WeaponData Weapon { get; private set; }

        public Button ItemButton => _itemButton;

        public WeaponViewModel UIButton => this;

        /// <summary>
        /// True only while the EventSystem's selected object is this button; false when there is no
        /// button or no EventSystem.
        /// </summary>
        [Bindable]
        public bool IsSelected => _itemButton && EventSystem.current && EventSystem.current.currentSelectedGameObject == _itemButton.gameObject;

        [Bindable]
        public string Name => Weapon?.Info?.name;

        [Bindable]
        public bool IsNewWeapon => Weapon?.IsNewWeapon == true;

        [Bindable]
        public bool IsNewBlueprint => Weapon?.IsNewBlueprint == true;

        /// <summary>
        /// Checks melee first, then the Lethal flag, then Primary, and falls back to Sidearm, so a
        /// slot type with both Lethal and Primary maps to Lethal.
        /// </summary>
        public WeaponSelectTabs WeaponCategory =>
            Weapon.Info.IsMeleeWeapon ? WeaponSelectTabs.Melee
            : Weapon.Info.LoadoutSlotType.HasFlag(LoadoutSlot.Lethal) ? WeaponSelectTabs.Lethal
            : Weapon.Info.LoadoutSlotType.HasFlag(LoadoutSlot.Primary) ? WeaponSelectTabs.Main : WeaponSelectTabs.Sidearm;

        public void Setup(WeaponData weapon)
        {
            Weapon = weapon;
            Apply();
        }

        public bool IsPrepared() => Weapon?.Info != null;

        public void Initialize(OrbitPreview orbitPreview) => _orbitPreview = orbitPreview;

        /// <summary>
        /// Needs Weapon and its Info to be set. It overwrites its stats and then raises one change
        /// notice for all bindings.
        /// </summary>
        public void Apply()
        {
            var info = Weapon.Info;
            var shoot = info.UseTypeExtension as ShootUseTypeInfoExt;
            var reload = info.ReloadTypeExtension as FullReloadInfoExt;
            BulletDamage = info.Damage?.Evaluate(0) ?? 0;
            BulletCountValue = shoot?.BulletsPerShoot ?? 1;
            BulletDamageCalculation = BulletDamage * BulletCountValue;
            RateOfFire = info.Rpm;
            MaxDistance = info.Damage?.keys.LastOrDefault().time ?? 0;
            ReloadTimeValue = info.ReloadTypeExtension?.ReloadMultiplier ?? 0;
            TimeOfReloadWhenFullMagazine = reload?.Duration ?? 0;
            TimeOfReloadWhenEmptyMagazine = reload?.EmptyDuration ?? 0;
            CrosshairSize = info.CrosshairSize;
            OnPropertyChanged();
        }

        [Callable]
        public void Select()
        {
            SelectAndPreviewTarget();
            WeaponSelected?.Invoke(this);
        }

        public void SelectAndPreviewTarget() => PreviewWeaponOpener.Target = Weapon.Id;

        public void UpdateInventoryInfo() => OnPropertyChanged();

        public async UniTask PreviewEquipmentAsync(bool equipped)
        {
            // The old model is removed both before and after awaiting the prefab, since another
            // call may place a model during the wait; the model from the call that finishes last
            // remains.
            if (_model) Destroy(_model);
            var prefab = await Weapon.Info.PrefabAsync;
            if (_model) Destroy(_model);
            // Parents the model to the orbit preview when Initialize provided one, else to this
            // object; a missing prefab leaves no model.
            _model = prefab ? Instantiate(prefab, _orbitPreview ? _orbitPreview.transform : transform) : null;
        }

        public void SetVisible(bool visible)
        {
            if (_model) _model.SetActive(visible);
        }

        public void BindEvents() => _itemButton?.onClick.AddListener(Select);
    }
}
