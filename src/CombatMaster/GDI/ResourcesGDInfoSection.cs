/*
 * Unity asset section that holds resource design data: bullet resource infos gathered at fill
 * time, double-XP token entity types, the self-revive and gas mask item types, and integer prices
 * edited in the inspector with the defaults shown. FillInfo must run before BulletsResourceInfos
 * is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable]
    [CreateAssetMenu(fileName = "ResourcesGDInfoSection", menuName = "CombatMaster/GDI/Sections/ResourcesGDInfoSection")]
    public class ResourcesGDInfoSection: GdInfoSection
    {
        public List<BulletsResourceInfo> BulletsResourceInfos { get; private set; }

        /// <summary>
        /// BulletsResourceInfos is not serialized and has no initializer, so it stays null until
        /// this runs; it is assigned from InfosOf before the base fill runs.
        /// </summary>
        public override void FillInfo(GDInfoRuntime runtime)
        {
            BulletsResourceInfos = InfosOf<BulletsResourceInfo>();
            base.FillInfo(runtime);
        }

        [field: SerializeField] public List<EntityType> DoubleXpTokens { get; private set; } = new();

        [EntityTypeFilter(EntityType.Category.Resource, 15)]
        [field: SerializeField] public EntityType SelfReviveItem = EntityType.SelfReviveResource;
        [Header("Buy Station")]
        [EntityTypeFilter(EntityType.Category.Resource, 15)]
        [field: SerializeField] public EntityType BuyStationGasMaskItem = EntityType.BuyStationGasMaskResource;

        [field: SerializeField][field: Space(10)] public int DemonSlayerArmorPlatePrice = 200;
        [field: SerializeField] public int DemonSlayerLoadoutDropPrice = 500;
        [field: SerializeField] public int DemonSlayerMinigunPrice = 1000;
        [field: SerializeField] public int DemonSlayerAtomicPrice = 1500;
        [field: SerializeField] public int DemonSlayerAmmoKitPrice = 250;
        [field: SerializeField] public int DemonSlayerAntidotePrice = 300;
        [field: SerializeField] public int DemonSlayerAdrenalineShotPrice = 500;
        [field: SerializeField][field: Space(10)] public int ArmorPlatePrice = 100;
        [field: SerializeField] public int GasMaskPrice = 100;
        [field: SerializeField] public int SelfRevivePrice = 100;
        [field: SerializeField] public int LoadoutDropPrice = 500;

        /// <summary>
        /// Not serialized and filled nowhere in this class, so it starts as an empty dictionary on
        /// each instance.
        /// </summary>
        public Dictionary<byte, byte> BitsElementByCategory { get; private set; } = new();
    }
}
