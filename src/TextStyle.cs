/*
 * Enumerates 120 named text styles, numbered 0 to 119 by their order here because none has an
 * explicit value. None is 0, so a TextStyle field left at its default names no style. Because
 * values come from position, inserting or removing a member shifts every member after it, and any
 * style kept as a plain integer would then resolve to a different name. Appending new members at
 * the end keeps all existing values.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000004")]
public enum TextStyle
{
	[Token(Token = "0x400010A")]
	None,
	/// <summary>
	/// TopHeader is 1, the first style other than None.
	/// </summary>
	[Token(Token = "0x400010B")]
	TopHeader,
	/// <summary>
	/// The ButtonTab styles run from 2 (ButtonTabNormal) to 7 (ButtonTabPremiumDark), but
	/// ButtonTabGold sits apart at 18, so the tab styles cannot be treated as one contiguous range.
	/// </summary>
	[Token(Token = "0x400010C")]
	ButtonTabNormal,
	[Token(Token = "0x400010D")]
	ButtonTabLocked,
	[Token(Token = "0x400010E")]
	ButtonTabHighLight,
	[Token(Token = "0x400010F")]
	ButtonTabFree,
	[Token(Token = "0x4000110")]
	ButtonTabPremium,
	[Token(Token = "0x4000111")]
	ButtonTabPremiumDark,
	/// <summary>
	/// TopPlayerInfoCoins, TopPlayerInfoLevel and TopPlayerInfoName take 8, 9 and 10, followed by
	/// the CornerBlock pair at 11 and 12.
	/// </summary>
	[Token(Token = "0x4000112")]
	TopPlayerInfoCoins,
	[Token(Token = "0x4000113")]
	TopPlayerInfoLevel,
	[Token(Token = "0x4000114")]
	TopPlayerInfoName,
	[Token(Token = "0x4000115")]
	CornerBlockHeader,
	[Token(Token = "0x4000116")]
	CornerBlockTitle,
	[Token(Token = "0x4000117")]
	NameInput,
	[Token(Token = "0x4000118")]
	ButtonMiniTitle,
	[Token(Token = "0x4000119")]
	ButtonArtworkTitle,
	[Token(Token = "0x400011A")]
	PromoGreenTitle,
	[Token(Token = "0x400011B")]
	PromoGoldTitle,
	/// <summary>
	/// ButtonTabGold is 18, placed after the promo titles rather than beside the other tab styles.
	/// </summary>
	[Token(Token = "0x400011C")]
	ButtonTabGold,
	[Token(Token = "0x400011D")]
	OperatorNameBig,
	[Token(Token = "0x400011E")]
	OperatorFaction,
	[Token(Token = "0x400011F")]
	MiniHeaderLine,
	[Token(Token = "0x4000120")]
	MiniBannerPremium,
	[Token(Token = "0x4000121")]
	StoreInfo,
	[Token(Token = "0x4000122")]
	StoreMiniHeader,
	/// <summary>
	/// The EB styles span 25 to 29, while EBFreeBig comes much later at 117.
	/// </summary>
	[Token(Token = "0x4000123")]
	EBEquipped,
	[Token(Token = "0x4000124")]
	EBEquip,
	[Token(Token = "0x4000125")]
	EBUnlocksAt,
	[Token(Token = "0x4000126")]
	EBOpenBuy,
	[Token(Token = "0x4000127")]
	EBFree,
	/// <summary>
	/// BSLocked through BSActiveEquip take 30 to 34.
	/// </summary>
	[Token(Token = "0x4000128")]
	BSLocked,
	[Token(Token = "0x4000129")]
	BSInActive,
	[Token(Token = "0x400012A")]
	BSActive,
	[Token(Token = "0x400012B")]
	BSActiveEdit,
	[Token(Token = "0x400012C")]
	BSActiveEquip,
	/// <summary>
	/// The GIC styles occupy 35 to 40, and GICSecret follows separately at 49.
	/// </summary>
	[Token(Token = "0x400012D")]
	GICTitle,
	[Token(Token = "0x400012E")]
	GICWeaponName,
	[Token(Token = "0x400012F")]
	GICWeaponClass,
	[Token(Token = "0x4000130")]
	GICHighLightTitle,
	[Token(Token = "0x4000131")]
	GICHighLightWeaponName,
	[Token(Token = "0x4000132")]
	GICHighLightWeaponClass,
	/// <summary>
	/// The WS styles take 41 to 44 and the WeaponPreview styles take 45 to 48.
	/// </summary>
	[Token(Token = "0x4000133")]
	WSGunDescriptionTitle,
	[Token(Token = "0x4000134")]
	WSGunDescriptionInfo,
	[Token(Token = "0x4000135")]
	WSStatsComparedTo,
	[Token(Token = "0x4000136")]
	WSStatsLineText,
	[Token(Token = "0x4000137")]
	WeaponPreviewHeader,
	[Token(Token = "0x4000138")]
	WeaponPreviewSubHeader,
	[Token(Token = "0x4000139")]
	WeaponPreviewRarity,
	[Token(Token = "0x400013A")]
	WeaponPreviewInfo,
	[Token(Token = "0x400013B")]
	GICSecret,
	/// <summary>
	/// The Options styles run from 50 (OptionsLineTitle) to 58 (OptionsButtonSideTextUnderline).
	/// </summary>
	[Token(Token = "0x400013C")]
	OptionsLineTitle,
	[Token(Token = "0x400013D")]
	OptionsInactiveTitle,
	[Token(Token = "0x400013E")]
	OptionsActiveTitle,
	[Token(Token = "0x400013F")]
	OptionsSliderTitle,
	[Token(Token = "0x4000140")]
	OptionsSectionTitle,
	[Token(Token = "0x4000141")]
	OptionsDropDownItemTitle,
	[Token(Token = "0x4000142")]
	OptionsButtonSideTitle,
	[Token(Token = "0x4000143")]
	OptionsButtonSideSmallTitle,
	[Token(Token = "0x4000144")]
	OptionsButtonSideTextUnderline,
	/// <summary>
	/// The BLoadout styles are 59 to 61, and the ItemCard pair is 62 and 63.
	/// </summary>
	[Token(Token = "0x4000145")]
	BLoadoutTitle,
	[Token(Token = "0x4000146")]
	BLoadoutTitleHightlight,
	[Token(Token = "0x4000147")]
	BLoadoutTitleHightlightGold,
	[Token(Token = "0x4000148")]
	ItemCardTitle,
	[Token(Token = "0x4000149")]
	ItemCardType,
	/// <summary>
	/// The BPopup pair is 64 and 65, and the PC styles follow at 66 to 69.
	/// </summary>
	[Token(Token = "0x400014A")]
	BPopupActiveTitle,
	[Token(Token = "0x400014B")]
	BPopupInActiveTitle,
	[Token(Token = "0x400014C")]
	PCTitleStatus,
	[Token(Token = "0x400014D")]
	PCNicknameDefault,
	[Token(Token = "0x400014E")]
	PCNicknameMy,
	[Token(Token = "0x400014F")]
	PCLevel,
	/// <summary>
	/// ButtonBuyHugeTitle, ButtonBuyPrice and BundlePreviewDescription take 70 to 72.
	/// </summary>
	[Token(Token = "0x4000150")]
	ButtonBuyHugeTitle,
	[Token(Token = "0x4000151")]
	ButtonBuyPrice,
	[Token(Token = "0x4000152")]
	BundlePreviewDescription,
	/// <summary>
	/// The MapLoader styles span 73 to 76.
	/// </summary>
	[Token(Token = "0x4000153")]
	MapLoaderMapType,
	[Token(Token = "0x4000154")]
	MapLoaderMapName,
	[Token(Token = "0x4000155")]
	MapLoaderModeType,
	[Token(Token = "0x4000156")]
	MapLoaderModeName,
	/// <summary>
	/// The TDMOverlay styles span 77 to 80, and the PlayerScoreLine pair is 81 and 82.
	/// </summary>
	[Token(Token = "0x4000157")]
	TDMOverlayTeam,
	[Token(Token = "0x4000158")]
	TDMOverlayScore,
	[Token(Token = "0x4000159")]
	TDMOverlayStatus,
	[Token(Token = "0x400015A")]
	TDMOverlayInfo,
	[Token(Token = "0x400015B")]
	PlayerScoreLineLevel,
	[Token(Token = "0x400015C")]
	PlayerScoreLineInfo,
	/// <summary>
	/// The Popup pair is 83 and 84, and the LobbyMM pair is 85 and 86.
	/// </summary>
	[Token(Token = "0x400015D")]
	PopupTitle,
	[Token(Token = "0x400015E")]
	PopupInfo,
	[Token(Token = "0x400015F")]
	LobbyMMInfo,
	[Token(Token = "0x4000160")]
	LobbyMMLeaveRoom,
	/// <summary>
	/// XPLineLevel is 87, and the XP report styles follow at 88 to 93, ending with
	/// XpReportMatchBonusTitle.
	/// </summary>
	[Token(Token = "0x4000161")]
	XPLineLevel,
	[Token(Token = "0x4000162")]
	XPReportTitle,
	[Token(Token = "0x4000163")]
	XPReportUnlockType,
	[Token(Token = "0x4000164")]
	XPReportXP,
	[Token(Token = "0x4000165")]
	XPReportXPToNextLevel,
	[Token(Token = "0x4000166")]
	XPReportMatchBonusNumber,
	[Token(Token = "0x4000167")]
	XpReportMatchBonusTitle,
	/// <summary>
	/// The UnlockItemCard pair is 94 and 95, UnlockRankNew is 96 and IEItemSecret is 97.
	/// </summary>
	[Token(Token = "0x4000168")]
	UnlockItemCardItemName,
	[Token(Token = "0x4000169")]
	UnlockItemCardItemType,
	[Token(Token = "0x400016A")]
	UnlockRankNew,
	[Token(Token = "0x400016B")]
	IEItemSecret,
	/// <summary>
	/// The Summary titles take 98 to 101.
	/// </summary>
	[Token(Token = "0x400016C")]
	SummaryTitleVictory,
	[Token(Token = "0x400016D")]
	SummaryTitleDefeat,
	[Token(Token = "0x400016E")]
	SummaryTitleDraw,
	[Token(Token = "0x400016F")]
	SummaryTitleDescription,
	/// <summary>
	/// The TB and TR title and score pairs are 102 to 105.
	/// </summary>
	[Token(Token = "0x4000170")]
	TBTitle,
	[Token(Token = "0x4000171")]
	TBScore,
	[Token(Token = "0x4000172")]
	TRTitle,
	[Token(Token = "0x4000173")]
	TRScore,
	/// <summary>
	/// PopupItemPreview takes 106 and 107, and PauseMatch takes 108 and 109.
	/// </summary>
	[Token(Token = "0x4000174")]
	PopupItemPreviewTitle,
	[Token(Token = "0x4000175")]
	PopupItemPreviewType,
	[Token(Token = "0x4000176")]
	PauseMatchTitle,
	[Token(Token = "0x4000177")]
	PauseMatchDescription,
	/// <summary>
	/// The PopupGunsmith styles are 110 to 112.
	/// </summary>
	[Token(Token = "0x4000178")]
	PopupGunsmithPreHeader,
	[Token(Token = "0x4000179")]
	PopupGunsmithHeader,
	[Token(Token = "0x400017A")]
	PopupGunsmithInfo,
	/// <summary>
	/// The Gameview pair is 113 and 114, JoinTournamentTitle is 115 and MatchInProgress is 116.
	/// </summary>
	[Token(Token = "0x400017B")]
	GameviewBlackoutText,
	[Token(Token = "0x400017C")]
	GameviewPopupTechTitle,
	[Token(Token = "0x400017D")]
	JoinTournamentTitle,
	[Token(Token = "0x400017E")]
	MatchInProgress,
	/// <summary>
	/// EBFreeBig is 117, well after the other EB styles at 25 to 29.
	/// </summary>
	[Token(Token = "0x400017F")]
	EBFreeBig,
	[Token(Token = "0x4000180")]
	BuyButtonPurchasedHuge,
	/// <summary>
	/// WindowPurchasedHuge is the last member at 119, after BuyButtonPurchasedHuge at 118, so a
	/// style appended below it would take 120.
	/// </summary>
	[Token(Token = "0x4000181")]
	WindowPurchasedHuge
}
