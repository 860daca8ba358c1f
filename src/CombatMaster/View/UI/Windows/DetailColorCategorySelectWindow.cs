/*
 * Shows one view for each detail color finish, built by grouping all detail color attachment infos
 * by their DetailColorType. Each view gets the colors in its group, its position in the list and
 * the weapon's color progress. Picking a category opens DetailColorSelectWindow with that
 * category, and that window then lists the category's colors.
 */
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class DetailColorCategorySelectWindow : SimpleOpenUIWindow<DetailColorCategorySelectWindow>
    {
        [SerializeField] private DetailColorCategoryViewModel _categoryPrefab;

        [Bindable]
        private Collection Categories { get; set; }

        protected override void Show(bool fromHistory)
        {
            // Computed once and shared by every category view.
            var progress = WeaponColorsProgress.OfWeapon();
            // Groups follow the order in which each key first appears in Infos, so index 0 is the
            // finish of the first listed color; the cast to byte wraps after 255 groups.
            Categories = new Collection(GameBins.Entities.Attachments.Infos.OfType<DetailColorAttachmentInfo>().GroupBy(color => color.DetailColorType).Select((colors, index) =>
            {
                var view = Instantiate(_categoryPrefab, transform);
                view.Setup(new DetailColorCategory { Finish = colors.Key, Colors = colors.ToList() }, (byte)index, default, progress,
                    category => ((LobbyUIManager)Manager).Windows().DetailColorSelectWindow.Open(category));
                return view;
            }).ToList());
            OnPropertyChanged();
        }
    }
}
