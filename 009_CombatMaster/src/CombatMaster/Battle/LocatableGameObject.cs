using UnityEngine;

namespace CombatMaster.Battle
{
    /// <summary>
    /// Where the battle's objects are seen from: the main camera
    /// </summary>
    public static class LocatableGameObject
    {
        public static Camera CameraMain => Camera.main;
    }
}
