/*
 * Static shortcut to Unity's main camera, looked up on each access.
 */
using UnityEngine;

namespace CombatMaster.Battle
{
    public static class LocatableGameObject
    {
        public static Camera CameraMain => Camera.main;
    }
}
