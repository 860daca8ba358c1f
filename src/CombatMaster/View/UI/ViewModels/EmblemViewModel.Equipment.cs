using CombatMaster.Client;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public partial class EmblemViewModel
    {
        // 0 locked, 1 owned, 2 equipped
        private int _iconState;

        public LevelPreset EditablePresetData { get; } = new();

        public LevelSprites Sprites { get; } = new();

        public class LevelPreset { public Color BackColor; public int Level; }

        public class LevelSprites { public LiveValue<Sprite> Level = new(() => null); }

        public void RefreshBinding(EntityType emblem)
        {
            Setup(emblem, _onEmblemSelected);
            OnEnable();
        }

        // The emblem becomes the one the player wears.
        private void SetEquipmentEmblemInfo() => LocalProfileController.Instance.Profile.Sure().Raw.Character._equippedEmblem = _shopBundle;
    }
}
