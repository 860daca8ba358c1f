// Token: 0x020000C0 RID: 192
internal enum ChatActionCategory
{
	// Token: 0x040003DE RID: 990
	ChatFlood,
	// Token: 0x040003DF RID: 991
	FriendshipManagement,
	// Token: 0x040003E0 RID: 992
	GameRoomManagement,
	// Token: 0x040003E1 RID: 993
	AccountManagement
}
