/*
 * Serializable data holders that Unity can store in inspector fields. They hold per-rarity
 * highlight and lowlight colors, per-rarity sprites, and records that pair a resource or a theme
 * with its display assets. None has methods, so consumers read the fields directly.
 */
using System;
using UnityEngine;
using Resource = Quadania.ResourceType;

namespace CombatMaster.View.UI.UIInfo
{
    [Serializable]
    public struct RarityColors
    {
        /// <summary>
        /// Header only groups fields in the Inspector; each of the six tiers has a highlight and
        /// lowlight pair.
        /// </summary>
        [Header("Common")] 
        public Color CommonHighlight;
        public Color CommonLowlight;
        
        [Header("Uncommon")]
        public Color UncommonHighlight;
        public Color UncommonLowlight;
        
        [Header("Rare")]
        public Color RareHighlight;
        public Color RareLowlight;
        
        [Header("Epic")]
        public Color EpicHighlight;
        public Color EpicLowlight;
        
        [Header("Legendary")]
        public Color LegendaryHighlight;
        public Color LegendaryLowlight;
        
        [Header("Relic")]
        public Color RelicHighlight;
        public Color RelicLowlight;
    }

    [Serializable]
    public struct RarityIcons
    {
        public Sprite Common;
        public Sprite Uncommon;
        public Sprite Rare;
        public Sprite Epic;
        public Sprite Legendary;
        public Sprite Relic;
    }

    [Serializable]
    public struct ResourceIconAsset
    {
        /// <summary>
        /// Resource is the aliased Quadania.ResourceType, paired here with two sprites.
        /// </summary>
        public Resource Resource;
        public Sprite Icon;
        public Sprite Artwork;
    }

    [Serializable]
    public struct ThemeAsset
    {
        public Theme Theme;
        public ThemeUIInfo Info;
    }
}
