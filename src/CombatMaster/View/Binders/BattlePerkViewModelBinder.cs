/*
 * Binder tied to EntityType through the BindTo attribute that holds a serialized
 * BattlePerkViewModel. In Bind it registers one handler method per global event (damage,
 * highlight, match finish, perk use) and per battle stat change, such as injuries, turn effects,
 * damage up and down ranges, and hit totals. The handler bodies are empty, and the entity type
 * expression is set to return the default EntityType.
 */
using System;
using CombatMaster.GDI;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.Binders
{
    [BindTo(typeof(EntityType))]
    public sealed partial class BattlePerkViewModelBinder : ABinder
    {
        /// <summary>
        /// Assigned in the Unity Inspector; nothing in the shown code reads or writes it.
        /// </summary>
        [SerializeField] private BattlePerkViewModel _battlePerkViewModel;
        /// <summary>
        /// Stored as a delegate so the value is produced when called rather than when it is
        /// assigned.
        /// </summary>
        private Func<EntityType> _entityTypeExpression;




        /// <summary>
        /// These four handlers share their event names with the global events that
        /// ABoltPropertyBindableBehaviour listens for.
        /// </summary>
        private void OnMakeDamageGlobalEvent()
        {

        }

        private void OnBattleHighlightGlobalEvent()
        {

        }

        private void OnMatchFinishGlobalEvent()
        {

        }

        private void OnUseBattlePerkGlobalEvent()
        {

        }

        /// <summary>
        /// The handlers from here down each take their name from one battle stat, and Bind
        /// registers them in the order they are declared.
        /// </summary>
        private void OnSpecificDataChanged()
        {

        }

        private void OnBattleInjuredChange()
        {

        }

        private void OnBattleOpenedChange()
        {

        }

        private void OnBattleTurnSkipChange()
        {

        }

        private void OnBattleTurnBonusChange()
        {

        }

        private void OnBattleTurnDoubleChange()
        {

        }

        private void OnBattleTurnFailChange()
        {

        }

        private void OnBattleDamageDownMinChange()
        {

        }

        private void OnBattleDamageDownStepChange()
        {

        }

        private void OnBattleDamageDownMaxChange()
        {

        }

        private void OnBattleDamageUpMinChange()
        {

        }

        private void OnBattleDamageUpStepChange()
        {

        }

        private void OnBattleDamageUpMaxChange()
        {

        }

        private void OnBattleInjuredDownChange()
        {

        }

        private void OnBattleInjuredCapChange()
        {

        }

        private void OnBattleDamageTakenChange()
        {

        }

        private void OnBattleTurnDamageChange()
        {

        }

        private void OnBattleTotalHitGivenChange()
        {

        }

        protected override void Bind(bool unbind)
        {
            // This runs again on every Bind call, so the expression always returns
            // default(EntityType), whatever was stored before.
            _entityTypeExpression = () => default;
            

            // Each BindMethod call returns an object that the next call is made on, which lets all
            // 22 handlers be registered in one chained statement.
            this
                .BindMethod(OnMakeDamageGlobalEvent)
                .BindMethod(OnBattleHighlightGlobalEvent)
                .BindMethod(OnMatchFinishGlobalEvent)
                .BindMethod(OnUseBattlePerkGlobalEvent)
                .BindMethod(OnSpecificDataChanged)
                .BindMethod(OnBattleInjuredChange)
                .BindMethod(OnBattleOpenedChange)
                .BindMethod(OnBattleTurnSkipChange)
                .BindMethod(OnBattleTurnBonusChange)
                .BindMethod(OnBattleTurnDoubleChange)
                .BindMethod(OnBattleTurnFailChange)
                .BindMethod(OnBattleDamageDownMinChange)
                .BindMethod(OnBattleDamageDownStepChange)
                .BindMethod(OnBattleDamageDownMaxChange)
                .BindMethod(OnBattleDamageUpMinChange)
                .BindMethod(OnBattleDamageUpStepChange)
                .BindMethod(OnBattleDamageUpMaxChange)
                .BindMethod(OnBattleInjuredDownChange)
                .BindMethod(OnBattleInjuredCapChange)
                .BindMethod(OnBattleDamageTakenChange)
                .BindMethod(OnBattleTurnDamageChange)
                .BindMethod(OnBattleTotalHitGivenChange)
                ;
        }

        /// <summary>
        /// Unity calls this once when the component loads; it sets nothing up, so the fields rely
        /// on serialization and on Bind.
        /// </summary>
        private void Awake()
        {

        }
    }
}
