/*
 * Serializable asset data holding two sprite references and two colors; the sprite properties call
 * LoadSprite on their asset references whenever read, while the colors return their serialized
 * values.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI;

[Serializable]
[EntityType(EntityType.Operators, 2)]
[CreateAssetMenu(fileName = "OperatorFractionInfo", menuName = "CombatMaster/GDI/OperatorFractionInfo")]
public class OperatorFractionInfo : TypeInfo
{
	[SerializeField]
	[AssetType(typeof(Sprite))]
	private AssetRef _spriteIcon;

	[SerializeField]
	[AssetType(typeof(Sprite))]
	private AssetRef _artwork;

	[SerializeField]
	private Color _bgColor;

	[SerializeField]
	private Color _gradientColor;

	/// <summary>
	/// This class keeps no copy, so each read calls LoadSprite again.
	/// </summary>
	public Sprite Icon => _spriteIcon.LoadSprite();

	public Sprite Artwork => _artwork.LoadSprite();

	public Color BgColor => _bgColor;

	public Color GradientColor => _gradientColor;
}
