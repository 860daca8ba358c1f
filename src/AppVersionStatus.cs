/// <summary>
/// Three outcomes for the app version: correct, update available, update required.
/// </summary>
public enum AppVersionStatus
{
    Correct,
    UpdateAvailable,
    UpdateRequired
}
