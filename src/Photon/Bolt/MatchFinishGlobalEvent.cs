/*
 * Event announcing the number of the winning team, delivered only to
 * IMatchFinishGlobalEventListener implementers.
 */
namespace Photon.Bolt
{
    public class MatchFinishGlobalEvent : Event
    {
        public int WinnerTeam;

        protected override void Dispatch(object listener) => (listener as IMatchFinishGlobalEventListener)?.OnEvent(this);
    }

    public interface IMatchFinishGlobalEventListener
    {
        void OnEvent(MatchFinishGlobalEvent evnt);
    }
}
