/*
 * Declares attributes for tagging data. EntityTypeAttribute passes an entity category and
 * subcategory to its filter base. Three Unity property attributes mark fields as read-only, as
 * bounded by a min and max, or as highlighted with a flags switch.
 */
using System;

namespace CombatMaster.GDI
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field)]
    public class EntityTypeAttribute : EntityTypeFilterAttribute
    {
        /// <summary>
        /// When omitted, the subcategory defaults to 0.
        /// </summary>
        public EntityTypeAttribute(EntityType.Category category, byte subCategory = 0) : base(category, subCategory) { }
    }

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
