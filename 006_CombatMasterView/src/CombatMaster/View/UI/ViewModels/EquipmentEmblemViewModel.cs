using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>The emblems screen's panel of the emblem being looked at: its tile previews the emblem selected.</summary>
    public class EquipmentEmblemViewModel : APropertyBindableBehaviour
    {
        [SerializeField] private EmblemViewModel _emblemInfo;

        public static EquipmentEmblemViewModel Instance { get; private set; }

        public EmblemViewModel EmblemInfo => _emblemInfo;

        private void Awake() => Instance = this;
    }
}
