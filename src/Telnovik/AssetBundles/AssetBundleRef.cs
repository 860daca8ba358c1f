/*
 * Holds a bundle name that Unity serializes and code can only read.
 */
using System;
using UnityEngine;

namespace Telnovik.AssetBundles
{
    [Serializable]
    public struct AssetBundleRef
    {
        [SerializeField] private string _bundleName;
        public string BundleName => _bundleName;
    }
}
