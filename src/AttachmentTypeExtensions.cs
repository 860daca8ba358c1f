/// <summary>
/// Maps attachment slots to localization key strings and to an integer sort order, as extension
/// methods on AttachmentSlot. StockConnector is treated as Stock in both methods: it gets the Stock
/// key and the Stock order, so the two slots show the same label and sort into the same position. A
/// slot with no case in the switch gets a null key, so callers of GetLocalizationKey must handle
/// null.
/// </summary>
public static class AttachmentTypeExtensions
{
    private const string TriggerKey = "gd_attachment_trigger";

	private const string ScopeKey = "gd_attachment_scope";

	private const string BarrelKey = "gd_attachment_barrel";

	private const string UnderbarrelKey = "gd_attachment_underbarrel";

	private const string MuzzleKey = "gd_attachment_muzzle";

	private const string GripKey = "gd_attachment_grip";

	private const string MagazineKey = "gd_attachment_magazine";

	private const string StockKey = "gd_attachment_stock";

	private const string CamoKey = "gd_attachment_camo";

	private const string LaserKey = "gd_attachment_laser";

	private const string PerkKey = "gd_attachment_perk";

	private const string CharmKey = "gd_attachment_charm";

	private const string StickerKey = "gd_attachment_sticker";

	private const string ReticleKey = "gd_attachment_reticle";

	private const string DetailColorKey = "gd_attachment_detail_color";

	private const string ReceiverKey = "gd_attachment_receiver";

	private const string ScopeRailKey = "gd_attachment_scope_rail";

	public static string GetLocalizationKey(this AttachmentSlot type)
	{
		// Values not matched here, such as an integer cast to AttachmentSlot that no case lists,
		// fall to the discard arm and return null rather than throwing.
		return type switch
		{
			AttachmentSlot.Trigger => TriggerKey, AttachmentSlot.Scope => ScopeKey, AttachmentSlot.Barrel => BarrelKey,
			AttachmentSlot.Underbarrel => UnderbarrelKey, AttachmentSlot.Muzzle => MuzzleKey, AttachmentSlot.Grip => GripKey,
			AttachmentSlot.Magazine => MagazineKey, AttachmentSlot.Stock or AttachmentSlot.StockConnector => StockKey, AttachmentSlot.Camo => CamoKey,
			AttachmentSlot.Laser => LaserKey, AttachmentSlot.Perk => PerkKey, AttachmentSlot.Charm => CharmKey,
			AttachmentSlot.Sticker => StickerKey, AttachmentSlot.Reticle => ReticleKey, AttachmentSlot.DetailColor => DetailColorKey,
			AttachmentSlot.Receiver => ReceiverKey, AttachmentSlot.ScopeRail => ScopeRailKey,
			_ => null
		};
	}

	/// <summary>
	/// Returns the enum's underlying integer, so the order follows the declared enum values. For
	/// example, StockConnector returns the same number as Stock, so the two compare equal when
	/// sorted by this value.
	/// </summary>
	public static int GetOrder(this AttachmentSlot type)
	{
		// the order the keys are listed in; a stock connector goes with the stock
		return type == AttachmentSlot.StockConnector ? (int)AttachmentSlot.Stock : (int)type;
	}
}
