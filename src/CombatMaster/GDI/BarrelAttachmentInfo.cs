using System;
using System.Collections.Generic;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
    /// <summary>
    /// Information object for AttachmentInfo instances that specifically attach to the barrel.
    /// Included variables: IsSilencer, DisableIronsights and IsAttachment2DOverlay
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = "BarrelAttachmentInfo", menuName = "CombatMaster/GDI/BarrelAttachmentInfo")]
    public class BarrelAttachmentInfo : AttachmentInfo
    {
        /// <summary>
        /// Private but serialized, so the asset is set in the inspector while code can only read it
        /// through UiPrefab.
        /// </summary>
        [SerializeField][AssetType(typeof(GameObject))] private AssetRef _uiPrefab;
        
        public bool IsSilencer;
        public bool DisableIronsights;
        public bool IsAttachment2DOverlay;

        public AssetRef UiPrefab => _uiPrefab;

        /// <summary>
        /// Passes the base list through unchanged; the barrel flags above add no calculation stats.
        /// </summary>
        public override IEnumerable<ModificationStatsInfo> InfoForCalculations => base.InfoForCalculations;
    }
}
