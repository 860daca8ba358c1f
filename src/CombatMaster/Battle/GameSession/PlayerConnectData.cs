/*
 * Token carrying the player's id and name on connect. The byte id is written as a full int and
 * narrowed back to a byte on read; the name follows the id.
 */
using Photon.Bolt;
using UdpKit;

namespace CombatMaster.Battle.GameSession
{
    public class PlayerConnectData : IProtocolToken
    {
        public byte PlayerId;
        public string PlayerName;

        public void Read(UdpPacket packet)
        {
            PlayerId = (byte)packet.ReadInt();
            PlayerName = packet.ReadString();
        }

        public void Write(UdpPacket packet)
        {
            packet.WriteInt(PlayerId);
            packet.WriteString(PlayerName);
        }
    }
}
