/*
 * Shows the user's current weapon in a drag-rotatable 3D preview next to a grid of camo
 * categories, with their prices and an unlocked-camo counter. Show gives the weapon view model the
 * user's weapon and starts PrepareAsync without awaiting it. PrepareAsync waits for the weapon
 * model and builds an orbit preview. It then computes price data for every category, waits up to
 * five seconds for the price calculators to go idle, applies the prices and selects the equipped
 * category's cell. Hide destroys the preview object that preparation created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.Master;
using CombatMaster.View.Lobby;
using CombatMaster.View.UI.Common;
using CombatMaster.View.UI.ViewModels;
using Cysharp.Threading.Tasks;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace CombatMaster.View.UI.Windows
{
    public class CamoCategorySelectWindow : UIWindow
    {
        [SerializeField] OrbitRotateDragPanel _dragRotatePanel;
        [SerializeField] WeaponViewModel _weaponViewModel;
        [SerializeField] ScrollRect _scrollRect;
        [SerializeField] GridLayoutGroup _categoriesGrid;
        [SerializeField] CamoViewModel _equippedCamoViewModel;
        /// <summary>
        /// Set during PrepareAsync and kept so Hide can destroy the preview's GameObject.
        /// </summary>
        OrbitPreview _orbitPreview;
        
        [Serializable]
        public class Opener : UIManager.OpenerBase<CamoCategorySelectWindow>
        {
        }

        async UniTaskVoid PrepareAsync()
        {
            // Continues at once when no weapon view model is assigned; otherwise waits until it
            // reports prepared before Initialize and Apply run on it.
            await UniTask.WaitUntil(() => _weaponViewModel == null || _weaponViewModel.IsPrepared());

            OrbitPreview orbitPreview;
            // The preview is created even without a weapon model, so Hide has an object to remove
            // once preparation gets this far.
            _orbitPreview = orbitPreview = InstantiateOrbitPreview<OrbitCameraPreview>();
            if (_weaponViewModel != null)
            {
                _dragRotatePanel.SetDragRotatable(orbitPreview);
                _dragRotatePanel.SetDragRotatable(_weaponViewModel);
                _weaponViewModel.Initialize(orbitPreview);
                _weaponViewModel.Apply();
                _weaponViewModel.SelectAndPreviewTarget();
                await _weaponViewModel.PreviewEquipmentAsync(equipped: true);
            }
            _equippedCamoViewModel.Setup(CommonUtils.GetEquippedCamoAttachment(), true, true);

            _dragRotatePanel.SetScroll(_scrollRect);
            List<CamoCategoryViewModel> camoCategories = CamoCategories.ToList<CamoCategoryViewModel>();
            UniTask[] tasks = new UniTask[camoCategories.Count];
            for (int index = 0; index < camoCategories.Count; index++)
            {
                CamoCategoryViewModel camoCategoryViewModel= camoCategories[index];
                camoCategoryViewModel.Initialize();
                // Starts every category's price calculation before awaiting any of them, so they
                // run concurrently until the WhenAll below.
                tasks[index] = camoCategories[index].CalculatePriceDataAsync();
            }

            await UniTask.WhenAll(tasks);
            // A category's calculator wrapper can still be active after its task finishes, so this
            // second phase waits for each wrapper to go inactive.
            tasks = new UniTask[camoCategories.Count];
            for (int index = 0; index < camoCategories.Count; index++)
            {
                CamoCategoryViewModel category = camoCategories[index];
                tasks[index] = UniTask.WaitWhile(
                    () => category.PriceCalculatorWrapper.IsActiveViewModel);
            }

            // Returns 0 if all wrappers go idle first and 1 if five seconds pass first; prices are
            // applied in both cases, so a timeout only logs a warning.
            int winner = await UniTask.WhenAny(
                UniTask.WhenAll(tasks),
                UniTask.Delay(TimeSpan.FromSeconds(5.0)));

            if (winner != 0) Debug.LogWarning("Price calculator canceled!");
            for (int index = 0; index < camoCategories.Count; index++)
                camoCategories[index].ApplyPriceData();

            foreach (CamoCategoryViewModel category in camoCategories)
            {
                // Each matching category sets the selection, so if more than one matches, the last
                // one stays selected.
                if (IsEquippedCamoCategory(category))
                    EventSystem.current.SetSelectedGameObject(category.ExpandingCellView.gameObject);
            }

            if (_weaponViewModel != null)
            {
                // Visibility and event binding wait until prices are applied, so the weapon
                // appears together with the finished grid.
                _weaponViewModel.SetVisible(true);
                _weaponViewModel.BindEvents();
            }
            _dragRotatePanel.ResetRotationToDefault();
        }

        protected override void Show(bool fromHistory)
        {
            if (_weaponViewModel != null) _weaponViewModel.Setup(new WeaponData { Id = User.Weapon });
            // Not awaited: Show returns while preparation is still running.
            PrepareAsync();
        }

        /// <summary>
        /// Two entries, a label and the total, e.g. 3 of 12 camos owned gives {"Unlocked 3", "12"}.
        /// </summary>
        [Bindable]
        string[] UnlockedCamoText
        {
            get
            {
                return new string[]
                {
                    string.Format("Unlocked {0}", UnlockedCamoCount),
                    AllCamoCount.ToString()
                };
            }
        }

        /// <summary>
        /// Counts camo attachment infos that the player's arsenal holds for the currently selected
        /// weapon.
        /// </summary>
        [Bindable]
        int UnlockedCamoCount => GameBins.Entities.Attachments.Infos.OfType<CamoAttachmentInfo>().Count(
            c => Player.Profile.Arsenal.HasItem(User.Weapon, c.Type));

        [Bindable] int AllCamoCount => GameBins.Entities.Attachments.Infos.OfType<CamoAttachmentInfo>().Count();

        [Bindable]
        Collection CamoCategories
        {
            get
            {
                ModsViewModel modsViewModel = this.ViewModel<ModsViewModel>();
                return modsViewModel != null
                    ? modsViewModel.CamoCategories
                    : null;
            }
        }

        /// <summary>
        /// Returns false when nothing is equipped or the category is null; a null Id compares
        /// unequal to any type.
        /// </summary>
        bool IsEquippedCamoCategory(CamoCategoryViewModel category)
        {
            if (CamoCategoryViewModel.Equipped != null && category != null)
            {
                CamoType? id = CamoCategoryViewModel.Equipped.Id;
                CamoType type = category.Type;
                if (id == type)
                    return true;
            }

            return false;
        }

        protected override void Hide(bool toHistory)
        {
            // Unity's object truth test skips this when the preview was never created or is
            // already destroyed.
            if (_orbitPreview) Destroy(_orbitPreview.gameObject);
        }

        /// <summary>
        /// Creates a new GameObject named after the component type and adds a fresh T to it.
        /// </summary>
        T InstantiateOrbitPreview<T>() where T : OrbitPreview => new GameObject(typeof(T).Name).AddComponent<T>();
    }
}
