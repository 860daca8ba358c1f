/*
 * Holds one match type's settings as an editor-created asset: map, game mode, player cap,
 * matchmaking and warm-up times, zip-line chance, AI brain, experience rewards, loot and view
 * assets. It has no behaviour; only the sounds template is exposed through a read-only property.
 */
using System;
using Telnovik.AssetBundles;
using Telnovik.Utils;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.GDI {
    [Serializable]
    [CreateAssetMenu(fileName = "MatchInfo", menuName = "CombatMaster/GDI/MatchInfo")]
    [EntityType(EntityType.Category.Match)]
    public class MatchInfo : TypeInfo {
        #region ENTITY MatchInfo

        public const int DefaultPlayersCount = 6;
        public const int ExtendPlayersCount = 10;

        /// <summary>
        /// The Range attribute limits only the inspector slider to 0–100.
        /// </summary>
        [Range(0, 100)] public int RandomizeWeight;

        [EntityType(EntityType.Category.Map, 0)]
        public EntityType MapId = EntityType.Null;

        public Quadania.GameMode Mode;

        /// <summary>
        /// SerializeReference lets this field store an instance of a MatchInfoExt subclass, or
        /// null.
        /// </summary>
        [SerializeReference] public MatchInfoExt Extension;

        public int MaxPlayers;

        public float MatchMakingTime = 30f;

        /// <summary>
        /// Assets saved with the field name PreMatchTime still load their value into this field.
        /// </summary>
        [FormerlySerializedAs("PreMatchTime")]
        public float WarmUpTime = 15f;

        public Quadania.MatchDuration MatchDuration;

        /// <summary>
        /// Expressed as a percentage from 0 to 100.
        /// </summary>
        [Range(0, 100)] public float EnableZipLineChance = 40f;

        [EntityType(EntityType.Category.Operators, 1)]
        public EntityType AiBrainType = EntityType.Null;

        [Header("Rewards")]
        public float HighlightExpMultiplier = 1.5f;

        public ushort VictoryExpBonus = 0;

        public ushort FirstPlaceExpBonus = 0;

        public ushort SecondPlaceExpBonus = 0;

        public ushort ThirdPlaceExpBonus = 0;

        [EntityType(EntityType.Category.Loot, 0, AllowNull = true)]
        public EntityType LootId = EntityType.Loot;

        [Header("View")]
        [SerializeField] private MatchTemplate _soundsTemplate;

        [Telnovik.Utils.Table]
        [SerializeField] private System.Collections.Generic.List<IconAsset> _icons;

        public MatchTemplate SoundsTemplate => _soundsTemplate;

        /// <summary>
        /// Pairs each theme with its sprite asset reference.
        /// </summary>
        [Serializable]
        private struct IconAsset {
            public ThemeType Theme;

            [AssetType(typeof(Sprite))]
            public AssetRef SpriteIcon;
        }
        #endregion
    }
}
