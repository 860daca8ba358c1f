/*
 * Unity asset section that holds lists of emblem, calling card and wristband info, filled by
 * FillInfo; until that call the lists stay null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[CreateAssetMenu(fileName = "CharacterGdInfoSection", menuName = "CombatMaster/GDI/Sections/CharacterGdInfoSection")]
	public class CharacterGdInfoSection : GdInfoSection
	{
		/// <summary>
		/// Private and not marked SerializeField, so Unity does not save these lists with the
		/// asset; they are assigned only through FillInfo.
		/// </summary>
		private List<EmblemInfo> emblemInfos;

		private List<CallingCardInfo> callingCardInfos;

		private List<WristbandInfo> wristbandInfos;

		private Dictionary<byte, byte> bitsElementByCategory;

		public List<EmblemInfo> EmblemInfos
		{
			get
			{
				return this.emblemInfos;
			}
			private set
			{
				this.emblemInfos = value;
			}
		}

		public List<CallingCardInfo> CallingCardInfos
		{
			get
			{
				return this.callingCardInfos;
			}
			private set
			{
				this.callingCardInfos = value;
			}
		}

		public List<WristbandInfo> WristbandInfos
		{
			get
			{
				return this.wristbandInfos;
			}
			private set
			{
				this.wristbandInfos = value;
			}
		}

		public override void FillInfo(GDInfoRuntime runtime)
		{
			// Assigned before base.FillInfo runs, so the lists are already set during that call;
			// each call replaces the previous lists.
			EmblemInfos = InfosOf<EmblemInfo>();
			CallingCardInfos = InfosOf<CallingCardInfo>();
			WristbandInfos = InfosOf<WristbandInfo>();
			base.FillInfo(runtime);
		}

		public Dictionary<byte, byte> BitsElementByCategory
		{
			get
			{
				return this.bitsElementByCategory;
			}
			private set
			{
				this.bitsElementByCategory = value;
			}
		}
	}
}
