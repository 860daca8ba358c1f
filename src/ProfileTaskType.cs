/// <summary>
/// Profile task kinds; SyncProfile, with value 0, is the only member.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x20000BC")]
public enum ProfileTaskType : int
{
    [Il2CppDummyDll.TokenAttribute(Token = "0x40003CD")]
    SyncProfile = 0
}
