// Token: 0x020000B9 RID: 185
public enum LoginIdType
{
	// Token: 0x040003BA RID: 954
	CustomId,
	// Token: 0x040003BB RID: 955
	AndroidId,
	// Token: 0x040003BC RID: 956
	IosId
}
