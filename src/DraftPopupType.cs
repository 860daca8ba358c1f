/// <summary>
/// Seven named cases with implicit int values 0 through 6; default(DraftPopupType) is BattleReward.
/// </summary>
public enum DraftPopupType
{
    BattleReward,
    ShopBundleLoot,
    LevelUp,
    BattlePass,
    ShopLoot,
    DailyChallenges,
    Leaderboards,
}
