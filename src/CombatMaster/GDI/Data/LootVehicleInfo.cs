/*
 * Entity holding a list of vehicle infos; Randomize picks one of them uniformly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI.Data
{
    [Serializable, CreateAssetMenu(fileName = "LootVehicleInfo", menuName = "CombatMaster/GDI/LootVehicleInfo")]
    public class LootVehicleInfo : TypeInfo
    {
        public List<TypeInfo> Vehicles;

        /// <summary>
        /// The integer Random.Range excludes its maximum, so the index runs from 0 to Count minus
        /// 1; an empty list makes the indexer throw.
        /// </summary>
        public TypeInfo Randomize() => Vehicles[UnityEngine.Random.Range(0, Vehicles.Count)];
    }
}
