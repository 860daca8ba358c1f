/*
 * Component that stores a root bone, a source SkinnedMeshRenderer and two name strings, all set in
 * the inspector. RequireComponent makes Unity add a SkinnedMeshRenderer to the object if it has
 * none. ExecuteInEditMode makes the component's Unity callbacks run in the editor as well as in
 * play mode.
 */
using Il2CppDummyDll;
using UnityEngine;

namespace Telnovik.Utils
{
	[Token(Token = "0x2000006")]
	[ExecuteInEditMode]
	[RequireComponent(typeof(SkinnedMeshRenderer))]
	public class SkinnedMeshBonesUpdater : MonoBehaviour
	{
		[Token(Token = "0x4000010")]
		[SerializeField]
		[FieldOffset(Offset = "0x18")]
		private Transform _rootBone;

		[Token(Token = "0x4000011")]
		[SerializeField]
		[FieldOffset(Offset = "0x20")]
		private SkinnedMeshRenderer _original;

		[Token(Token = "0x4000012")]
		[SerializeField]
		[FieldOffset(Offset = "0x28")]
		private string _oldName;

		[Token(Token = "0x4000013")]
		[SerializeField]
		[FieldOffset(Offset = "0x30")]
		private string _newName;
	}
}
