/*
 * Describes one wristband item as an editor-created asset: plain flags, a level lock and rarity,
 * plus references to its icon, artwork and prefab, with the sprite properties returning null when
 * no asset is referenced.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable]
    [EntityType(EntityType.Character, Version = 2)]
    [CreateAssetMenu(fileName = "WristbandInfo", menuName = "CombatMaster/GDI/WristbandInfo")]
    public class WristbandInfo : TypeInfo
    {
        public bool IsWatches;
        /// <summary>
        /// As a byte, this value is limited to 0 through 255.
        /// </summary>
        public byte LevelLock;
        
        [SerializeField, AssetType(typeof(Sprite))]
        private AssetRef _spriteIcon;
        
        [AssetType(typeof(Sprite))]
        [SerializeField] private AssetRef _artwork;
        public AssetRef Prefab => _prefab;
        [AssetType(typeof(GameObject))]
        [SerializeField] private AssetRef _prefab;

        public Sprite Artwork
        {
            get
            {
                // Checking for a reference first means an unset slot yields null rather than going
                // through the AssetRef-to-Sprite conversion.
                return _artwork.HasReference() ? _artwork: null;
            }
            
        }

        public Sprite Icon
        {
            get
            {
                return _spriteIcon.HasReference() ? _spriteIcon : null;
            }
        }

        public ItemRarity Rarity;
        public bool IsComingSoon;
        public bool IsPremium;
    }
}
