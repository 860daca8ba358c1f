/// <summary>
/// Class whose only content is an empty nested FriendInfo struct.
/// </summary>
public class FriendsService
{
    public struct FriendInfo
    {
    }
}
