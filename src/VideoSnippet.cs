/*
 * Holds one video entry read from JSON. Newtonsoft.Json fills the url, title, channel title, view
 * count and publish-date string through their JsonProperty marks, and callers read them as public
 * fields. The PublishedAt property and each numbered GetPublishedAt method return a null DateTime?
 * and read none of the fields, so the text in videoPublishedAt is never turned into a date here.
 * Being a struct, each copy carries its own field values, and a default instance has null strings
 * and a zero view count.
 */
using System;
using Il2CppDummyDll;
using Newtonsoft.Json;

[Token(Token = "0x200004E")]
public struct VideoSnippet
{
	/// <summary>
	/// Returns null whatever the fields hold, so a caller gets no date even when the JSON supplied
	/// one in videoPublishedAt.
	/// </summary>
	[Token(Token = "0x600062F")]
	[Address(RVA = "0x3AF5AE0", Offset = "0x3AF4EE0", VA = "0x183AF5AE0")]
	public DateTime? GetPublishedAt01()
	{
		// default(DateTime?) is the empty nullable, so HasValue is false and reading .Value on the
		// result throws InvalidOperationException; callers should test HasValue or use
		// GetValueOrDefault.
		return default(DateTime?);
	}

	[Token(Token = "0x6000630")]
	[Address(RVA = "0x3AF4FA0", Offset = "0x3AF43A0", VA = "0x183AF4FA0")]
	public DateTime? GetPublishedAt02()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000631")]
	[Address(RVA = "0x3AF5780", Offset = "0x3AF4B80", VA = "0x183AF5780")]
	public DateTime? GetPublishedAt03()
	{
		return default(DateTime?);
	}

	/// <summary>
	/// The getter gives the same null as the numbered methods, so code that switches from one of
	/// them to this property sees no change in result.
	/// </summary>
	[Token(Token = "0x17000058")]
	public DateTime? PublishedAt
	{
		[Token(Token = "0x6000632")]
		[Address(RVA = "0x3AF6CE0", Offset = "0x3AF60E0", VA = "0x183AF6CE0")]
		get
		{
			// No field is read here, so setting videoPublishedAt before the call has no effect on
			// what comes back.
			return default(DateTime?);
		}
	}

	[Token(Token = "0x6000633")]
	[Address(RVA = "0x3AF5300", Offset = "0x3AF4700", VA = "0x183AF5300")]
	public DateTime? GetPublishedAt04()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000634")]
	[Address(RVA = "0x3AF5D20", Offset = "0x3AF5120", VA = "0x183AF5D20")]
	public DateTime? GetPublishedAt05()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000635")]
	[Address(RVA = "0x3AF5660", Offset = "0x3AF4A60", VA = "0x183AF5660")]
	public DateTime? GetPublishedAt06()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000636")]
	[Address(RVA = "0x3AF63E0", Offset = "0x3AF57E0", VA = "0x183AF63E0")]
	public DateTime? GetPublishedAt07()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000637")]
	[Address(RVA = "0x3AF6740", Offset = "0x3AF5B40", VA = "0x183AF6740")]
	public DateTime? GetPublishedAt08()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000638")]
	[Address(RVA = "0x3AF58A0", Offset = "0x3AF4CA0", VA = "0x183AF58A0")]
	public DateTime? GetPublishedAt09()
	{
		return default(DateTime?);
	}

	/// <summary>
	/// Like the methods above it, this takes no arguments and reads no state, so calling it in any
	/// order or any number of times gives null each time.
	/// </summary>
	[Token(Token = "0x6000639")]
	[Address(RVA = "0x3AF50C0", Offset = "0x3AF44C0", VA = "0x183AF50C0")]
	public DateTime? GetPublishedAt10()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600063A")]
	[Address(RVA = "0x3AF4B20", Offset = "0x3AF3F20", VA = "0x183AF4B20")]
	public DateTime? GetPublishedAt11()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600063B")]
	[Address(RVA = "0x3AF6E00", Offset = "0x3AF6200", VA = "0x183AF6E00")]
	public DateTime? GetPublishedAt12()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600063C")]
	[Address(RVA = "0x3AF6980", Offset = "0x3AF5D80", VA = "0x183AF6980")]
	public DateTime? GetPublishedAt13()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600063D")]
	[Address(RVA = "0x3AF6F20", Offset = "0x3AF6320", VA = "0x183AF6F20")]
	public DateTime? GetPublishedAt14()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600063E")]
	[Address(RVA = "0x3AF6080", Offset = "0x3AF5480", VA = "0x183AF6080")]
	public DateTime? GetPublishedAt15()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600063F")]
	[Address(RVA = "0x3AF5E40", Offset = "0x3AF5240", VA = "0x183AF5E40")]
	public DateTime? GetPublishedAt16()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000640")]
	[Address(RVA = "0x3AF6860", Offset = "0x3AF5C60", VA = "0x183AF6860")]
	public DateTime? GetPublishedAt17()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000641")]
	[Address(RVA = "0x3AF6BC0", Offset = "0x3AF5FC0", VA = "0x183AF6BC0")]
	public DateTime? GetPublishedAt18()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000642")]
	[Address(RVA = "0x3AF5F60", Offset = "0x3AF5360", VA = "0x183AF5F60")]
	public DateTime? GetPublishedAt19()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000643")]
	[Address(RVA = "0x3AF59C0", Offset = "0x3AF4DC0", VA = "0x183AF59C0")]
	public DateTime? GetPublishedAt20()
	{
		return default(DateTime?);
	}

