/*
 * Lists the colors of one detail color category for User.Weapon. HistoryData must hold the
 * DetailColorCategory that DetailColorCategorySelectWindow opens this window with. Each color gets
 * its own view model, marked as part of an available category.
 */
using System.Linq;
using CombatMaster.Master;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class DetailColorSelectWindow : SimpleOpenUIWindow<DetailColorSelectWindow>
    {
        [SerializeField] private DetailColorViewModel _colorPrefab;

        [Bindable]
        private Collection Colors { get; set; }

        protected override void Show(bool fromHistory)
        {
            // Throws if HistoryData is null or is not a DetailColorCategory.
            Colors = new Collection(((DetailColorCategory)HistoryData).Colors.Select(color =>
            {
                var view = Instantiate(_colorPrefab, transform);
                view.Setup(User.Weapon, new DetailColorSlotData { info = color, isCategoryAvailable = true });
                return view;
            }).ToList());
            OnPropertyChanged();
        }
    }
}
