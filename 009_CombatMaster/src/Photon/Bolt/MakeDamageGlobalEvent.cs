namespace Photon.Bolt
{
    /// <summary>
    /// A player took damage: from whom, how much, and whether it killed
    /// </summary>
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
