// Token: 0x020000E3 RID: 227
public enum PlayerActivityState
{
	// Token: 0x04000493 RID: 1171
	None,
	// Token: 0x04000494 RID: 1172
	MatchMaking,
	// Token: 0x04000495 RID: 1173
	Playing
}
