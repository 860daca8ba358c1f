using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public class OperatorViewModel : APropertyBindableBehaviour
    {
        public OperatorInfo Operator { get; private set; }

        [Bindable]
        private string Name => Operator?.name;

        [Bindable]
        private string Rarity => Operator?.Rarity.ToString();

        [Bindable]
        private Sprite Icon => Operator?.Icon;

        [Bindable]
        private Color FractionColor => Operator == null ? Color.clear : GameBins.Entities.Get<OperatorFractionInfo>(Operator.Fraction)?.BgColor ?? Color.clear;

        public void Setup(EntityType operatorId)
        {
            Operator = GameBins.Entities.Get<OperatorInfo>(operatorId);
            OnPropertyChanged();
        }
    }
}
