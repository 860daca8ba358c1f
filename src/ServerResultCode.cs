// Token: 0x0200002B RID: 43
public enum ServerResultCode
{
	// Token: 0x04000128 RID: 296
	Ok = 0,
	// Token: 0x04000129 RID: 297
	NotEnoughResources = 10,
	// Token: 0x0400012A RID: 298
	IncorrectTime,
	// Token: 0x0400012B RID: 299
	IncorrectArguments,
	// Token: 0x0400012C RID: 300
	NotEnoughLevel,
	// Token: 0x0400012D RID: 301
	Locked,
	// Token: 0x0400012E RID: 302
	DataNotAvailable = 19
}
