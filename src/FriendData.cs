/// <summary>
/// Friend record holding an id, a name and a request status.
/// </summary>
public struct FriendData
{
    public string Id;

    public string Name;

    public FriendRequestStatus Status;
}
