using CombatMaster.GDI;

namespace CombatMaster.ExData
{
    public static class CamoAttachmentInfoExtensions
    {
        public static EntityType GetEntityType(this TypeInfo info) => info.Type;

        extension(CamoAttachmentInfo camo)
        {
            /// <summary>The camo's category: its camo type.</summary>
            public string CategoryName => camo.CamoType.ToString();

            public string Name => camo.name;
        }
    }
}
