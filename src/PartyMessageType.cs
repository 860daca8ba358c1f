// Token: 0x020000BF RID: 191
internal enum PartyMessageType
{
	// Token: 0x040003D9 RID: 985
	Invite,
	// Token: 0x040003DA RID: 986
	SyncRoomData,
	// Token: 0x040003DB RID: 987
	Join,
	// Token: 0x040003DC RID: 988
	StartMatch
}
