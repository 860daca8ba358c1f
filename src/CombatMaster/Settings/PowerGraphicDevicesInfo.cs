/*
 * Unity asset, made from the editor's Create menu, that stores Inspector-edited data: Qualcomm
 * Adreno GPU model numbers grouped into four power tiers, plus one memory threshold.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.Settings
{
	// Token: 0x0200004B RID: 75
	[CreateAssetMenu(fileName = "PowerGraphicDevicesInfo", menuName = "CombatMaster/Settings/PowerGraphicDevicesInfo")]
	public class PowerGraphicDevicesInfo : ScriptableObject
	{
		/// <summary>
		/// Each tier is its own serialized field, so the Inspector shows four separately editable
		/// model lists.
		/// </summary>
		[Header("Qualcomm")]
		[SerializeField]
		private PowerGraphicDevicesInfo.PowerAdrenoInfo _lowPowerAdrenoInfo;

		[SerializeField]
		private PowerGraphicDevicesInfo.PowerAdrenoInfo _midPowerAdrenoInfo;

		[SerializeField]
		private PowerGraphicDevicesInfo.PowerAdrenoInfo _highPowerAdrenoInfo;

		[SerializeField]
		private PowerGraphicDevicesInfo.PowerAdrenoInfo _ultraPowerAdrenoInfo;

		[SerializeField]
		[Header("Memory")]
		private int _lowMemoryLimit;

		// Token: 0x0200004C RID: 76
		[System.Serializable]
		private class PowerAdrenoInfo
		{
			/// <summary>
			/// Entries are plain integer model numbers, and an empty list leaves that tier with no
			/// models.
			/// </summary>
			public List<int> Models;
		}
	}
}
