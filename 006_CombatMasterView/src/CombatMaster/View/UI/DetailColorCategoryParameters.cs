namespace CombatMaster.View.UI
{
    /// <summary>What a detail colour category asks of a weapon: the weapon level it opens at.</summary>
    public struct DetailColorCategoryParameters
    {
        public byte UnlockedAtWeaponLevel;
    }
}
