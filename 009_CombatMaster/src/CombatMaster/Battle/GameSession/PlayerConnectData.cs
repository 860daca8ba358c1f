using Photon.Bolt;
using UdpKit;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// The token a player joins the match with: its id in the room and its name
    /// </summary>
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
