/*
 * Base networked state behind the modes' DataState tokens. Write sends mode, phase, time left,
 * warm-up time left and player count, and Read takes them back in that order. Each subclass
 * appends its own fields after calling the base, so changing the order or types here shifts every
 * mode's packet layout.
 */
using Photon.Bolt;
using UdpKit;

namespace CombatMaster.Battle.GameSession
{
    public abstract class GameModeState : IBaseGameModeState
    {
        public Quadania.GameMode Mode { get; set; }
        public RoundPhase Phase { get; set; }
        public float TimeLeft { get; set; }
        public float WarmUpTimeLeft { get; set; }
        public int PlayersCount { get; set; }

        public virtual void Read(UdpPacket packet)
        {
            Mode = (Quadania.GameMode)packet.ReadInt();
            Phase = (RoundPhase)packet.ReadInt();
            TimeLeft = packet.ReadFloat();
            WarmUpTimeLeft = packet.ReadFloat();
            PlayersCount = packet.ReadInt();
        }

        public virtual void Write(UdpPacket packet)
        {
            packet.WriteInt((int)Mode);
            packet.WriteInt((int)Phase);
            packet.WriteFloat(TimeLeft);
            packet.WriteFloat(WarmUpTimeLeft);
            packet.WriteInt(PlayersCount);
        }
    }
}
