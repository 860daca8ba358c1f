/*
 * Unity component, one per GameObject and active in edit mode, holding a scene reference,
 * hierarchy color and auto-load flags.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace Telnovik.SubScenes
{
	[ExecuteAlways]
	[DisallowMultipleComponent]
	public class SubScene : MonoBehaviour
	{
		/// <summary>
		/// Bit flags combine, e.g. InEditor | InPlayer = 3.
		/// </summary>
		[Flags]
		public enum AutoLoadBehavior : byte
		{
			InEditor = 1,
			InPlayer = 2,
			MergeOnBuild = 4
		}

		[SerializeField] private AssetRefScene _sceneRef;
		[SerializeField] private Color _hierarchyColor;
		[SerializeField] private AutoLoadBehavior _autoLoadBehavior;
	}
}
