/*
 * Field attribute that stores a Type, which Unity property drawers can read through AssetType.
 */
using System;
using UnityEngine;

namespace Telnovik.AssetBundles
{
	[AttributeUsage(AttributeTargets.Field)]
	public class AssetTypeAttribute : PropertyAttribute
	{
		private readonly Type _assetType;
		public AssetTypeAttribute(Type assetType) => _assetType = assetType;
		public Type AssetType => _assetType;
	}
}
