/*
 * Holds serializable configuration for randomizing a weapon drop: which weapon entities qualify,
 * how each arsenal category is weighted, the range of attachment counts, and chances for
 * blueprint, camo, detail color and reticle. It has fields only and no logic, so how these values
 * are read is up to the calling code.
 */
using System;
using System.Collections.Generic;
using Telnovik.Utils;
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable]
    [Token(Token = "0x2000114")]
    public struct WeaponDropRandomizer
    {
    	[Serializable]
    	[Token(Token = "0x2000115")]
    	public struct ArsenalCategoryWeight
    	{
    		[Token(Token = "0x4000852")]
    		[FieldOffset(Offset = "0x0")]
    		public WeaponCategory ArsenalCategory;

    		/// <summary>
    		/// Serialized but private, so the inspector can edit it while code can only read it
    		/// through Weight; Unity's Range limits the inspector slider to 0–100 but not values
    		/// set otherwise.
    		/// </summary>
    		[Token(Token = "0x4000853")]
    		[FieldOffset(Offset = "0x4")]
    		[SerializeField]
    		[Range(0f, 100f)]
    		private int _weight;

    		[Token(Token = "0x170000F4")]
    		public int Weight
    		{
    			[Token(Token = "0x6000CE3")]
    			[Address(RVA = "0x690D10", Offset = "0x690110", VA = "0x180690D10", Slot = "4")]
    			get
    			{
    				return _weight;
    			}
    		}
    	}

    	/// <summary>
    	/// The attribute limits selection to the Weapon entity category, child types included.
    	/// </summary>
    	[Token(Token = "0x4000850")]
    	[FieldOffset(Offset = "0x18")]
    	[EntityType(EntityType.Category.Weapon, IncludeChildren = true)]
    	public EntityType Weapon;

    	[Token(Token = "0x4000851")]
    	[FieldOffset(Offset = "0x20")]
    	public List<ArsenalCategoryWeight> ArsenalCategoryWeights;

    	/// <summary>
    	/// The chance fields share a 0–100 inspector scale.
    	/// </summary>
    	[Token(Token = "0x400084B")]
    	[FieldOffset(Offset = "0x0")]
    	[Range(0f, 100f)]
    	public int HasBlueprintChance;

    	/// <summary>
    	/// MinMax bounds the count range to 0 through 6.
    	/// </summary>
    	[Token(Token = "0x400084C")]
    	[FieldOffset(Offset = "0x4")]
    	[MinMax(0, 6)]
    	public Telnovik.Utils.RangeInt AttachmentCount;

    	[Token(Token = "0x400084D")]
    	[FieldOffset(Offset = "0xC")]
    	[Range(0f, 100f)]
    	public int HasCamoChance;

    	[Token(Token = "0x400084E")]
    	[FieldOffset(Offset = "0x10")]
    	[Range(0f, 100f)]
    	public int HasDetailColorChance;

    	[Token(Token = "0x400084F")]
    	[FieldOffset(Offset = "0x14")]
    	[Range(0f, 100f)]
    	public int HasReticleChance;
    }
}
