using CombatMaster.GDI;

namespace Photon.Bolt
{
    /// <summary>
    /// A player used a battle perk (the nuke…)
    /// </summary>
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
