/*
 * A Unity asset, created from the CombatMaster/GDI editor menu, that holds four separate lists of
 * DeviceVibrationData, one each for hits, equipping, opening loadout settings and favoriting a
 * loadout.
 */
using Telnovik.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

#nullable disable
namespace CombatMaster.GDI
{
  [CreateAssetMenu(fileName = "DeviceVibrationSettings", menuName = "CombatMaster/GDI/DeviceVibrationSettings")]
  [Serializable]
  public class DeviceVibrationSettings : GdiScriptable
  {
    [Table]
    public List<DeviceVibrationData> HitVibratePattern;
    [Table]
    public List<DeviceVibrationData> EquipVibratePattern;
    [Table]
    public List<DeviceVibrationData> OpenLoadoutSetting;
    [Table]
    public List<DeviceVibrationData> MakeFavoriteLoadout;
  }
}
