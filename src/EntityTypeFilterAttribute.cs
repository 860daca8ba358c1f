/*
 * A Unity PropertyAttribute allowed on classes, structs and fields that carries the entity types
 * it accepts. The constructor builds a one-element allowedTypes array from a category and
 * subcategory, stored as the serializable SelectableEntityType pair.
 */
using System;
using CombatMaster.GDI;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200013C")]
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field)]
public class EntityTypeFilterAttribute : PropertyAttribute
{
	[Token(Token = "0x40008D8")]
	[FieldOffset(Offset = "0x10")]
	public SelectableEntityType[] allowedTypes;

	/// <summary>
	/// Being public fields, these can be set by named arguments where the attribute is applied;
	/// otherwise they stay false and 0.
	/// </summary>
	public bool AllowEmpty, AllowNone, AllowNull, Optional, IncludeChildren, hasForce;
	public int Index, Version;

	/// <summary>
	/// With subCategory omitted, passing category c yields one entry {c, 0}.
	/// </summary>
	public EntityTypeFilterAttribute(EntityType.Category category, byte subCategory = 0)
	{
		allowedTypes = new[] { new SelectableEntityType { Category = category, SubCategory = subCategory } };
	}
}

[Serializable]
public struct SelectableEntityType
{
	public EntityType.Category Category;
	public byte SubCategory;
}
