namespace Telnovik.AssetBundles
{
	internal static class TelnovikAssetBundlesConstants
	{
		public const bool IsDevBuildOrEditor =
#if UNITY_EDITOR || DEVELOPMENT_BUILD
			true;
#else
			false;
#endif
		public const bool IsEditor =
#if UNITY_EDITOR
			true;
#else
			false;
#endif
		public const bool IsAndroid =
#if UNITY_ANDROID
			true;
#else
			false;
#endif
		public const bool IsIos =
#if UNITY_IOS
			true;
#else
			false;
#endif
		public const bool IsStandalone =
#if !(UNITY_ANDROID || UNITY_IOS)
			true;
#else
			false;
#endif
		public const string BuildTarget = "StandaloneWindows64";
	}
}
