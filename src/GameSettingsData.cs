/*
 * Groups render quality options, sensitivity options and graphic device info into one serializable
 * struct nested in GameSettingsData.
 */
using System;
using UnityEngine;
using CombatMaster.Settings;
using System.Collections.Generic;

public partial class GameSettingsData
{
    [Serializable]
    public struct SerializeData
    {
        /// <summary>
        /// Header only labels fields in the Unity Inspector.
        /// </summary>
        [Header("QualityOptions")]
        public List<RenderQualityOptions> QualitySettingInfos;
        [Header("SensitivityOptions")]
        public List<SensitivityOptions> SensitivitySettingInfos;
        [Header("PowerGraphicDevicesInfo")]
        public PowerGraphicDevicesInfo PowerGraphicDevicesInfo;
    }
}
