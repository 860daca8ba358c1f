/*
 * Backs one selectable camo entry in a list, exposing bindable text, flags, challenge progress and
 * icon for the view. Setup stores the availability flags and the selection callback, then calls
 * UpdateIsSelected, which looks up the camo's attachment info and derives every displayed value
 * from it. UpdateIsSelected can be called again later to refresh the entry for another type.
 * Select is the bound action; it may show a toast and then reports the entry's type through the
 * callback.
 */
using CombatMaster.ExData;
using CombatMaster.GDI;
using CombatMaster.View.UI.Common;
using CombatMaster.View.UI.Common.Library;
using Telnovik.Binding;
using System;
using System.Linq;
using TMPro;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
	public class CamoViewModel : APropertyBindableBehaviour
	{
		[Bindable]
		public bool IsSelected
		{
			get;
			private set;
		}

		[Bindable]
		private string CategoryName { get; set; } = string.Empty;

		[Bindable]
		private string CamoName { get; set; } = string.Empty;

		[Bindable]
		private string CamoCategoryAndName { get; set; } = string.Empty;

		[Bindable]
		private bool IsNone { get; set; }

		[Bindable]
		private bool IsAvailable { get; set; }

		[Bindable]
		private bool IsCategoryAvailable { get; set; }

		[Bindable]
		private bool IsCategoryCompletionist { get; set; }

		[Bindable]
		private bool IsEquipped { get; set; }

		[Bindable]
		private bool IsShowChallengeInfo { get; set; }

		[Bindable]
		private string ChallengeDesc { get; set; } = string.Empty;

		[Bindable]
		private string ChallengeValueText { get; set; } = string.Empty;

		[Bindable]
		private uint ChallengeCurrentValue { get; set; }

		[Bindable]
		private uint ChallengeTargetValue { get; set; }

		[Bindable]
		private float ChallengePercent { get; set; }

		[Bindable]
		private Sprite? Icon { get; set; }

		[Bindable]
		private CamoFlag Flag { get; set; }

		[Bindable]
		public bool IsNew { get; set; }

		[Bindable]
		private EquipState EquipState { get; set; }

		private EntityType camoEntityType;

		private CamoAttachmentInfo? camoAttachmentInfo;

		/// <summary>
		/// Stored by Setup and invoked by Select with the entry's entity type; null means selecting
		/// does nothing beyond the toast check.
		/// </summary>
		private Action<EntityType>? OnSelect;

		public void Setup(
			EntityType camoEntityType,
			bool isAvailable = false,
			bool isCategoryAvailable = false,
			bool isCategoryCompletionist = false,
			Action<EntityType>? onSelect = null
		)
		{
			IsAvailable = isAvailable;
			IsCategoryAvailable = isCategoryAvailable;
			IsCategoryCompletionist = isCategoryCompletionist;

			OnSelect = onSelect;

			// Must run after the flags above are set, because UpdateIsSelected reads
			// IsCategoryCompletionist and may overwrite IsAvailable and IsCategoryAvailable.
			UpdateIsSelected(camoEntityType);
		}

		public void UpdateIsSelected(EntityType camoEntityType)
		{
			this.camoEntityType = camoEntityType;

			IsNone = CommonUtils.IsNoneCamoType(camoEntityType);

			// The lookup is skipped for the none type, and a null lookup result is treated the
			// same way below.
			camoAttachmentInfo = IsNone ? null : MasterUseCases.GetDIEntityView<CamoAttachmentInfo>(camoEntityType);

			if (camoAttachmentInfo == null)
			{
				// Both the none type and a failed lookup reach this branch, so the entry always
				// shows as available, equipped and selected, replacing the flags Setup passed in.
				CategoryName = IsCategoryCompletionist ? TermUtils.Data("term.completionist") : CommonPhrase.NoneText;
				CamoName = string.Empty;
				CamoCategoryAndName = string.Empty;
				IsAvailable = true;
				IsCategoryAvailable = true;
				IsEquipped = true;

				IsSelected = true;
			}
			else
			{
				// Equipped and selected share one value, found by comparing this camo's type with
				// the equipped type fetched for the completionist or regular slot.
				IsSelected = IsEquipped = CommonUtils.GetEquippedCamoAttachmentInfoEntityType(IsCategoryCompletionist) == camoAttachmentInfo.GetEntityType();

				CategoryName = IsCategoryCompletionist ? TermUtils.Data("term.completionist") : camoAttachmentInfo.CategoryName;
			}

			if (IsNone == false)
			{
				if (camoAttachmentInfo != null)
				{
					// The challenge text and values are only written when the info is shown;
					// otherwise they are left unchanged.
					bool isChallengeShow = ChallengeUtils.IsShowInfo(camoAttachmentInfo.GetEntityType());

					IsShowChallengeInfo = isChallengeShow;

					if (isChallengeShow)
					{
						ChallengeDesc = ChallengeUtils.GetDesc(camoAttachmentInfo.GetEntityType());
						ChallengeValueText = ChallengeUtils.GetValueText(camoAttachmentInfo.GetEntityType());
						ChallengeCurrentValue = ChallengeUtils.GetCurrentValue(camoAttachmentInfo.GetEntityType());
						ChallengeTargetValue = ChallengeUtils.GetTargetValue(camoAttachmentInfo.GetEntityType());
						ChallengePercent = ChallengeUtils.GetPercent(camoAttachmentInfo.GetEntityType());
					}
				}

				{
					bool isValidCategory = false;
					bool isValidName = false;

					if (camoAttachmentInfo != null)
					{
						isValidCategory = camoAttachmentInfo.CategoryName.IsEmptyOrWhiteSpace() == false;
						isValidName = camoAttachmentInfo.Name.IsEmptyOrWhiteSpace() == false;
					}

					// The name strings are built if either part is non-empty, so a camo with
					// category text and an empty name gets an empty CamoName and a combined string
					// whose second part is empty.
					bool isValidCategoryAndNameString = isValidCategory || isValidName;

					if (isValidCategoryAndNameString)
					{
						CamoName = camoAttachmentInfo?.Name ?? string.Empty;

						CamoCategoryAndName = string.Join(CommonPhrase.Invisible, new string[]
						{
							camoAttachmentInfo?.CategoryName ?? string.Empty,
							camoAttachmentInfo?.Name ?? string.Empty
						});
					}
				}
			}

			Icon = camoAttachmentInfo?.Icon;

			// Uses the raw type rather than the looked-up info, so it is computed on the none path
			// too.
			EquipState = CommonUtils.GetEquipState(
				camoEntityType,
				CommonUtils.GetEquippedCamoAttachment(),
				out bool isSelectedInCategory
			);
		}

		[Callable]
		private void Select()
		{
			// The toast appears only when the camo itself is locked but its category is unlocked,
			// and the callback still runs afterward.
			if (IsAvailable == false && IsCategoryAvailable == true)
				BottomToastController.Instance.PushMessage(TermUtils.Flag("toast.1019.message"));

			OnSelect?.Invoke(camoAttachmentInfo == null ? EntityType.N : camoAttachmentInfo.GetEntityType());
		}
	}
}
