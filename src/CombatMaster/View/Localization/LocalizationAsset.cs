/*
 * Stores one language's text as a Unity ScriptableObject asset: a serialized language code and a
 * serialized array of key and value string pairs, with a dictionary field held beside them outside
 * serialization. Code hands back the stored code directly, and Locale turns it into a .NET
 * CultureInfo each time it is read. The lookup members take a key and give back text, either
 * through an out parameter with a found flag or as a returned string. A nested static Importer
 * takes an asset together with rows of string arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace CombatMaster.View.Localization;
[global::Il2CppDummyDll.Token(Token = "0x20002BA")]
public class LocalizationAsset : ScriptableObject
{
	/// <summary>
	/// Unity serializes this struct only because it is marked Serializable, so each element of the
	/// asset's pair array keeps its own Key and Value strings; nothing here stops two entries from
	/// sharing a Key.
	/// </summary>
	[Serializable]
	[global::Il2CppDummyDll.Token(Token = "0x20002BB")]
	public struct Pair
	{
		[global::Il2CppDummyDll.Token(Token = "0x4000EDA")]
		[global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
		public string Key;

		[global::Il2CppDummyDll.Token(Token = "0x4000EDB")]
		[global::Il2CppDummyDll.FieldOffset(Offset = "0x8")]
		public string Value;
	}

	/// <summary>
	/// SerializeField lets Unity store this private field in the asset and show it in the
	/// inspector; Code and Locale read it, and no member shown here assigns it.
	/// </summary>
	[SerializeField]
	[global::Il2CppDummyDll.Token(Token = "0x4000ED7")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	private string _code;

	/// <summary>
	/// The asset's entries, kept in the order Unity serialized them, since SerializeField makes
	/// this private array part of the saved asset.
	/// </summary>
	[SerializeField]
	[global::Il2CppDummyDll.Token(Token = "0x4000ED8")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
	private Pair[] _strings;

	/// <summary>
	/// This field lacks SerializeField, and Unity does not serialize a Dictionary in any case, so
	/// it is never saved with the asset and is null each time the asset is loaded.
	/// </summary>
	[global::Il2CppDummyDll.Token(Token = "0x4000ED9")]
	[global::Il2CppDummyDll.FieldOffset(Offset = "0x28")]
	private Dictionary<string, string> _cache;

	/// <summary>
	/// Read-only from code: with no setter, only Unity serialization of _code decides the value.
	/// </summary>
	[global::Il2CppDummyDll.Token(Token = "0x170006D9")]
	public string Code
	{
		[global::Il2CppDummyDll.Token(Token = "0x6003797")]
		[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
		get
		{
			return _code;
		}
	}

	/// <summary>
	/// GetCultureInfo returns a cached, read-only culture for a name such as "en-US". It throws
	/// ArgumentNullException when _code is null and CultureNotFoundException when the code names no
	/// known culture, so a bad code surfaces on each read of Locale rather than when the asset
	/// loads.
	/// </summary>
	public System.Globalization.CultureInfo Locale => System.Globalization.CultureInfo.GetCultureInfo(_code);

	[global::Il2CppDummyDll.Token(Token = "0x170006DA")]
	public Pair[] Strings
	{
		[global::Il2CppDummyDll.Token(Token = "0x60037A5")]
		[global::Il2CppDummyDll.Address(RVA = "0x5666B0", Offset = "0x565AB0", VA = "0x1805666B0")]
		get
		{
			return null;
		}
	}

	/// <summary>
	/// value is assigned before returning because C# requires every out parameter to be set on each
	/// return path; as written, the call yields false with value null for any key.
	/// </summary>
	[global::Il2CppDummyDll.Token(Token = "0x6003794")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A970D0", Offset = "0x3A964D0", VA = "0x183A970D0")]
	public bool TryGetString(string key, out string value)
	{
		value = null;
		return default(bool);
	}

	/// <summary>
	/// Same calling contract as the other Try methods: callers should read value only after a true
	/// result.
	/// </summary>
	[global::Il2CppDummyDll.Token(Token = "0x6003795")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97380", Offset = "0x3A96780", VA = "0x183A97380")]
	public bool TryGetValue(string key, out string value)
	{
		value = null;
		return default(bool);
	}

	[global::Il2CppDummyDll.Token(Token = "0x6003796")]
	[global::Il2CppDummyDll.Address(RVA = "0x5666B0", Offset = "0x565AB0", VA = "0x1805666B0")]
	public Pair[] GetStrings()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x6003798")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97BD0", Offset = "0x3A96FD0", VA = "0x183A97BD0")]
	private void BuildCache()
	{
	}

	/// <summary>
	/// Unlike the Try methods, this form has no separate found flag, so a caller cannot tell a
	/// missing key from a null result by the return value alone.
	/// </summary>
	[global::Il2CppDummyDll.Token(Token = "0x6003799")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97FB0", Offset = "0x3A973B0", VA = "0x183A97FB0")]
	public string GetString(string key)
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x600379A")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97D10", Offset = "0x3A97110", VA = "0x183A97D10")]
	private void EnsureCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x600379B")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A96E10", Offset = "0x3A96210", VA = "0x183A96E10")]
	public bool TryGetTranslation(string key, out string value)
	{
		value = null;
		return default(bool);
	}

	[global::Il2CppDummyDll.Token(Token = "0x600379C")]
	[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
	public string GetCode()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x600379D")]
	[global::Il2CppDummyDll.Address(RVA = "0x5666B0", Offset = "0x565AB0", VA = "0x1805666B0")]
	public Pair[] GetPairs()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x600379E")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97690", Offset = "0x3A96A90", VA = "0x183A97690")]
	private void FillCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x600379F")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A972B0", Offset = "0x3A966B0", VA = "0x183A972B0")]
	public bool TryFind(string key, out string value)
	{
		value = null;
		return default(bool);
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A0")]
	[global::Il2CppDummyDll.Address(RVA = "0x5666B0", Offset = "0x565AB0", VA = "0x1805666B0")]
	public Pair[] GetEntries()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A1")]
	[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
	public string GetLanguageCode()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A2")]
	[global::Il2CppDummyDll.Address(RVA = "0x5666B0", Offset = "0x565AB0", VA = "0x1805666B0")]
	public Pair[] GetStringPairs()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A3")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A981C0", Offset = "0x3A975C0", VA = "0x183A981C0")]
	public string Translate(string key)
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A4")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A96C80", Offset = "0x3A96080", VA = "0x183A96C80")]
	private void ResetCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A6")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97930", Offset = "0x3A96D30", VA = "0x183A97930")]
	private void RebuildCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A7")]
	[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
	public string GetLocaleCode()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037A9")]
	[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
	public string GetCultureCode()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037AA")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97E50", Offset = "0x3A97250", VA = "0x183A97E50")]
	private void InitializeCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037AB")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97FF0", Offset = "0x3A973F0", VA = "0x183A97FF0")]
	public bool TryLookup(string key, out string value)
	{
		value = null;
		return default(bool);
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037AC")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A977D0", Offset = "0x3A96BD0", VA = "0x183A977D0")]
	private void ClearCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037AD")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97A90", Offset = "0x3A96E90", VA = "0x183A97A90")]
	private void PrepareCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037AE")]
	[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
	public string GetLanguage()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037AF")]
	[global::Il2CppDummyDll.Address(RVA = "0x5666B0", Offset = "0x565AB0", VA = "0x1805666B0")]
	public Pair[] GetEntryArray()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037B0")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A97550", Offset = "0x3A96950", VA = "0x183A97550")]
	private void WarmCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037B1")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A96EE0", Offset = "0x3A962E0", VA = "0x183A96EE0")]
	public bool TryResolve(string key, out string value)
	{
		value = null;
		return default(bool);
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037B2")]
	[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
	public string GetLocale()
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037B3")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A96B40", Offset = "0x3A95F40", VA = "0x183A96B40")]
	private void RefreshCache()
	{
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037B4")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A981C0", Offset = "0x3A975C0", VA = "0x183A981C0")]
	public string Localize(string key)
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037B5")]
	[global::Il2CppDummyDll.Address(RVA = "0x3A96DD0", Offset = "0x3A961D0", VA = "0x183A96DD0")]
	public string GetValue(string key)
	{
		return null;
	}

	[global::Il2CppDummyDll.Token(Token = "0x60037B6")]
	[global::Il2CppDummyDll.Address(RVA = "0x574F40", Offset = "0x574340", VA = "0x180574F40")]
	public string GetCodeValue()
	{
		return null;
	}

	/// <summary>
	/// As a type nested inside LocalizationAsset, this static class can reach the asset's private
	/// fields, such as _code and _strings, without going through public members.
	/// </summary>
	[global::Il2CppDummyDll.Token(Token = "0x20002BC")]
	public static class Importer
	{
		/// <summary>
		/// rows is a jagged array, so each inner row may hold a different number of cells; the
		/// method returns nothing, so its only output can be changes to the asset it is given.
		/// </summary>
		[global::Il2CppDummyDll.Token(Token = "0x60037B7")]
		[global::Il2CppDummyDll.Address(RVA = "0x3AAC2B0", Offset = "0x3AAB6B0", VA = "0x183AAC2B0")]
		public static void Import(LocalizationAsset asset, string[][] rows)
		{
		}
	}
}
