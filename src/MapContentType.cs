/*
 * A single-member enum whose only value, Map, is 0 and also the default.
 */
using Il2CppDummyDll;

[Token(Token = "0x200006A")]
public enum MapContentType
{
	[Token(Token = "0x400048C")]
	Map
}
