/// <summary>
/// A friend as the friends storage keeps it
/// </summary>
public struct FriendData
{
    /// <summary>The player's id (their PlayFab id, and their chat user id)</summary>
    public string Id;

    public string Name;

    public FriendRequestStatus Status;
}
