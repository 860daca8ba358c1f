/*
 * Describes a scope attachment as an editor-creatable asset: reticle type, zoom, and 0..1 dampers
 * for recoil and forward movement. It also holds three ironsight sprites (front, triangle front,
 * back), each with pivot and rect-size vectors. Sprites are stored as AssetRef fields and exposed
 * as Sprite through getters.
 */
using System.Collections.Generic;
using Telnovik.AssetBundles;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "ScopeAttachmentInfo", menuName = "CombatMaster/GDI/ScopeAttachmentInfo")]
    public class ScopeAttachmentInfo : AttachmentInfo
    {
        public SightType ReticleType;
        public ScopeZoom AdsZoomType;
        public float ZoomFirePointVerticalOffset;
        public bool IsAim;

        /// <summary>
        /// The Range attribute limits the inspector slider to 0..1. Code that assigns the field
        /// directly is not limited.
        /// </summary>
        [Range(0, 1)] public float RecoilRotationDamper;
        [Range(0, 1)] public float RecoilPositionDamper;
        [Range(0, 1)] public float MoveForwardDamper;

        [SerializeField, AssetType(typeof(Sprite))] private AssetRef _ironsightFrontIcon;

        /// <summary>
        /// These vectors are serialized but hidden from the inspector, so they must be filled some
        /// other way.
        /// </summary>
        [HideInInspector] public Vector2 IronsightFrontPivot;
        [SerializeField, AssetType(typeof(Sprite))] private AssetRef _ironsightTriangleFrontIcon;

        [HideInInspector] public Vector2 IronsightTriangleFrontPivot;
        [SerializeField, AssetType(typeof(Sprite))] private AssetRef _ironsightBackIcon;

        [HideInInspector] public Vector2 IronsightBackPivot;

        [HideInInspector] public Vector2 IronsightFrontRectSize;

        [HideInInspector] public Vector2 IronsightTriangleFrontRectSize;

        [HideInInspector] public Vector2 IronsightBackRectSize;

        /// <summary>
        /// A missing sprite, or one whose name is exactly "None", counts as no front icon. The
        /// other two IsNone checks follow the same rule.
        /// </summary>
        public bool IsNoneIronsightFrontIcon => IronsightFrontIcon == null || IronsightFrontIcon.name == "None";

        public Sprite IronsightFrontIcon
        {
            get
            {
                return _ironsightFrontIcon;
            }
        }

        public bool IsNoneIronsightTriangleFrontIcon => IronsightTriangleFrontIcon == null || IronsightTriangleFrontIcon.name == "None";

        public Sprite IronsightTriangleFrontIcon
        {
            get
            {
                return _ironsightTriangleFrontIcon;
            }
        }

        public bool IsNoneIronsightBackIcon => IronsightBackIcon == null || IronsightBackIcon.name == "None";

        public Sprite IronsightBackIcon
        {
            get
            {
                return _ironsightBackIcon;
            }
        }

        /// <summary>
        /// Passes base entries through unchanged and adds no scope-specific stats.
        /// </summary>
        public override IEnumerable<ModificationStatsInfo> EnumModificationStatsInfo()
        {
            foreach (var e in base.EnumModificationStatsInfo())
            {
                yield return e;
            }
        }
    }
}
