/*
 * Defines a Unity asset that describes one camo: its rarity, unlock type, progress data, a sprite
 * icon, and the texture and animation settings used to render it. The icon and textures are held
 * as AssetRef fields tagged with their expected asset type, and each is resolved through GetAsset
 * when its matching property is read. A default CamoSettings entry sits beside a list of further
 * entries, each of which names an AttachmentInfo.
 */
using System;
using System.Collections.Generic;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable]
    [CreateAssetMenu(fileName = "CamoAttachmentInfo", menuName = "CombatMaster/GDI/CamoAttachmentInfo")]
    public class CamoAttachmentInfo : TypeInfo
    {
        public CamoType CamoType => default(CamoType);

        public ItemRarity Rarity;
        public WeaponInfo.CamoChallengeData.CamoUnlockType UnlockType;
        /// <summary>
        /// A compile-time constant, so it can appear in switch cases and default parameter values;
        /// it equals the None unlock type.
        /// </summary>
        public const WeaponInfo.CamoChallengeData.CamoUnlockType EmptyCamoUnlockType = WeaponInfo.CamoChallengeData.CamoUnlockType.None;
        [Header("gd data")]
        public bool       SingleProgress;
        public BattleHighlight Highlight;
        public ushort    TargetValue;

        [Header("2d icon")]
        [SerializeField]
        [AssetType(typeof(UnityEngine.Sprite))]
        private AssetRef _icon;
        /// <summary>
        /// Resolves the serialized reference on every read rather than keeping the sprite in a
        /// field.
        /// </summary>
        public Sprite   Icon => _icon.GetAsset<Sprite>();

        [SerializeField]
        public CamoSettings DefaultCamoSettings;
       
        [SerializeField]
        public List<CamoSettings> CamoPerAttachments;
        
        [Serializable]
        public class CamoSettings
        {
            public AttachmentInfo  Attachment;
            
            [AssetType(typeof(Texture2D))]
            public AssetRef AlbedoTextureRef;
            public Color AlbedoColor;

            [AssetType(typeof(Texture2D))]
            public AssetRef MetallicTextureRef;
            
            public float            Smoothness;
            
            [AssetType(typeof(Texture2D))]
            public AssetRef CamoTextureRef;
            
            public float            CamoOffsetXSpeed;
            public float            CamoOffsetYSpeed;
            public float            CamoRotationSpeed;
            public int 				InvertCamoMaskProp;
            public int 				InvertDetailMaskColor;
            public int 				TintCamo;
            public bool 			OverrideDetailColor;

            /// <summary>
            /// Each Has check reads the resolving texture property, so an unset or unresolvable
            /// reference counts as absent, and reading the texture after the check resolves it
            /// again.
            /// </summary>
            public bool HasAlbedoTexture => AlbedoTexture != null;
            public bool HasMetallicTexture => MetallicTexture != null;
            public bool HasCamoTexture => CamoTexture != null;
            public Texture2D AlbedoTexture => AlbedoTextureRef.GetAsset<Texture2D>();
            public Texture2D MetallicTexture => MetallicTextureRef.GetAsset<Texture2D>();
            public Texture2D CamoTexture => CamoTextureRef.GetAsset<Texture2D>();
        }
    }
}
