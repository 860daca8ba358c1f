// Stand-in for CodeStage Anti-Cheat Toolkit's obscured file storage (not the real library): the settings type the
// game names; nothing is written to disk through it.
namespace CodeStage.AntiCheat.Storage
{
    public class ObscuredFileSettings
    {
    }
}
