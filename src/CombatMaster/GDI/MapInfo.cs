/*
 * Describes a map entry that Unity can create as an asset from the editor's Create menu, under the
 * CombatMaster/GDI path and with a default file name of MapInfo. EntityType tags it as the Map
 * category. It holds a scene reference in Scene and a sprite-typed asset reference in _mapArtwork.
 * It also exposes a MapArtwork property and thirty numbered sprite getters. None of these
 * accessors reads either field: each one returns null, so callers get no sprite and must handle
 * that result.
 */
using System;
using CombatMaster.GDI;
using Telnovik.AssetBundles;
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.GDI
{
	// Token: 0x0200006B RID: 107
	[Serializable]
	[Token(Token = "0x200006B")]
	[EntityType(EntityType.Category.Map, 0)]
	[CreateAssetMenu(fileName = "MapInfo", menuName = "CombatMaster/GDI/MapInfo", order = 0)]
	public class MapInfo : TypeInfo
	{
		// Token: 0x17000043 RID: 67
		[Token(Token = "0x17000043")]
		public Sprite MapArtwork
		{
			// The getter does not read _mapArtwork, even though that field is marked as holding a
			// Sprite. A caller that assigns the result to a component's sprite slot leaves that
			// slot empty rather than showing the map's artwork.
			[Token(Token = "0x6000548")]
			[Address(RVA = "0x381EFA0", Offset = "0x381E3A0", VA = "0x18381EFA0")]
			get
			{
				return null;
			}
		}

		// Token: 0x0400048D RID: 1165
		[Token(Token = "0x400048D")]
		[FieldOffset(Offset = "0x28")]
		public AssetRefScene Scene;

		// Token: 0x0400048E RID: 1166
		[Token(Token = "0x400048E")]
		[FieldOffset(Offset = "0x38")]
		[SerializeField]
		[AssetType(typeof(Sprite))]
		private AssetRef _mapArtwork;

		/// <summary>
		/// GetSprite01 through GetSprite30 share one shape: they take no parameters, read no state
		/// and return null. The number in the name is the only difference between them, so a caller
		/// that picks one by index gets the same null for 1 as for 30.
		/// </summary>
		[Token(Token = "0x600053A")]
		[Address(RVA = "0x381EDA0", Offset = "0x381E1A0", VA = "0x18381EDA0")]
		public Sprite GetSprite01()
		{
			// Reading a member of the result, such as its texture or rect, throws
			// NullReferenceException. Test it against null first, using Unity's overridden
			// equality for Object.
			return null;
		}

		[Token(Token = "0x600053B")]
		[Address(RVA = "0x381ED60", Offset = "0x381E160", VA = "0x18381ED60")]
		public Sprite GetSprite02()
		{
			return null;
		}

		[Token(Token = "0x600053C")]
		[Address(RVA = "0x381EBA0", Offset = "0x381DFA0", VA = "0x18381EBA0")]
		public Sprite GetSprite03()
		{
			return null;
		}

		[Token(Token = "0x600053D")]
		[Address(RVA = "0x381E820", Offset = "0x381DC20", VA = "0x18381E820")]
		public Sprite GetSprite04()
		{
			return null;
		}

		[Token(Token = "0x600053E")]
		[Address(RVA = "0x381EDE0", Offset = "0x381E1E0", VA = "0x18381EDE0")]
		public Sprite GetSprite05()
		{
			return null;
		}

		[Token(Token = "0x600053F")]
		[Address(RVA = "0x381EE20", Offset = "0x381E220", VA = "0x18381EE20")]
		public Sprite GetSprite06()
		{
			return null;
		}

		[Token(Token = "0x6000540")]
		[Address(RVA = "0x381E8E0", Offset = "0x381DCE0", VA = "0x18381E8E0")]
		public Sprite GetSprite07()
		{
			return null;
		}

		[Token(Token = "0x6000541")]
		[Address(RVA = "0x381EAA0", Offset = "0x381DEA0", VA = "0x18381EAA0")]
		public Sprite GetSprite08()
		{
			return null;
		}

		[Token(Token = "0x6000543")]
		[Address(RVA = "0x381E860", Offset = "0x381DC60", VA = "0x18381E860")]
		public Sprite GetSprite09()
		{
			return null;
		}

		[Token(Token = "0x6000544")]
		[Address(RVA = "0x381E960", Offset = "0x381DD60", VA = "0x18381E960")]
		public Sprite GetSprite10()
		{
			return null;
		}

		[Token(Token = "0x6000545")]
		[Address(RVA = "0x381EAE0", Offset = "0x381DEE0", VA = "0x18381EAE0")]
		public Sprite GetSprite11()
		{
			return null;
		}

		[Token(Token = "0x6000546")]
		[Address(RVA = "0x381E9E0", Offset = "0x381DDE0", VA = "0x18381E9E0")]
		public Sprite GetSprite12()
		{
			return null;
		}

		[Token(Token = "0x6000547")]
		[Address(RVA = "0x381ED20", Offset = "0x381E120", VA = "0x18381ED20")]
		public Sprite GetSprite13()
		{
			return null;
		}

		/// <summary>
		/// GetSprite14 also ignores the serialized fields. Editing _mapArtwork or Scene in the
		/// inspector leaves its result at null.
		/// </summary>
		[Token(Token = "0x6000549")]
		[Address(RVA = "0x381EA60", Offset = "0x381DE60", VA = "0x18381EA60")]
		public Sprite GetSprite14()
		{
			return null;
		}

		[Token(Token = "0x600054A")]
		[Address(RVA = "0x381EB60", Offset = "0x381DF60", VA = "0x18381EB60")]
		public Sprite GetSprite15()
		{
			return null;
		}

		[Token(Token = "0x600054B")]
		[Address(RVA = "0x381EB20", Offset = "0x381DF20", VA = "0x18381EB20")]
		public Sprite GetSprite16()
		{
			return null;
		}

		[Token(Token = "0x600054C")]
		[Address(RVA = "0x381E8A0", Offset = "0x381DCA0", VA = "0x18381E8A0")]
		public Sprite GetSprite17()
		{
			return null;
		}

		[Token(Token = "0x600054D")]
		[Address(RVA = "0x381EC20", Offset = "0x381E020", VA = "0x18381EC20")]
		public Sprite GetSprite18()
		{
			return null;
		}

		[Token(Token = "0x600054E")]
		[Address(RVA = "0x381E9A0", Offset = "0x381DDA0", VA = "0x18381E9A0")]
		public Sprite GetSprite19()
		{
			return null;
		}

		[Token(Token = "0x600054F")]
		[Address(RVA = "0x381EBE0", Offset = "0x381DFE0", VA = "0x18381EBE0")]
		public Sprite GetSprite20()
		{
			return null;
		}

		[Token(Token = "0x6000550")]
		[Address(RVA = "0x381ECE0", Offset = "0x381E0E0", VA = "0x18381ECE0")]
		public Sprite GetSprite21()
		{
			return null;
		}

		[Token(Token = "0x6000551")]
		[Address(RVA = "0x381EE60", Offset = "0x381E260", VA = "0x18381EE60")]
		public Sprite GetSprite22()
		{
			return null;
		}

		[Token(Token = "0x6000552")]
		[Address(RVA = "0x381EEA0", Offset = "0x381E2A0", VA = "0x18381EEA0")]
		public Sprite GetSprite23()
		{
			return null;
		}

		[Token(Token = "0x6000553")]
		[Address(RVA = "0x381EEE0", Offset = "0x381E2E0", VA = "0x18381EEE0")]
		public Sprite GetSprite24()
		{
			// The result does not depend on the asset instance, so two different MapInfo assets
			// return the same null from GetSprite24.
			return null;
		}

		[Token(Token = "0x6000554")]
		[Address(RVA = "0x381EC60", Offset = "0x381E060", VA = "0x18381EC60")]
		public Sprite GetSprite25()
		{
			return null;
		}

		[Token(Token = "0x6000555")]
		[Address(RVA = "0x381EA20", Offset = "0x381DE20", VA = "0x18381EA20")]
		public Sprite GetSprite26()
		{
			return null;
		}

		[Token(Token = "0x6000556")]
		[Address(RVA = "0x381EF60", Offset = "0x381E360", VA = "0x18381EF60")]
		public Sprite GetSprite27()
		{
			return null;
		}

		[Token(Token = "0x6000557")]
		[Address(RVA = "0x381EF20", Offset = "0x381E320", VA = "0x18381EF20")]
		public Sprite GetSprite28()
		{
			return null;
		}

		[Token(Token = "0x6000558")]
		[Address(RVA = "0x381E920", Offset = "0x381DD20", VA = "0x18381E920")]
		public Sprite GetSprite29()
		{
			return null;
		}

		[Token(Token = "0x6000559")]
		[Address(RVA = "0x381ECA0", Offset = "0x381E0A0", VA = "0x18381ECA0")]
		public Sprite GetSprite30()
		{
			// This is the last getter in the numbered series. A loop that gathers all thirty
			// results yields thirty nulls, so any list built from them needs a null check before
			// its entries are shown or counted as valid sprites.
			return null;
		}
	}
}
