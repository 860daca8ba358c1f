/// <summary>
/// Adds an IsActive extension that ignores the controller and always returns false.
/// </summary>
public static class RifleCartridgeAssetControllerExtensions
{
    public static bool IsActive(this RifleCartridgeAssetController controller) { return false; }
}
