/*
 * Abstract serializable base for data assets, holding an EntityType whose Id is exposed under two
 * property names, plus empty virtual hooks and a sprite loader that skips unset asset references.
 */
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    public abstract class TypeInfo : GdiScriptable
    {
        
        [Header("Item Info:")]
        [ReadOnly]
        [SerializeField]
        protected EntityType _id;

        public EntityType Type => _id;
        public uint Id => _id.Id;
        public uint ID => Id;
        public virtual void NewType(GDInfoRuntime runtime) { }
        protected virtual void InitializeTexts() { }

        public virtual void InitWithGDInfo(GDInfoRuntime info) { }

        /// <summary>
        /// Returns 0 whatever the flags are.
        /// </summary>
        public ushort GetChallengeTargetValue(bool isPrefix = false, bool isIgnorePrestige = false) => 0;

        protected Sprite GetAssetOrDefault(AssetRef assetRef) => assetRef.IsNone ? null : assetRef.LoadSprite();
    }
}
