/*
 * Defines a memberless ResourceInfo subtype tagged with the Resource entity category.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [EntityTypeInfo(
        EntityType.Category.Resource)]
    [CreateAssetMenu(fileName = "SelfReviveResourceInfo", menuName = "CombatMaster/GDI/SelfReviveResourceInfo", order = 0)]
    public class SelfReviveResourceInfo : ResourceInfo
    {
    }
}
