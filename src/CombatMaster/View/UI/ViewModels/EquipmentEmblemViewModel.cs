/*
 * Exposes a serialized emblem view model and sets itself as the static Instance on Awake, so the
 * object that wakes last replaces earlier ones.
 */
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public class EquipmentEmblemViewModel : APropertyBindableBehaviour
    {
        [SerializeField] private EmblemViewModel _emblemInfo;

        public static EquipmentEmblemViewModel Instance { get; private set; }

        public EmblemViewModel EmblemInfo => _emblemInfo;

        private void Awake() => Instance = this;
    }
}
