/*
 * Lists the camos of one camo type for the current weapon and lets the player equip one they own.
 * Show filters the attachment infos by the camo type in HistoryData, creates a view model for each
 * camo under this window and refreshes the bindings. Each view reports a pick to Equip, which
 * writes the camo into the current loadout.
 */
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.Master;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class CamoSelectWindow : SimpleOpenUIWindow<CamoSelectWindow>
    {
        /// <summary>
        /// Prefab cloned once for each listed camo.
        /// </summary>
        [SerializeField] private CamoViewModel _camoPrefab;

        [Bindable]
        private Collection Camos { get; set; }

        /// <summary>
        /// HistoryData must unbox to a CamoType, and every call builds a new set of views.
        /// </summary>
        protected override void Show(bool fromHistory)
        {
            Camos = new Collection(GameBins.Entities.Attachments.Infos.OfType<CamoAttachmentInfo>().Where(camo => camo.CamoType == (CamoType)HistoryData).Select(camo =>
            {
                var view = Instantiate(_camoPrefab, transform);
                view.Setup(camo.Type, Player.Profile.Arsenal.HasItem(User.Weapon, camo.Type), true, onSelect: Equip);
                return view;
            }).ToList());
            // Refreshes all bindings so the new Camos collection reaches the UI.
            OnPropertyChanged();
        }

        /// <summary>
        /// Does nothing if the player doesn't own this camo for User.Weapon; otherwise it equips
        /// the camo in that weapon's loadout slot of User.Loadout.
        /// </summary>
        private static void Equip(EntityType camo)
        {
            if (Player.Profile.Arsenal.HasItem(User.Weapon, camo))
                Player.Profile.Arsenal.EquipAttachment(User.Loadout, GameBins.Entities.Get<WeaponInfo>(User.Weapon).LoadoutSlotType, camo, User.Weapon);
        }
    }
}
