/*
 * Adds GetEntityType to any TypeInfo. An extension block also gives CamoAttachmentInfo a
 * CategoryName and a Name property.
 */
using CombatMaster.GDI;

namespace CombatMaster.ExData
{
    public static class CamoAttachmentInfoExtensions
    {
        public static EntityType GetEntityType(this TypeInfo info) => info.Type;

        extension(CamoAttachmentInfo camo)
        {
            public string CategoryName => camo.CamoType.ToString();

            public string Name => camo.name;
        }
    }
}
