// Token: 0x020000BE RID: 190
internal enum FriendMessageType
{
	// Token: 0x040003D6 RID: 982
	Invite,
	// Token: 0x040003D7 RID: 983
	HandShake
}
