/*
 * Component whose only content is inspector-set options: an output file name, three integer
 * distances and a spherical-culling flag. The fields are private with SerializeField, so they can
 * be edited in the inspector but are not reachable from other classes.
 */
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.Utils
{
	[Token(Token = "0x2000031")]
	public class MapScreenshotMaker : MonoBehaviour
	{
		[Token(Token = "0x40000F5")]
		[SerializeField]
		[FieldOffset(Offset = "0x18")]
		private string _fileName;

		[Token(Token = "0x40000F6")]
		[SerializeField]
		[FieldOffset(Offset = "0x20")]
		private int _shortDistance;

		[Token(Token = "0x40000F7")]
		[SerializeField]
		[FieldOffset(Offset = "0x24")]
		private int _midDistance;

		[Token(Token = "0x40000F8")]
		[SerializeField]
		[FieldOffset(Offset = "0x28")]
		private int _longDistance;

		[Token(Token = "0x40000F9")]
		[SerializeField]
		[FieldOffset(Offset = "0x2C")]
		private bool _cullSpherical;
	}
}
