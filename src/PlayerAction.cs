/// <summary>
/// Player actions numbered 1 to 8, with None at zero as the default value.
/// </summary>
public enum PlayerAction : int
{
    None = 0,
    UseLethal = 1,
    ChangeWeapon = 2,
    Jump = 3,
    Crouch = 4,
    Ads = 5,
    Reload = 6,
    Bash = 7,
    Parachute = 8,
}
