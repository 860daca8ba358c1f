public class FriendsService
{
    /// <summary>
    /// A friend whose status changed
    /// </summary>
    public struct FriendInfo
    {
    }
}
