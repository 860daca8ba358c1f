/*
 * Protocol token that carries a map name and a match id. Read must take the fields in the same
 * order Write emits them: the string first, then the uint.
 */
using CombatMaster.GDI;
using UdpKit;

namespace Photon.Bolt
{
    public class BoltMapToken : IProtocolToken
    {
        public string mapName;
        public EntityType MatchId;

        public void Read(UdpPacket packet)
        {
            mapName = packet.ReadString();
            // EntityType converts to and from uint here.
            MatchId = packet.ReadUInt();
        }

        public void Write(UdpPacket packet)
        {
            packet.WriteString(mapName);
            packet.WriteUInt(MatchId);
        }
    }
}
