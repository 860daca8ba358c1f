namespace Photon.Bolt
{
    /// <summary>
    /// The match is over: the winning team (0 when it is a draw or every player is on their own)
    /// </summary>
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
