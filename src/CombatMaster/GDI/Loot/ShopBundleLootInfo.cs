/*
 * Defines a shop bundle asset, created from the Unity asset menu, that extends ShopLootInfo with
 * optional weapon and wristband previews and references to artwork and a promo video. The video
 * can be loaded either asynchronously or synchronously.
 */
using System;
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using UnityEngine;
using UnityEngine.Video;

namespace CombatMaster.GDI.Loot;

[Serializable]
[EntityType(EntityType.Category.Loot, 1)]
[CreateAssetMenu(menuName = "CombatMaster/GDI/ShopBundleLootInfo", fileName = "ShopBundleLootInfo")]
public class ShopBundleLootInfo : ShopLootInfo
{
	/// <summary>
	/// Unity still serializes this public field but hides it from the Inspector.
	/// </summary>
	[HideInInspector]
	public int StoreListPriorityIndex;

	[Header("Preview Settings")]
	[EntityType(EntityType.Category.Weapon, Optional = true)]
	public EntityType PrimaryWeaponPreview;

	[EntityType(EntityType.Category.Weapon, Optional = true)]
	public EntityType SecondaryWeaponPreview;

	[EntityType(EntityType.Category.Character, 2, Optional = true)]
	public EntityType WristbandPreview;

	[SerializeField]
	[AssetType(typeof(Sprite))]
	private AssetRef _billboardArtwork;

	[AssetType(typeof(Sprite))]
	[SerializeField]
	private AssetRef _titleArtwork;

	[SerializeField]
	[AssetType(typeof(VideoClip))]
	private AssetRef _promoVideo;

	private CachedAsset<VideoClip> _cachedPromoVideo;

	public Sprite BillboardArtwork => null;

	/// <summary>
	/// Tells callers whether _promoVideo refers to an asset before they ask for the clip.
	/// </summary>
	public bool HasPromoVideo => _promoVideo.IsValid;

	public Sprite TitleArtwork => null;

	/// <summary>
	/// Each read of this property calls LoadAssetTyped again.
	/// </summary>
	public UniTask<VideoClip> PromoVideo => _promoVideo.LoadAssetTyped<VideoClip>();

	/// <summary>
	/// Blocking counterpart of PromoVideo, loading from the same reference.
	/// </summary>
	public VideoClip PromoVideoSync => _promoVideo.LoadAssetTypedSync<VideoClip>();

	public ShopBundleLootInfo()
	{
	}
}
