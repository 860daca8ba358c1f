/*
 * Defines a Unity data asset describing a magazine attachment: which meshes and material to show
 * on each weapon, how to rotate or shift its UI image per weapon, and values for tracers, bullets
 * per shot and particle effects. The class holds only serialized fields and an empty constructor,
 * with no logic of its own. Per-weapon data is kept as lists of serializable structs, each tagged
 * with a weapon EntityType, so it can be edited inline in the Inspector.
 */
using System.Collections.Generic;
using Telnovik.AssetBundles;
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.GDI
{
    /// <summary>
    /// The class-level EntityType attribute tags this type with the Attachment category and the
    /// Magazine slot, cast to byte. CreateAssetMenu adds a Create menu entry that makes a new asset
    /// with the default file name MagazineAttachmentInfo.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.TokenAttribute(Token = "0x2000025")]
    [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Magazine)]
    [CreateAssetMenu(fileName = "MagazineAttachmentInfo", menuName = "CombatMaster/GDI/MagazineAttachmentInfo")]
    public class MagazineAttachmentInfo : AttachmentInfo
    {
        /// <summary>
        /// Each entry holds the meshes and material for one weapon. Nothing in this type keeps
        /// WeaponId values unique, and the list may be empty.
        /// </summary>
        [Il2CppDummyDll.TokenAttribute(Token = "0x400027B")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xE0")]
        [Header("View")]
        public List<MagazineAttachmentInfo.MagazineModelViewInfo> MagazineVariants;

        [Il2CppDummyDll.TokenAttribute(Token = "0x400027C")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xE8")]
        public bool IsAttachment2DOverlay;

        /// <summary>
        /// Entries pair a weapon with a Z rotation. Like UICustomOffsets, this list is separate
        /// from MagazineVariants and need not contain the same weapons.
        /// </summary>
        [Il2CppDummyDll.TokenAttribute(Token = "0x400027D")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xF0")]
        public List<MagazineAttachmentInfo.CustomUIAttachmentRotation> UICustomRotations;

        [Il2CppDummyDll.TokenAttribute(Token = "0x400027E")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xF8")]
        public List<MagazineAttachmentInfo.CustomUIAttachmentOffset> UICustomOffsets;

        /// <summary>
        /// The Header attribute only labels this field and the ones after it in the Inspector. It
        /// has no effect on the data.
        /// </summary>
        [Il2CppDummyDll.TokenAttribute(Token = "0x400027F")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x100")]
        [Header("Magazine Modification")]
        public TracerColor TracerType;

        /// <summary>
        /// This is a plain int with no range limit here, so zero or negative values are stored as
        /// given.
        /// </summary>
        [Il2CppDummyDll.TokenAttribute(Token = "0x4000280")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x104")]
        public int BulletsPerShootMod;
        
        /// <summary>
        /// Unlike the mesh references in MagazineModelViewInfo, these three AssetRef fields carry
        /// no AssetType attribute.
        /// </summary>
        [Il2CppDummyDll.TokenAttribute(Token = "0x4000281")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x108")]
        public AssetRef FpsMuzzleParticle;

        [Il2CppDummyDll.TokenAttribute(Token = "0x4000282")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x118")]
        public AssetRef TpsMuzzleParticle;

        [Il2CppDummyDll.TokenAttribute(Token = "0x4000283")]
        [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x128")]
        public AssetRef ShellParticle;

        [Token(Token = "0x6000142")]
        [Address(RVA = "0x37FE260", Offset = "0x37FD660", VA = "0x1837FE260")]
        public MagazineAttachmentInfo()
        {
        }

        /// <summary>
        /// The EntityType attribute on Weapon passes the Weapon category, marking the field as
        /// holding a weapon rather than an attachment.
        /// </summary>
        [System.Serializable]
        [Il2CppDummyDll.TokenAttribute(Token = "0x2000027")]
        public struct CustomUIAttachmentOffset
        {
            [Il2CppDummyDll.TokenAttribute(Token = "0x4000286")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
            [EntityType(EntityType.Category.Weapon)]
            public EntityType Weapon;

            [Il2CppDummyDll.TokenAttribute(Token = "0x4000287")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4")]
            public Vector2 Offset;
        }

        [System.Serializable]
        [Il2CppDummyDll.TokenAttribute(Token = "0x2000026")]
        public struct CustomUIAttachmentRotation
        {
            [Il2CppDummyDll.TokenAttribute(Token = "0x4000284")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
            [EntityType(EntityType.Category.Weapon)]
            public EntityType Weapon;

            [Il2CppDummyDll.TokenAttribute(Token = "0x4000285")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4")]
            public float RotationZ;
        }

        /// <summary>
        /// Each of Mag1 and Mag2 has three meshes, Lod0 to Lod2, and all six share the single
        /// MagMaterial.
        /// </summary>
        [System.Serializable]
        [Il2CppDummyDll.TokenAttribute(Token = "0x2000028")]
        public struct MagazineModelViewInfo
        {
            [Il2CppDummyDll.TokenAttribute(Token = "0x4000288")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
            public EntityType WeaponId;

            /// <summary>
            /// AssetType(typeof(Mesh)) tags each of the six mesh references with the Mesh type.
            /// </summary>
            [Il2CppDummyDll.TokenAttribute(Token = "0x4000289")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8")]
            [AssetType(typeof(Mesh))]
            public AssetRef Mag1Lod0;

            [Il2CppDummyDll.TokenAttribute(Token = "0x400028A")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
            [AssetType(typeof(Mesh))]
            public AssetRef Mag1Lod1;

            [Il2CppDummyDll.TokenAttribute(Token = "0x400028B")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
            [AssetType(typeof(Mesh))]
            public AssetRef Mag1Lod2;

            [Il2CppDummyDll.TokenAttribute(Token = "0x400028C")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x38")]
            [AssetType(typeof(Mesh))]
            public AssetRef Mag2Lod0;

            [Il2CppDummyDll.TokenAttribute(Token = "0x400028D")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x48")]
            [AssetType(typeof(Mesh))]
            public AssetRef Mag2Lod1;

            [Il2CppDummyDll.TokenAttribute(Token = "0x400028E")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x58")]
            [AssetType(typeof(Mesh))]
            public AssetRef Mag2Lod2;

            /// <summary>
            /// This is the only reference in the struct tagged with the Material type rather than
            /// Mesh.
            /// </summary>
            [Il2CppDummyDll.TokenAttribute(Token = "0x400028F")]
            [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x68")]
            [AssetType(typeof(Material))]
            public AssetRef MagMaterial;
        }
    }
}