	/// <summary>
	/// The result does not depend on the struct's contents, so a default VideoSnippet and a fully
	/// deserialized one both return null.
	/// </summary>
	[Token(Token = "0x6000644")]
	[Address(RVA = "0x3AF4D60", Offset = "0x3AF4160", VA = "0x183AF4D60")]
	public DateTime? GetPublishedAt21()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000645")]
	[Address(RVA = "0x3AF4C40", Offset = "0x3AF4040", VA = "0x183AF4C40")]
	public DateTime? GetPublishedAt22()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000646")]
	[Address(RVA = "0x3AF7040", Offset = "0x3AF6440", VA = "0x183AF7040")]
	public DateTime? GetPublishedAt23()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000647")]
	[Address(RVA = "0x3AF61A0", Offset = "0x3AF55A0", VA = "0x183AF61A0")]
	public DateTime? GetPublishedAt24()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000648")]
	[Address(RVA = "0x3AF51E0", Offset = "0x3AF45E0", VA = "0x183AF51E0")]
	public DateTime? GetPublishedAt25()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000649")]
	[Address(RVA = "0x3AF7280", Offset = "0x3AF6680", VA = "0x183AF7280")]
	public DateTime? GetPublishedAt26()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600064A")]
	[Address(RVA = "0x3AF6620", Offset = "0x3AF5A20", VA = "0x183AF6620")]
	public DateTime? GetPublishedAt27()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600064B")]
	[Address(RVA = "0x3AF62C0", Offset = "0x3AF56C0", VA = "0x183AF62C0")]
	public DateTime? GetPublishedAt28()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600064C")]
	[Address(RVA = "0x3AF5C00", Offset = "0x3AF5000", VA = "0x183AF5C00")]
	public DateTime? GetPublishedAt29()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600064D")]
	[Address(RVA = "0x3AF5420", Offset = "0x3AF4820", VA = "0x183AF5420")]
	public DateTime? GetPublishedAt30()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600064E")]
	[Address(RVA = "0x3AF6AA0", Offset = "0x3AF5EA0", VA = "0x183AF6AA0")]
	public DateTime? GetPublishedAt31()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x600064F")]
	[Address(RVA = "0x3AF6500", Offset = "0x3AF5900", VA = "0x183AF6500")]
	public DateTime? GetPublishedAt32()
	{
		return default(DateTime?);
	}

	/// <summary>
	/// Returns null, matching every other GetPublishedAt method in this struct.
	/// </summary>
	[Token(Token = "0x6000650")]
	[Address(RVA = "0x3AF73A0", Offset = "0x3AF67A0", VA = "0x183AF73A0")]
	public DateTime? GetPublishedAt33()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000651")]
	[Address(RVA = "0x3AF4E80", Offset = "0x3AF4280", VA = "0x183AF4E80")]
	public DateTime? GetPublishedAt34()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000652")]
	[Address(RVA = "0x3AF7160", Offset = "0x3AF6560", VA = "0x183AF7160")]
	public DateTime? GetPublishedAt35()
	{
		return default(DateTime?);
	}

	[Token(Token = "0x6000653")]
	[Address(RVA = "0x3AF5540", Offset = "0x3AF4940", VA = "0x183AF5540")]
	public DateTime? GetPublishedAt36()
	{
		// null is the only value this method produces, so a null check on its result always takes
		// the missing-date branch.
		return default(DateTime?);
	}

	/// <summary>
	/// JsonProperty with no name maps this field to a JSON member named url; Newtonsoft matches
	/// that name case-insensitively when reading, and a missing member leaves the field null.
	/// </summary>
	[Token(Token = "0x4000196")]
	[FieldOffset(Offset = "0x0")]
	[JsonProperty]
	public string url;

	[Token(Token = "0x4000197")]
	[FieldOffset(Offset = "0x8")]
	[JsonProperty]
	public string title;

	/// <summary>
	/// Holds the channel name as the JSON gives it, with no trimming or checks, and stays null if
	/// the member is absent.
	/// </summary>
	[Token(Token = "0x4000198")]
	[FieldOffset(Offset = "0x10")]
	[JsonProperty]
	public string videoOwnerChannelTitle;

	/// <summary>
	/// An absent member leaves this at 0, so a zero count cannot be told apart from a missing one;
	/// a JSON number outside the int range makes deserialization fail instead of wrapping.
	/// </summary>
	[Token(Token = "0x4000199")]
	[FieldOffset(Offset = "0x18")]
	[JsonProperty]
	public int viewCount;

	/// <summary>
	/// The publish time is stored as raw text, so any format the JSON sends is accepted here, and
	/// nothing in this struct parses it into a DateTime.
	/// </summary>
	[Token(Token = "0x400019A")]
	[FieldOffset(Offset = "0x20")]
	[JsonProperty]
	public string videoPublishedAt;
}
