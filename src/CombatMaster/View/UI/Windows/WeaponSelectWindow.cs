/*
 * Lists the player's owned weapons as cloned item views, placing lethal-category items in one
 * scroll list and all others in a second, while the bound Weapons collection filters them by the
 * current tab. Show reads the target loadout index and slot from history data, builds one
 * WeaponData and one view per owned weapon, and wires each view's WeaponSelected event to
 * OnSelect. OnSelect equips the chosen weapon into that loadout slot and copies its stats into the
 * shared stats view model. Hide destroys the views and resets the tab, and Update puts focus back
 * on the active list when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telnovik.Binding;
using Telnovik.UI;
using CombatMaster.GDI;
using CombatMaster.View.UI.Commands;
using CombatMaster.View.UI.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CombatMaster.View.UI.Windows
{
    public class WeaponSelectWindow : UIWindow
    {
        /// <summary>
        /// Serializable so it can be configured in the inspector; it adds nothing to the generic
        /// opener base beyond fixing the window type.
        /// </summary>
        [Serializable]
        public class Opener : UIManager.OpenerBase<WeaponSelectWindow>
        {
        }
        
        /// <summary>
        /// Assigned at run time by OnSelect and by SetWeapon for the first item, so any value set
        /// in the inspector is overwritten on each Show.
        /// </summary>
        [SerializeField]
        private WeaponViewModel _selectedWeaponViewModel;
        /// <summary>
        /// Shared stats panel model; OnSelect and SetWeapon copy a selected item's values into it
        /// field by field.
        /// </summary>
        [SerializeField]
        private WeaponStatsViewModel _weaponStatsViewModel;
        /// <summary>
        /// Cloned once per owned weapon in Show; the clones are destroyed in Hide.
        /// </summary>
        [SerializeField]
        private WeaponViewModel _weaponPrefab;
        
        [SerializeField]
        private ScrollRect _weaponsScrollRect;

        /// <summary>
        /// Parent for items whose category is Lethal; every other item goes under
        /// _weaponsScrollRect.
        /// </summary>
        [SerializeField] private ScrollRect _lethalWeaponsScrollRect;

        /// <summary>
        /// Null between Hide and the next Show; while shown, entry i is the view for _weapons[i].
        /// </summary>
        private List<WeaponViewModel> _weaponViewModels;

        /// <summary>
        /// Loadout index from the history tuple, passed with LoadoutSlot to TryEquipLoadoutItem; it
        /// keeps its previous value if the history data is not that tuple.
        /// </summary>
        private byte _slotIndex;

        private LoadoutSlot _loadoutSlot;

        private WeaponData _selectedWeapon;

        private WeaponInfo _desiredWeaponInfo;

        /// <summary>
        /// Rebuilt on each Show from the arsenal's owned weapons, in the order they are returned.
        /// </summary>
        private List<WeaponData> _weapons;
        
        /// <summary>
        /// A new Collection is built on every read, so raising OnPropertyChanged after CurrentTab
        /// changes makes bindings see only the items whose category matches the new tab.
        /// </summary>
        [Bindable]
        private Collection Weapons => new Collection(_weaponViewModels?.Where(x => x.WeaponCategory == CurrentTab));
        
        /// <summary>
        /// Target slot for equipping; Show sets it from history data, and SelectTab resets it to
        /// default when switching to the Lethal tab.
        /// </summary>
        [Bindable]
        private LoadoutSlot LoadoutSlot
        {
            get => _loadoutSlot;
            set => _loadoutSlot = value;
        }

        /// <summary>
        /// The four tabs the window offers, combined as flags; IsHaveNewWeaponsOrBlueprints rejects
        /// any category outside this set.
        /// </summary>
        [Bindable]
        private WeaponSelectTabs TabCategories =>
            WeaponSelectTabs.Main | WeaponSelectTabs.Sidearm | WeaponSelectTabs.Melee | WeaponSelectTabs.Lethal;

        /// <summary>
        /// Starts at Main and is forced back to Main in Hide, so each fresh Show opens on Main.
        /// </summary>
        [Bindable]
        private WeaponSelectTabs CurrentTab { get; set; } = WeaponSelectTabs.Main;

        /// <summary>
        /// Runs every frame: if the event system already has a selected object, or any item's
        /// button reports itself selected, it does nothing; otherwise it selects the scroll list
        /// for the current tab so focus is not lost.
        /// </summary>
        private void Update()
        {
            if ((EventSystem.current.currentSelectedGameObject != null ||
                 _weaponViewModels.FirstOrDefault(x => x.UIButton.IsSelected) != null)) return;
            if (CurrentTab == WeaponSelectTabs.Lethal)
            {
                _lethalWeaponsScrollRect.Select();
            }
            else _weaponsScrollRect.Select();
        }

        /// <summary>
        /// The base Show runs first, and the history tuple is read after it; a HistoryData of any
        /// other type leaves the last index and slot in place.
        /// </summary>
        protected override void Show(bool fromHistory)
        {
            base.Show(fromHistory);
            if (HistoryData is ValueTuple<byte, LoadoutSlot> slot)
                (_slotIndex, LoadoutSlot) = slot;
            var arsenal = Player.Profile.Arsenal;
            var slots = new[] { LoadoutSlot.Primary, LoadoutSlot.Secondary, LoadoutSlot.Lethal, LoadoutSlot.Special };
            // A weapon is marked new when it is equipped in none of the four slots of loadouts 0,
            // 1 and 2; for example, a weapon equipped only in loadout 2's Lethal slot makes Any
            // return true, so IsNewWeapon is false.
            _weapons = arsenal.GetOwnedWeapons().Select(id => new WeaponData { Id = id,
                IsNewWeapon = !Enumerable.Range(0, 3).Any(i => slots.Any(loadoutSlot => arsenal.IsItemEquipped((byte)i, loadoutSlot, id))) }).ToList();
            // One prefab clone per weapon in the same order, so index i pairs each clone with
            // _weapons[i] in the loop below.
            _weaponViewModels = _weapons.Select(weapon => Instantiate(_weaponPrefab)).ToList();
            for (var i = 0; i < _weapons.Count; i++)
            {
                _weaponViewModels[i].Setup(_weapons[i]);
                // Setup runs first, and the category read after it decides which of the two lists
                // becomes the parent.
                _weaponViewModels[i].transform.SetParent((_weaponViewModels[i].WeaponCategory == WeaponSelectTabs.Lethal ? _lethalWeaponsScrollRect : _weaponsScrollRect).transform);
            }
            // Runs only after _weaponViewModels is assigned, because SetWeapon compares each item
            // with the list's first entry; with no owned weapons nothing runs and the stats model
            // keeps its old values.
            _weaponViewModels.ForEach(SetWeapon);
            // Tells bindings to re-read the window's properties, including the newly built Weapons
            // collection.
            OnPropertyChanged();

            if (CurrentTab == WeaponSelectTabs.Lethal)
            {
                _lethalWeaponsScrollRect.Select();
            }
            else _weaponsScrollRect.Select();
        }

        /// <summary>
        /// Views are destroyed and the list cleared before the base Hide; the next Show builds
        /// everything again from the arsenal.
        /// </summary>
        protected override void Hide(bool toHistory)
        {
            _weaponViewModels?.ForEach(x => Destroy(x.gameObject));
            _weaponViewModels = null;
            if(CurrentTab != WeaponSelectTabs.Main)
                CurrentTab = WeaponSelectTabs.Main;
            base.Hide(toHistory);
        }

        /// <summary>
        /// The active list is selected both before and after opening the preview window, so focus
        /// ends on the current tab's list.
        /// </summary>
        [Callable]
        private void OpenPreviewWeaponWindow()
        {
            if (CurrentTab == WeaponSelectTabs.Lethal)
            {
                _lethalWeaponsScrollRect.Select();
            }
            else _weaponsScrollRect.Select();
            PreviewWeaponOpener.Default.Open();
            
            if (CurrentTab == WeaponSelectTabs.Lethal)
            {
                _lethalWeaponsScrollRect.Select();
            }
            else _weaponsScrollRect.Select();
        }
                
        [Bindable]
        private bool IsTabActive(WeaponSelectTabs tab)
        {
            return CurrentTab == tab;
        }

        /// <summary>
        /// True only when the category is one of the four tab flags and some item with exactly that
        /// category is marked as a new weapon or a new blueprint; it dereferences
        /// _weaponViewModels, which Show has filled while the window is shown.
        /// </summary>
        [Bindable]
        private bool IsHaveNewWeaponsOrBlueprints(WeaponSelectTabs category)
        {
            return TabCategories.HasFlag(category) && _weaponViewModels.Any(x =>
                x.WeaponCategory == category && (x.IsNewWeapon || x.IsNewBlueprint));
        }
        
        /// <summary>
        /// Does nothing for the already active tab. Otherwise it switches the tab, scrolls both
        /// lists back to the top ((0,1) is the top-left normalized position), focuses the list that
        /// shows the new tab, refreshes each item's inventory info, and notifies bindings so
        /// Weapons is filtered again.
        /// </summary>
        [Callable]
        private void SelectTab(WeaponSelectTabs tab)
        {
            if (CurrentTab == tab) return;

            // Entering the Lethal tab clears the target slot to its default value before the tab
            // changes.
            if (tab == WeaponSelectTabs.Lethal)
            {
                LoadoutSlot = default;
            }
            CurrentTab = tab;
            _lethalWeaponsScrollRect.normalizedPosition = new Vector2(0, 1);
            _weaponsScrollRect.normalizedPosition = new Vector2(0, 1);
            if (CurrentTab == WeaponSelectTabs.Lethal)
            {
                _lethalWeaponsScrollRect.Select();
            }
            else _weaponsScrollRect.Select();
            
            foreach (var weaponViewModel in _weaponViewModels)
            {
                weaponViewModel.UpdateInventoryInfo();
            }
            OnPropertyChanged();
        }

        /// <summary>
        /// Handler for every item's WeaponSelected event: it remembers the item and its weapon,
        /// asks the arsenal to equip the weapon into (_slotIndex, LoadoutSlot), then copies the
        /// item's stats into the stats model.
        /// </summary>
        private void OnSelect(WeaponViewModel weaponViewModel)
        {
            _selectedWeaponViewModel = weaponViewModel;
            _selectedWeapon = weaponViewModel.Weapon;
            Player.Profile.Arsenal.TryEquipLoadoutItem(_slotIndex, LoadoutSlot, new LoadoutItem { Item = _selectedWeapon.Id });
            
            // This run of copies matches the one in SetWeapon; a stat added to one must be added
            // to the other or the panel will show different values depending on how the item
            // became selected.
            _weaponStatsViewModel.DamageBonusPercentage50 = weaponViewModel.DamageBonusPercentage50;
            _weaponStatsViewModel.DamageBonusPercentage70 = weaponViewModel.DamageBonusPercentage70;
            _weaponStatsViewModel.DamageBonusPercentage100 = weaponViewModel.DamageBonusPercentage100;
            
            _weaponStatsViewModel.BulletDamageCalculation = weaponViewModel.BulletDamageCalculation;
            _weaponStatsViewModel.BulletDamage = weaponViewModel.BulletDamage;
            _weaponStatsViewModel.BulletCountValue = weaponViewModel.BulletCountValue;
            _weaponStatsViewModel.HitScanRadius = weaponViewModel.HitScanRadius;
            _weaponStatsViewModel.Recoil = weaponViewModel.Recoil;
            _weaponStatsViewModel.AimComfortMultiValue = weaponViewModel.AimComfortMultiValue;
            _weaponStatsViewModel.RicochetChance = weaponViewModel.RicochetChance;
            _weaponStatsViewModel.KickbackValue = weaponViewModel.KickbackValue;
            _weaponStatsViewModel.ReloadTimeValue = weaponViewModel.ReloadTimeValue;
            _weaponStatsViewModel.RateOfFire = weaponViewModel.RateOfFire;
            
            _weaponStatsViewModel.MaxDistance = weaponViewModel.MaxDistance;
            _weaponStatsViewModel.StartHeadshotDamageFalloffAt =
                weaponViewModel.StartHeadshotDamageFalloffAt;
            _weaponStatsViewModel.MinimumDamageAt = weaponViewModel.MinimumDamageAt;
            
            _weaponStatsViewModel.MaxDistanceAdvanced = weaponViewModel.MaxDistanceAdvanced;
            _weaponStatsViewModel.StartHeadshotDamageFalloffAtAdvanced =
                weaponViewModel.StartHeadshotDamageFalloffAtAdvanced;
            _weaponStatsViewModel.MinimumDamageAtAdvanced = weaponViewModel.MinimumDamageAtAdvanced;
            
            _weaponStatsViewModel.AimSensMultiplierWhileAiming = weaponViewModel.AimSensMultiplierWhileAiming;
            _weaponStatsViewModel.CameraDistance = weaponViewModel.CameraDistance;
            _weaponStatsViewModel.CameraFOV = weaponViewModel.CameraFOV;
            
            _weaponStatsViewModel.TimeToTakeOut = weaponViewModel.TimeToTakeOut;
            _weaponStatsViewModel.TimeOfReloadWhenEmptyMagazine = weaponViewModel.TimeOfReloadWhenEmptyMagazine;
            _weaponStatsViewModel.TimeOfReloadWhenFullMagazine = weaponViewModel.TimeOfReloadWhenFullMagazine;
            _weaponStatsViewModel.HitScanMaxPoints = weaponViewModel.HitScanMaxPoints;
            _weaponStatsViewModel.BulletGravity = weaponViewModel.BulletGravity;
            
            _weaponStatsViewModel.HasSubMachineGunSight = weaponViewModel.HasSubMachineGunSight;
            _weaponStatsViewModel.HasAssaultRifleSight = weaponViewModel.HasAssaultRifleSight;
            _weaponStatsViewModel.HasMarksmanRifleSight = weaponViewModel.HasMarksmanRifleSight;
            _weaponStatsViewModel.HasSniperRifleSight = weaponViewModel.HasSniperRifleSight;
            _weaponStatsViewModel.HasPistolSight = weaponViewModel.HasPistolSight;
            
            _weaponStatsViewModel.CrosshairScaleInMOA = weaponViewModel.CrosshairScaleInMOA;
            _weaponStatsViewModel.CrosshairSize = weaponViewModel.CrosshairSize;
            _weaponStatsViewModel.CrosshairSpeed = weaponViewModel.CrosshairSpeed;
            _weaponStatsViewModel.CrosshairStaticScaleValue = weaponViewModel.CrosshairStaticScaleValue;
            
            _weaponStatsViewModel.MinCrosshairWideness = weaponViewModel.MinCrosshairWideness;
            _weaponStatsViewModel.MaxCrosshairWideness = weaponViewModel.MaxCrosshairWideness;
            _weaponStatsViewModel.CenterDotSize = weaponViewModel.CenterDotSize;
            _weaponStatsViewModel.CenterDotOffset = weaponViewModel.CenterDotOffset;
            
            _weaponStatsViewModel.UpperIndicatorSize = weaponViewModel.UpperIndicatorSize;
            _weaponStatsViewModel.UpperIndicatorOffset = weaponViewModel.UpperIndicatorOffset;
            
            _weaponStatsViewModel.LowerIndicatorSize = weaponViewModel.LowerIndicatorSize;
            _weaponStatsViewModel.LowerIndicatorOffset = weaponViewModel.LowerIndicatorOffset;
            
            _weaponStatsViewModel.LeftIndicatorSize = weaponViewModel.LeftIndicatorSize;
            _weaponStatsViewModel.LeftIndicatorOffset = weaponViewModel.LeftIndicatorOffset;
            
            _weaponStatsViewModel.RightIndicatorSize = weaponViewModel.RightIndicatorSize;
            _weaponStatsViewModel.RightIndicatorOffset = weaponViewModel.RightIndicatorOffset;
            _weaponStatsViewModel.RightIndicatorExpand = weaponViewModel.RightIndicatorExpand;
            // A single notification after all the assignments lets the stats panel refresh once
            // with the full set of values.
            _weaponStatsViewModel.OnPropertyChanged();
        }

        /// <summary>
        /// Called once per item from Show. Every item gets the OnSelect subscription, but only the
        /// first item in _weapons order is selected and has its stats copied, whatever tab it
        /// belongs to. Unlike OnSelect, this path does not equip anything, so opening the window
        /// leaves the loadout unchanged.
        /// </summary>
        private void SetWeapon(WeaponViewModel weaponViewModel)
        {
            weaponViewModel.WeaponSelected += OnSelect;

            if (_weaponViewModels.First() == weaponViewModel)
            {
                // The item's button is selected first, and then focus is moved to the active
                // list's scroll rect, as Update and SelectTab also do.
                weaponViewModel.ItemButton.Select();
                if (CurrentTab == WeaponSelectTabs.Lethal)
                {
                    _lethalWeaponsScrollRect.Select();
                }
                else _weaponsScrollRect.Select();
                
                // Recorded as the selection without setting _selectedWeapon, which only OnSelect
                // assigns.
                _selectedWeaponViewModel = weaponViewModel;

                _weaponStatsViewModel.DamageBonusPercentage50 = weaponViewModel.DamageBonusPercentage50;
                _weaponStatsViewModel.DamageBonusPercentage70 = weaponViewModel.DamageBonusPercentage70;
                _weaponStatsViewModel.DamageBonusPercentage100 = weaponViewModel.DamageBonusPercentage100;
                
                _weaponStatsViewModel.BulletDamageCalculation = weaponViewModel.BulletDamageCalculation;
                _weaponStatsViewModel.BulletDamage = weaponViewModel.BulletDamage;
                _weaponStatsViewModel.BulletCountValue = weaponViewModel.BulletCountValue;
                _weaponStatsViewModel.HitScanRadius = weaponViewModel.HitScanRadius;
                _weaponStatsViewModel.Recoil = weaponViewModel.Recoil;
                _weaponStatsViewModel.AimComfortMultiValue = weaponViewModel.AimComfortMultiValue;
                _weaponStatsViewModel.RicochetChance = weaponViewModel.RicochetChance;
                _weaponStatsViewModel.KickbackValue = weaponViewModel.KickbackValue;
                _weaponStatsViewModel.ReloadTimeValue = weaponViewModel.ReloadTimeValue;
                _weaponStatsViewModel.RateOfFire = weaponViewModel.RateOfFire;
                
                _weaponStatsViewModel.MaxDistance = weaponViewModel.MaxDistance;
                _weaponStatsViewModel.StartHeadshotDamageFalloffAt =
                    weaponViewModel.StartHeadshotDamageFalloffAt;
                _weaponStatsViewModel.MinimumDamageAt = weaponViewModel.MinimumDamageAt;
                
                _weaponStatsViewModel.MaxDistanceAdvanced = weaponViewModel.MaxDistanceAdvanced;
                _weaponStatsViewModel.StartHeadshotDamageFalloffAtAdvanced =
                    weaponViewModel.StartHeadshotDamageFalloffAtAdvanced;
                _weaponStatsViewModel.MinimumDamageAtAdvanced = weaponViewModel.MinimumDamageAtAdvanced;
                
                _weaponStatsViewModel.AimSensMultiplierWhileAiming = weaponViewModel.AimSensMultiplierWhileAiming;
                _weaponStatsViewModel.CameraDistance = weaponViewModel.CameraDistance;
                _weaponStatsViewModel.CameraFOV = weaponViewModel.CameraFOV;
                
                _weaponStatsViewModel.TimeToTakeOut = weaponViewModel.TimeToTakeOut;
                _weaponStatsViewModel.TimeOfReloadWhenEmptyMagazine = weaponViewModel.TimeOfReloadWhenEmptyMagazine;
                _weaponStatsViewModel.TimeOfReloadWhenFullMagazine = weaponViewModel.TimeOfReloadWhenFullMagazine;
                _weaponStatsViewModel.HitScanMaxPoints = weaponViewModel.HitScanMaxPoints;
                _weaponStatsViewModel.BulletGravity = weaponViewModel.BulletGravity;
                
                _weaponStatsViewModel.HasSubMachineGunSight = weaponViewModel.HasSubMachineGunSight;
                _weaponStatsViewModel.HasAssaultRifleSight = weaponViewModel.HasAssaultRifleSight;
                _weaponStatsViewModel.HasMarksmanRifleSight = weaponViewModel.HasMarksmanRifleSight;
                _weaponStatsViewModel.HasSniperRifleSight = weaponViewModel.HasSniperRifleSight;
                _weaponStatsViewModel.HasPistolSight = weaponViewModel.HasPistolSight;
                
                _weaponStatsViewModel.CrosshairScaleInMOA = weaponViewModel.CrosshairScaleInMOA;
                _weaponStatsViewModel.CrosshairSize = weaponViewModel.CrosshairSize;
                _weaponStatsViewModel.CrosshairSpeed = weaponViewModel.CrosshairSpeed;
                _weaponStatsViewModel.CrosshairStaticScaleValue = weaponViewModel.CrosshairStaticScaleValue;
                
                _weaponStatsViewModel.MinCrosshairWideness = weaponViewModel.MinCrosshairWideness;
                _weaponStatsViewModel.MaxCrosshairWideness = weaponViewModel.MaxCrosshairWideness;
                _weaponStatsViewModel.CenterDotSize = weaponViewModel.CenterDotSize;
                _weaponStatsViewModel.CenterDotOffset = weaponViewModel.CenterDotOffset;
                
                _weaponStatsViewModel.UpperIndicatorSize = weaponViewModel.UpperIndicatorSize;
                _weaponStatsViewModel.UpperIndicatorOffset = weaponViewModel.UpperIndicatorOffset;
                
                _weaponStatsViewModel.LowerIndicatorSize = weaponViewModel.LowerIndicatorSize;
                _weaponStatsViewModel.LowerIndicatorOffset = weaponViewModel.LowerIndicatorOffset;
                
                _weaponStatsViewModel.LeftIndicatorSize = weaponViewModel.LeftIndicatorSize;
                _weaponStatsViewModel.LeftIndicatorOffset = weaponViewModel.LeftIndicatorOffset;
                
                _weaponStatsViewModel.RightIndicatorSize = weaponViewModel.RightIndicatorSize;
                _weaponStatsViewModel.RightIndicatorOffset = weaponViewModel.RightIndicatorOffset;
                _weaponStatsViewModel.RightIndicatorExpand = weaponViewModel.RightIndicatorExpand;
            }
        }
    }
}
