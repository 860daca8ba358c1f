/*
 * Holds, in one Unity ScriptableObject asset, one field per UI window, each filled in through the
 * Inspector with an opener object, so code that references this asset can reach any window's
 * opener by name. Fields are grouped under Common, Meta and Battle headings. Most use the generic
 * SimpleOpenUIWindow<T>.Opener, while some windows supply their own nested Opener type. The class
 * also implements IDynamicSource.
 */
using System.Collections.Generic;
using Telnovik.AssetBundles;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows;

/// <summary>
/// CreateAssetMenu adds an entry at CombatMaster/UI/UIWindows under Assets &gt; Create, so
/// instances are made as project assets rather than constructed in code.
/// </summary>
[CreateAssetMenu(menuName = "CombatMaster/UI/UIWindows")]
public class UIWindows : ScriptableObject, IDynamicSource
{
    private static bool _isPrepared;

    /// <summary>
    /// The shooting range scene is held as an AssetRefScene from Telnovik.AssetBundles rather than
    /// as a direct scene reference.
    /// </summary>
    public AssetRefScene ShootingRangeScene;

    /// <summary>
    /// Header only labels the Inspector: it places a heading above this field and every field after
    /// it up to the next Header, with no effect at runtime.
    /// </summary>
    [Header("Common")]
    public SimpleOpenUIWindow<SettingsWindow>.Opener SettingsWindow;
    public SimpleOpenUIWindow<ControllerCalibrationWindow>.Opener ControllerCalibrationWindow;
    public SimpleOpenUIWindow<AccountMainWindow>.Opener AccountMainWindow;
    public SimpleOpenUIWindow<AccountWeaponProgressWindow>.Opener AccountWeaponProgressWindow;
    public SimpleOpenUIWindow<AccountStatsWindow>.Opener AccountStatsWindow;
    public SimpleOpenUIWindow<AccountLevelsWindow>.Opener AccountLevelsWindow;
    public SimpleOpenUIWindow<AccountPrestigeWindow>.Opener AccountPrestigeWindow;
    public SimpleOpenUIWindow<LeaderboardsWindow>.Opener LeaderboardsWindow;

    [Header("Meta")]
    public EmblemsWindow.Opener EmblemsWindow;
    public CallingCardsWindow.Opener CallingCardsWindow;
    public SimpleOpenUIWindow<AfterActionReportWindow>.Opener AfterActionReportWindow;
    public CustomizeButtonsWindow.Opener CustomizeButtonsWindow;

    /// <summary>
    /// A blank line does not start a new Inspector group, so these fields and those from
    /// FriendsWindow on still appear under the Meta heading.
    /// </summary>
    public SimpleOpenUIWindow<WeaponsWindow>.Opener WeaponsWindow;
    public SimpleOpenUIWindow<LoadoutsWindow>.Opener LoadoutsWindow;
    public EditLoadoutWindow.Opener EditLoadoutWindow;
    public WeaponSelectWindow.Opener WeaponSelectWindow;
    /// <summary>
    /// Unlike its neighbours, this field's type comes from Commands rather than being an Opener
    /// nested in or built on a window class.
    /// </summary>
    public Commands.PreviewWeaponOpener ItemPreviewWindow;
    public WeaponAttachmentsWindow.Opener WeaponAttachmentsWindow;
    public WeaponCustomizeWindow.Opener WeaponCustomizeWindow;
    public WeaponShootingRangeWindow.Opener WeaponShootingRangeWindow;
    public WeaponAttachmentSelectWindow.Opener WeaponAttachmentSelectWindow;
    public WeaponAttachmentSelectBlueprintWindow.Opener WeaponAttachmentSelectBlueprintWindow;
    public ArsenalWindow.Opener ArsenalWindow;
    public CamoCategorySelectWindow.Opener CamoCategorySelectWindow;
    public CamoSelectWindow.Opener CamoSelectWindow;
    public DetailColorCategorySelectWindow.Opener DetailColorCategorySelectWindow;
    public DetailColorSelectWindow.Opener DetailColorSelectWindow;
    public ReticleSelectWindow.Opener ReticleSelectWindow;
    public SimpleOpenUIWindow<WristbandSelectWindow>.Opener WristbandSelectWindow;
    public SimpleOpenUIWindow<BattlePerksWindow>.Opener BattlePerksWindow;
    public OperatorsWindow.Opener OperatorsWindow;
    public OperatorsPreviewWindow.Opener OperatorPreviewWindow;
    public StoreWindow.Opener StoreWindow;
    public BundlePreviewWindow.Opener BundlePreviewWindow;

    public SimpleOpenUIWindow<FriendsWindow>.Opener FriendsWindow;
    public SimpleOpenUIWindow<CustomGameWindow>.Opener CustomGameWindow;
    public BattlePassWindow.Opener BattlePassWindow;
    public SimpleOpenUIWindow<RemovedProfileWindow>.Opener RemovedProfileWindow;
    public SimpleOpenUIWindow<CombatMasterHubWindow>.Opener CombatMasterHubWindow;
    public SimpleOpenUIWindow<DailyChallengesWindow>.Opener DailyChallengesWindow;

    /// <summary>
    /// Each game mode has its own summary window field, and SND also has a separate per-round
    /// summary beside its battle summary.
    /// </summary>
    [Header("Battle")]
    public SimpleOpenUIWindow<TDMBattleSummaryWindow>.Opener TdmBattleSummaryWindow;
    public SimpleOpenUIWindow<CmBattleSummaryWindow>.Opener CmBattleSummaryWindow;
    public SimpleOpenUIWindow<DMBattleSummaryWindow>.Opener DmBattleSummaryWindow;
    public SimpleOpenUIWindow<ARBattleSummaryWindow>.Opener ArBattleSummaryWindow;
    public SimpleOpenUIWindow<DsBattleSummaryWindow>.Opener DsBattleSummaryWindow;
    public SimpleOpenUIWindow<SNDBattleSummaryWindow>.Opener SndBattleSummaryWindow;
    public SimpleOpenUIWindow<SNDRoundSummaryWindow>.Opener SNDRoundSummaryWindow;
    public SimpleOpenUIWindow<BattleMenuWindow>.Opener BattleMenuWindow;
    public SimpleOpenUIWindow<BRMapWindow>.Opener BRMapWindow;
    public LoadoutDropWindow.Opener LoadoutDropWindow;
    public SimpleOpenUIWindow<BuyStationWindow>.Opener BuyStationWindow;
    /// <summary>
    /// BRIntroWindow is reached through the Gameplay qualifier, unlike the other window types here.
    /// </summary>
    public SimpleOpenUIWindow<Gameplay.BRIntroWindow>.Opener BRIntroWindow;

    /// <summary>
    /// Returns null rather than a list, so this object hands no assets to IDynamicSource callers.
    /// </summary>
    public List<UnityEngine.Object> CollectAssets() => null;
}
