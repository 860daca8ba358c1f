/*
 * Exposes look and move vectors, with Begin and Reset calls that implementers must supply.
 */
namespace CombatMaster.Battle
{
    public interface ILookInput
    {
        UnityEngine.Vector2 Look
        {
            get;
        }

        UnityEngine.Vector2 Move
        {
            get;
        }

        void Begin();

        void Reset();
    }
}
