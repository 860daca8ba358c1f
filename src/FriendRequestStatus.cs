// Token: 0x020000BD RID: 189
public enum FriendRequestStatus
{
	// Token: 0x040003CF RID: 975
	Declined,
	// Token: 0x040003D0 RID: 976
	Approved,
	// Token: 0x040003D1 RID: 977
	Inviting,
	// Token: 0x040003D2 RID: 978
	Incoming,
	// Token: 0x040003D3 RID: 979
	OutGoing,
	// Token: 0x040003D4 RID: 980
	Rejected
}
