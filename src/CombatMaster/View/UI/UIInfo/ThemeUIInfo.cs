/*
 * A Unity ScriptableObject asset that holds the UI theme: colors for the local player, teammates
 * and enemies, fog density and color for the operator and weapon previews, rarity colors and
 * icons, resource icon assets, and lists of image and text styles keyed by style enums. Callers
 * look up sprites, colors and styles through its getter methods. The only lookup with a body,
 * GetImageStyle, searches the serialized image style list directly.
 */
using Telnovik.Utils;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Rarity = ItemRarity;
namespace CombatMaster.View.UI.UIInfo
{
	/// <summary>
	/// Adds an entry under CombatMaster/UI in the editor's Create Asset menu, so theme assets are
	/// made in the editor rather than in code.
	/// </summary>
	[CreateAssetMenu(fileName = "ThemeUIInfo", menuName = "CombatMaster/UI/ThemeUIInfo")]
	public class ThemeUIInfo : ScriptableObject
	{
		// Fields
		[Space(10)]
		[Header("Other Styles")]
		public Color MyNameColor;
		public Color TeammateColor;
		public Color EnemyColor;
		[Header("Misc Settings")]
		public bool GlowWeaponPreview;
		public float FogOperatorDensity;
		public Color FogOperatorColor;
		public float FogWeaponsDensity;
		public Color FogWeaponsColor;
		[SerializeField]
		private RarityColors _rarityColors;
		[SerializeField]
		private RarityIcons _rarityIcons;
		[SerializeField]
		private List<ResourceIconAsset> _resourceIconAssets;
		[SerializeField]
		[Table]
		[Header("Styles")]
		private List<ThemeUIInfo.ImageStyleUIInfo> _imageStyles;
		[SerializeField]
		[Table]
		private List<ThemeUIInfo.TextStyleUIInfo> _textStyles;
		/// <summary>
		/// These dictionaries are private and have no SerializeField, so Unity does not save them
		/// with the asset. Any contents exist only at runtime.
		/// </summary>
		private Dictionary<ImageStyleType, ThemeUIInfo.ImageStyleUIInfo> _imageStylesDict;
		private Dictionary<TextStyleType, ThemeUIInfo.TextStyleUIInfo> _textStylesDict;

		// Methods
		private void InitializeStyleDictionary() { }

		public void SetImageStyle(ThemeUIInfo.ImageStyleUIInfo imageStyle) { }

		public void SetTextStyle(ThemeUIInfo.TextStyleUIInfo textStyle) { }

		private void OnEnable() { }

		public Sprite GetResourceMarketIcon(ResourceType resource) { return default; }

		public Sprite GetResourceShopIcon(ResourceType resource) { return default; }

		public Sprite GetRarityIcon(Rarity rarity) { return default; }

		public ThemeUIInfo.TextStyleUIInfo GetTextStyle(TextStyleType style) { return default; }

		public Sprite GetResourceBorder(ResourceType resource) { return default; }

		private void CacheStyles() { }

		public Sprite GetResourceText(ResourceType resource) { return default; }

		public Sprite GetResourceIcon(ResourceType resource) { return default; }

		public Sprite GetResourceCapsule(ResourceType resource) { return default; }

		public Color GetRarityColor(Rarity rarity) { return default; }

		public Color GetRarityHorizontalGradient(Rarity rarity) { return default; }

		public Color GetRarityGradient(Rarity rarity) { return default; }

		public void AddImageStyle(ThemeUIInfo.ImageStyleUIInfo imageStyle) { }

		public Color GetRarityVerticalGradient(Rarity rarity) { return default; }

		/// <summary>
		/// Find returns the first entry whose Style matches, so a duplicate later in the list is
		/// never returned. When nothing matches, Find gives a default struct rather than null, so
		/// the ?? fallback only applies when the list itself is null. Either way the caller gets a
		/// null Sprite and a zeroed Color.
		/// </summary>
		public ThemeUIInfo.ImageStyleUIInfo GetImageStyle(ImageStyleType style) { return _imageStyles?.Find(s => s.Style == style) ?? default; }

		public Sprite GetRarityImage(Rarity rarity) { return default; }

		public void UpdateImageStyle(ThemeUIInfo.ImageStyleUIInfo imageStyle) { }

		public void AddTextStyle(ThemeUIInfo.TextStyleUIInfo textStyle) { }

		public ThemeUIInfo.TextStyleUIInfo FindTextStyle(TextStyleType style) { return default; }

		public void UpdateTextStyle(ThemeUIInfo.TextStyleUIInfo textStyle) { }

		private void InitializeResourceIconsDict() { }

		public Sprite GetRarityUnderline(Rarity rarity) { return default; }

		public Color GetRarityMarketTopColor(Rarity rarity) { return default; }

		public Sprite GetResourceCaption(ResourceType resource) { return default; }

		public void RemoveImageStyle(ThemeUIInfo.ImageStyleUIInfo imageStyle) { }

		public ThemeUIInfo.TextStyleUIInfo GetTextStyleOrDefault(TextStyleType style) { return default; }

		public Color GetRarityTopColor(Rarity rarity) { return default; }

		/// <summary>
		/// This is a value type, so each style a getter returns is a copy. Changing its fields does
		/// not change the entry stored in the asset.
		/// </summary>
		[Serializable]
		public struct ImageStyleUIInfo
		{
			/// <summary>
			/// Hidden from the inspector, so it is not edited by hand alongside the Style key.
			/// </summary>
			[HideInInspector]
			public string Name;
			public ImageStyleType Style;
			public Color Color;
			public Sprite Sprite;
		}

		[Serializable]
		public struct TextStyleUIInfo
		{
			[HideInInspector]
			public string Name;
			public TextStyleType Style;
			public TMP_FontAsset FontAsset;
			public Material FontMaterial;
			public FontStyles FontStyle;
			public float FontSize;
			public Color VertexColor;
			public bool EnableColorGradient;
			public TMP_ColorGradient ColorGradient;
			public float CharacterSpacing;
			public float LineSpacing;
			public float WordSpacing;
			public float ParagraphSpacing;
		}
	}
}
