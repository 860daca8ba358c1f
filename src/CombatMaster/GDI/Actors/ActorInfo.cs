/*
 * Describes an actor type as an asset made from the editor menu, holding its health and a
 * reference to its GameObject prefab.
 */
using System;
using Telnovik.AssetBundles;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI.Actors
{
    [Serializable]
    [CreateAssetMenu(fileName = nameof(ActorInfo), menuName = "CombatMaster/GDI/" + nameof(ActorInfo))]
    [EntityType(EntityType.Category.Actors)]
    public class ActorInfo : TypeInfo
    {
        public int Health;

        [SerializeField, AssetType(typeof(GameObject))]
        private AssetRef _prefab;

        /// <summary>
        /// Read-only view of the serialized field, so other code can read the prefab but not
        /// replace it.
        /// </summary>
        public AssetRef Prefab => _prefab;
    }
}
