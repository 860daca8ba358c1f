/*
 * A Unity asset of input tuning values: a pixel drag threshold plus movement and rotation
 * settings, with separate copies for gamepad input.
 */
using Telnovik.Utils;
using System;
using UnityEngine;
using UnityEngine.Serialization;

#nullable disable
namespace CombatMaster.GDI
{
  [CreateAssetMenu(fileName = "InputSettingsInfo", menuName = "CombatMaster/GDI/InputSettingsInfo")]
  [Serializable]
  public class InputSettingsInfo : GdiScriptable
  {
    public int PixelDragThreshold;
    public MovingSettings MovingSettings;
    public RotationSettings RotationSettings;
    /// <summary>
    /// FormerlySerializedAs lets assets saved under the old field name still load their values into
    /// the renamed field.
    /// </summary>
    [FormerlySerializedAs("MovingSettings_Gamepad")]
    public MovingSettings Gamepad_MovingSettings;
    [FormerlySerializedAs("RotationSettings_Gamepad")]
    public RotationSettings_Gamepad Gamepad_RotationSettings;
  }
}
