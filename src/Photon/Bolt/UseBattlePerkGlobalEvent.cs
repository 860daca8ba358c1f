/*
 * Event reporting that a player used a perk; Dispatch passes it only to
 * IUseBattlePerkGlobalEventListener implementers.
 */
using CombatMaster.GDI;

namespace Photon.Bolt
{
    public class UseBattlePerkGlobalEvent : Event
    {
        public NetworkId Player;
        public EntityType Perk;

        protected override void Dispatch(object listener) => (listener as IUseBattlePerkGlobalEventListener)?.OnEvent(this);
    }

    public interface IUseBattlePerkGlobalEventListener
    {
        void OnEvent(UseBattlePerkGlobalEvent evnt);
    }
}
