using Photon.Bolt;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// A part of the player's networked entity: it reaches the player it belongs to
    /// </summary>
    public abstract class PlayerEntityEventListener : EntityBehaviour
    {
        protected PlayerRoot Player => GetComponent<PlayerRoot>();
    }
}
