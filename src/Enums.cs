/// <summary>
/// Enumerations whose members have explicit, consecutive integer values starting at zero, so each
/// name keeps a fixed number regardless of declaration order.
/// </summary>
public enum ItemRarity
{
    Common = 0,
    Uncommon = 1,
    Rare = 2,
    Epic = 3,
    Legendary = 4,
    Relic = 5,
}

public enum WeaponCategory
{
    Knife = 0,
    Pistol = 1,
    Shotgun = 2,
    SniperRifles = 3,
    AssaultRifles = 4,
    SMG = 5,
    Explosive = 6,
    Other = 7,
    Projectile = 8,
    ThrowingKnife = 9,
}

public enum ValueScope
{
    Instance = 0,
    Level = 1,
    Extent = 2,
}

public enum WeaponHand
{
    WeaponR = 0,
    WeaponL = 1,
    WeaponF = 2,
}
