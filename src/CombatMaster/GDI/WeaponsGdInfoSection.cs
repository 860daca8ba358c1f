/*
 * Section whose uint indexer returns the stored info cast to WeaponInfo.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable, CreateAssetMenu(fileName = "WeaponsGdInfoSection", menuName = "CombatMaster/GDI/Sections/WeaponsGdInfoSection")]
    public class WeaponsGdInfoSection : GdInfoSection
    {
        /// <summary>
        /// Looks the id up in the inherited _infos; an entry of another type throws
        /// InvalidCastException.
        /// </summary>
        public WeaponInfo this[uint id] => (WeaponInfo)_infos[id];
    }
}
