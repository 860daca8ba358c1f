using System;

namespace CombatMaster.GDI
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field)]
    public class EntityTypeAttribute : EntityTypeFilterAttribute
    {
        public EntityTypeAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { }
    }

    public sealed class EntityAttribute : EntityTypeAttribute { public EntityAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityInfoAttribute : EntityTypeAttribute { public EntityInfoAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class GdiEntityAttribute : EntityTypeAttribute { public GdiEntityAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityTypeBindingAttribute : EntityTypeAttribute { public EntityTypeBindingAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityTypeIdAttribute : EntityTypeAttribute { public EntityTypeIdAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class TypeInfoEntityAttribute : EntityTypeAttribute { public TypeInfoEntityAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityGroupAttribute : EntityTypeAttribute { public EntityGroupAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityResourceAttribute : EntityTypeAttribute { public EntityResourceAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityTypeRestrictionAttribute : EntityTypeAttribute { public EntityTypeRestrictionAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class TypeAttributeAttribute : EntityTypeAttribute { public TypeAttributeAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityConfigAttribute : EntityTypeAttribute { public EntityConfigAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class EntityCategoryAttribute : EntityTypeAttribute { public EntityCategoryAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class TypeInfoKeyAttribute : EntityTypeAttribute { public TypeInfoKeyAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }
    public sealed class CategoryAttribute : EntityTypeAttribute { public CategoryAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ReadOnlyAttribute : UnityEngine.PropertyAttribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MinMaxAttribute : UnityEngine.PropertyAttribute
    {
        public readonly int Min, Max;
        public MinMaxAttribute(int min, int max)
        {
            Min = min;
            Max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HighlightAttribute : UnityEngine.PropertyAttribute
    {
        public readonly bool IsFlags;
        public HighlightAttribute(bool isFlags) => IsFlags = isFlags;
    }
}
