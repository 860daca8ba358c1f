// Token: 0x020000E4 RID: 228
public enum OperationResult
{
	// Token: 0x04000497 RID: 1175
	Cancel,
	// Token: 0x04000498 RID: 1176
	Fail,
	// Token: 0x04000499 RID: 1177
	Success
}
