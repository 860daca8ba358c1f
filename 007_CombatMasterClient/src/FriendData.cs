/// <summary>
/// A friend as the friends storage keeps it
/// </summary>
public struct FriendData
{
}
