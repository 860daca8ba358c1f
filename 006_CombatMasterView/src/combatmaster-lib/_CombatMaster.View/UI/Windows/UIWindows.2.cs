using Telnovik.UI;

namespace CombatMaster.View.UI.Windows;

// The openers of the windows whose files come into the build with the store, arsenal, battle pass and battle screens.
public partial class UIWindows
{
    public WeaponSelectWindow.Opener WeaponSelectWindow;
    public ItemPreviewWindow.Opener ItemPreviewWindow;
    public CamoCategorySelectWindow.Opener CamoCategorySelectWindow;
    public OperatorsPreviewWindow.Opener OperatorPreviewWindow;
    public StoreWindow.Opener StoreWindow;
    public BattlePassWindow.Opener BattlePassWindow;
    public SimpleOpenUIWindow<TDMBattleSummaryWindow>.Opener TdmBattleSummaryWindow;
    public SimpleOpenUIWindow<DsBattleSummaryWindow>.Opener DsBattleSummaryWindow;
    public SimpleOpenUIWindow<SNDBattleSummaryWindow>.Opener SndBattleSummaryWindow;
}
