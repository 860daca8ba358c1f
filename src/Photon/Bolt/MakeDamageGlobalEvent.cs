/*
 * Event reporting damage from one entity to another and whether it was a kill; only
 * IMakeDamageGlobalEventListener implementers receive it, and other listeners are skipped.
 */
namespace Photon.Bolt
{
    public class MakeDamageGlobalEvent : Event
    {
        public NetworkId Attacker;
        public NetworkId Target;
        public int Damage;
        public bool IsKill;

        protected override void Dispatch(object listener) => (listener as IMakeDamageGlobalEventListener)?.OnEvent(this);
    }

    public interface IMakeDamageGlobalEventListener
    {
        void OnEvent(MakeDamageGlobalEvent evnt);
    }
}
