/*
 * Holds a serialized array of bundle names and exposes both the raw array and a cleaned copy of
 * it.
 */
using System;
using System.Linq;

using UnityEngine;

namespace Telnovik.AssetBundles
{
	[Serializable]
	public struct BundleRef
	{
		internal static class Internal
		{
			public static string BundleNamesFieldName => nameof(_bundleNames);
		}

		[SerializeField]
		string[] _bundleNames;

		public string[] RawBundleNames => _bundleNames;

		/// <summary>
		/// Returns null if the array is null or empty. Otherwise it returns a new array without
		/// null or whitespace entries, which can itself be empty: {" "} gives {}.
		/// </summary>
		public string[] BundleNames => _bundleNames != null && _bundleNames.Length > 0 ? _bundleNames.Where(v => !string.IsNullOrWhiteSpace(v)).ToArray() : null;

		public BundleRef(string[] bundleNames) => _bundleNames = bundleNames;
	}
}
