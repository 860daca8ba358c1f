/// <summary>
/// Adds a GetValue extension that ignores the controller and always returns 0.
/// </summary>
public static class TracerBulletAssetControllerExtensions
{
    public static float GetValue(this TracerBulletAssetController controller) { return 0f; }
}
