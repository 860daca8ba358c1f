/// <summary>
/// Builds an empty ProfileStorageInfo stamped with the current ProfileStorage.VERSION.
/// </summary>
public static class ProfileStorageInfoBuilder
{
    public static ProfileStorageInfo NewProfileInfo()
    {
        return new ProfileStorageInfo { Version = ProfileStorage.VERSION };
    }
}
