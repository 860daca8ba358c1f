/*
 * Interface with no members.
 */
namespace CombatMaster.View.Battle
{
    public interface IAttachmentView
    {
    }
}
