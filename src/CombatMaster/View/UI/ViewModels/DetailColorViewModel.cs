/*
 * A view-model for one detail-colour slot exposes bindable values built from its slot data, its
 * attachment info and the current user's state. Setup must run first: it stores the entity type,
 * slot data, equip byte, unlock state and callback, and takes the info from the slot data. The
 * user-based getters query the user each time they are read, so they report the state at that
 * moment. In this class only IsSelected raises a change notification. Select equips or clears the
 * colour and then passes the entity type to the callback.
 */
using CombatMaster.GDI;
using Telnovik.Binding;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.UI.ViewModels
{
    public class DetailColorViewModel : APropertyBindableBehaviour
    {
        private byte equipType;

        private DetailColorUnlockState unlockState;

        private DetailColorSlotData data;

        private EntityType EntityType;

        private DetailColorAttachmentInfo Info;

        private Action<EntityType> onSelect;

        [Bindable]
        private bool IsCategoryAvailable => data.isCategoryAvailable;

        [Bindable]
        private uint ChallengeTargetValue => data.targetValue;

        [Bindable]
        private uint ChallengeCurrentValue => data.currentValue;

        [Bindable]
        private float ChallengePercent => data.percent;

        /// <summary>
        /// Reinterprets the raw byte given to Setup as the enum, so a type of 0 becomes the member
        /// whose value is 0.
        /// </summary>
        [Bindable]
        private DetailColorEquipState EquipState =>
            (DetailColorEquipState)equipType;

        /// <summary>
        /// Yields null for any Info that is not a DetailColorAttachmentInfo, including a null Info.
        /// </summary>
        [Bindable]
        private string CategoryName =>
            Info switch
            {
                DetailColorAttachmentInfo color => L.Get(color.DetailColorType.ToString() + "_Desc3"),
                _ => null
            };

        [Bindable]
        public bool IsSelected { get; private set; }

        [Bindable]
        public bool IsNew { get; set; }

        [Bindable]
        private Sprite Overlay => Info?.Overlay;

        /// <summary>
        /// True when the slot data carried no info, which makes this the slot that clears the
        /// colour.
        /// </summary>
        [Bindable]
        private bool IsNone => Info is null;

        [Bindable]
        private bool IsAvailable => CombatMaster.Master.User
            .IsAvailableDetailColor(Info);

        [Bindable]
        private UnityEngine.Color Color =>
            Info switch
            {
                DetailColorAttachmentInfo color => color.Color,
                _ => UnityEngine.Color.white
            };

        /// <summary>
        /// Compares this slot's info with the colour the user has equipped for this entity type.
        /// </summary>
        [Bindable]
        private bool IsEquipped =>
            Info == CombatMaster.Master.User
                .GetDetailColor(EntityType);

        /// <summary>
        /// Uses the same test as IsChallenge, but also shows the challenge panel whenever the
        /// category is available.
        /// </summary>
        [Bindable]
        private bool IsShowChallengeInfo =>
            IsCategoryAvailable ||
            (CombatMaster.Master.User.IsUpgradePossible(Info)
            && !CombatMaster.Master.User.HasUnlocked(Info));

        /// <summary>
        /// Category takes priority over Challenge, so a slot that meets both tests shows as
        /// Category.
        /// </summary>
        [Bindable]
        private DetailColorFlag Flag =>
            IsCategoryAvailable ? DetailColorFlag.Category
            : IsChallenge ? DetailColorFlag.Challenge
            : DetailColorFlag.None;
        
        private bool IsChallenge => 
            CombatMaster.Master.User.IsUpgradePossible(Info) &&
            !CombatMaster.Master.User.HasUnlocked(Info);

        /// <summary>
        /// For example, a current value of 3 and a target of 10 give "3/10".
        /// </summary>
        [Bindable]
        private string ChallengeValueText =>
            ChallengeCurrentValue + "/" + ChallengeTargetValue;

        [Bindable]
        private string ChallengeDesc => data.desc;

        /// <summary>
        /// Gives the localised category, then the localised name in corner brackets, or an empty
        /// string when there is no colour.
        /// </summary>
        [Bindable]
        private string ColorCategoryAndName =>
            Info switch
            {
                DetailColorAttachmentInfo color => L.Get(
                    color.DetailColorType.ToString() + "_Desc3")
                    + "「"
                    + L.Get(color.name)
                    + "」",
                _ => ""
            };
        
        [Bindable]
        private string ColorName =>
            Info is DetailColorAttachmentInfo color
                ? L.Get(color.name)
                : L.Get("Unknown_Desc3");
        
        public void Setup(EntityType value,
                          DetailColorSlotData data = default,
                          byte type = 0,
                          DetailColorUnlockState unlockState = default,
                          Action<EntityType> action = null)
        {
            EntityType = value;
            this.data = data;
            Info = data.info;

            equipType = type;
            this.unlockState = unlockState;
            onSelect = action;
        }

        public void UpdateIsSelected(EntityType type)
        {
            // After each call, only the slot whose entity type matches is selected.
            IsSelected = type == EntityType;
            
            OnPropertyChanged(nameof(IsSelected));
        }
        
        [Callable]
        private void Select()
        {
            // The empty slot always unequips by passing null, with no availability check.
            if (IsNone)
            {
                CombatMaster.Master.User
                    .EquipDetailColor(EntityType,
                                      null);
            }
            else
            {
                // An unavailable colour is left unequipped, but the callback below still runs.
                if (CombatMaster.Master.User
                                .IsAvailableDetailColor(Info))
                {
                    CombatMaster.Master.User.EquipDetailColor(EntityType,
                                                              Info);
                }
            }

            onSelect?.Invoke(EntityType);
        }
    }
}
