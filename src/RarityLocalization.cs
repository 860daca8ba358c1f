/*
 * Maps each ItemRarity value to a fixed localization key string through an extension method, so
 * callers can write rarity.GetLocalizationKey().
 */
#nullable disable
public static class RarityLocalization
{
  private const string CommonKey = "loc_rarity_common";
  private const string UncommonKey = "loc_rarity_uncommon";
  private const string RareKey = "loc_rarity_rare";
  private const string EpicKey = "loc_rarity_epic";
  private const string LegendaryKey = "loc_rarity_legendary";
  private const string RelicKey = "loc_rarity_relic";

  /// <summary>
  /// Any value outside the six named cases, such as an integer cast to ItemRarity, returns null
  /// instead of throwing.
  /// </summary>
  public static string GetLocalizationKey(this ItemRarity rarity) => rarity switch
  {
    ItemRarity.Common => CommonKey, ItemRarity.Uncommon => UncommonKey, ItemRarity.Rare => RareKey,
    ItemRarity.Epic => EpicKey, ItemRarity.Legendary => LegendaryKey, ItemRarity.Relic => RelicKey,
    _ => null
  };
}
