/*
 * Builds camo category children for the weapon shown by the linked WeaponViewModel, creating them
 * lazily inside the bound getter.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public class ModsViewModel : APropertyBindableBehaviour
    {
        [SerializeField] private WeaponViewModel _weapon;
        [SerializeField] private CamoCategoryViewModel _categoryPrefab;
        private readonly List<CamoCategoryViewModel> _categories = new();
        private WeaponData _shown;

        [Bindable]
        public Collection CamoCategories
        {
            get
            {
                // Rebuilds only when the weapon differs from the last read. Old children are
                // destroyed and one category is made per distinct camo type, so camos typed A, A
                // and B give two categories.
                if (_shown != _weapon.Weapon)
                {
                    _shown = _weapon.Weapon;
                    _categories.ForEach(category => Destroy(category.gameObject));
                    _categories.Clear();
                    foreach (var type in GameBins.Entities.Attachments.Infos.OfType<CamoAttachmentInfo>().Select(camo => camo.CamoType).Distinct())
                    {
                        var category = Instantiate(_categoryPrefab, transform);
                        category.Setup(_shown.Id, type);
                        _categories.Add(category);
                    }
                }
                // Returns a fresh wrapper on each read, over the same list.
                return new Collection(_categories);
            }
        }
    }
}
