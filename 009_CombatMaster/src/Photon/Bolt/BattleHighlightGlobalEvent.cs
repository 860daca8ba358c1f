using CombatMaster.GDI;

namespace Photon.Bolt
{
    /// <summary>
    /// A player earned a battle highlight (a kill, a headshot…)
    /// </summary>
    public class BattleHighlightGlobalEvent : Event
    {
        public NetworkId Player;
        public BattleHighlight Highlight;

        protected override void Dispatch(object listener) => (listener as IBattleHighlightGlobalEventListener)?.OnEvent(this);
    }

    public interface IBattleHighlightGlobalEventListener
    {
        void OnEvent(BattleHighlightGlobalEvent evnt);
    }
}
