/*
 * Describes an input source by its direction vector and kind, with a Reset call.
 */
namespace CombatMaster.Battle
{
    public interface IInputSource
    {
        UnityEngine.Vector2 Direction
        {
            get;
        }

        InputSourceKind Kind
        {
            get;
        }

        void Reset();
    }
}
