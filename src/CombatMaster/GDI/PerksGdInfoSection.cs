/*
 * Game-data section that exposes the battle perk infos gathered when Initialize runs, plus an
 * akimbo sprite loaded through an asset reference.
 */
using System.Collections.Generic;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "PerksGdInfoSection", menuName = "CombatMaster/GDI/Sections/PerksGdInfoSection")]
    public class PerksGdInfoSection : GdInfoSection
    {
        /// <summary>
        /// Not serialized; stays null until Initialize assigns it, so BattlePerks reads null before
        /// then.
        /// </summary>
        private List<BattlePerkInfo> _battlePerks;
        
        [SerializeField][AssetType(typeof(Sprite))]
        private AssetRef _akimboIcon;

        private Dictionary<byte, byte> _bitsElementByCategory;
        
        public List<BattlePerkInfo> BattlePerks
        {
            get => _battlePerks;
            private set => _battlePerks = value;
        }

        /// <summary>
        /// Resolves the sprite through the asset reference on every read; nothing is cached here.
        /// </summary>
        public Sprite AkimboIcon => _akimboIcon.Asset<Sprite>();

        public Dictionary<byte, byte> BitsElementByCategory
        {
            get => _bitsElementByCategory;
            private set => _bitsElementByCategory = value;
        }

        public override void Initialize(GDInfoRuntime runtime)
        {
            base.Initialize(runtime);
            // Each call to Initialize replaces the list rather than appending to it.
            BattlePerks = InfosOf<BattlePerkInfo>();
        }
    }
}
