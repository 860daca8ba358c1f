/*
 * Event stating which player got which battle highlight; Dispatch passes it only to listeners that
 * implement IBattleHighlightGlobalEventListener and ignores all others.
 */
using CombatMaster.GDI;

namespace Photon.Bolt
{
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
