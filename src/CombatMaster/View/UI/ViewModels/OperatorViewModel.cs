/*
 * Setup looks up an operator's info in the game data by entity type. The name and icon it exposes
 * for binding stay null until Setup runs.
 */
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
        private Sprite Icon => Operator?.Icon;

        public void Setup(EntityType operatorId)
        {
            Operator = GameBins.Entities.Get<OperatorInfo>(operatorId);
            OnPropertyChanged();
        }
    }
}
