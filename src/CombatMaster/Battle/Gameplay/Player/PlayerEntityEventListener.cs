/*
 * Bolt entity behaviour base that looks up its PlayerRoot on each access.
 */
using Photon.Bolt;

namespace CombatMaster.Battle.Gameplay.Player
{
    public abstract class PlayerEntityEventListener : EntityBehaviour
    {
        protected PlayerRoot Player => GetComponent<PlayerRoot>();
    }
}
