/*
 * Defines a Unity data asset for a stock connector attachment that can be created from the asset
 * menu. It adds one serialized reference, marked as a GameObject asset, to the base attachment
 * data and exposes it read-only.
 */
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using Il2CppDummyDll;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace CombatMaster.GDI
{
    [CreateAssetMenuAttribute(fileName = "StockConnectorAttachmentInfo", menuName = "CombatMaster/GDI/StockConnectorAttachmentInfo")]
    [Serializable]
    [Token(Token = "0x2000034")]
    [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.StockConnector)]
    public class StockConnectorAttachmentInfo : AttachmentInfo
    {
        /// <summary>
        /// Assigned in the inspector through SerializeField, since nothing in the code writes it.
        /// </summary>
        [FieldOffset(Offset = "0xE0")]
        [SerializeField]
        [AssetType(typeof(GameObject))]
        [Token(Token = "0x40002BE")]
        private AssetRef _uiPrefab;

        [Token(Token = "0x17000030")]
        public AssetRef UiPrefab
        {
            [Token(Token = "0x6000243")]
            [Address(RVA = "0x3371100", Offset = "0x3370500", VA = "0x183371100")]
            get
            {
                return _uiPrefab;
            }
        }

        [Address(RVA = "0x37F6D20", Offset = "0x37F6120", VA = "0x1837F6D20")]
        [Token(Token = "0x600024C")]
        public StockConnectorAttachmentInfo()
        {
        }
    }
}
