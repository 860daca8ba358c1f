using Photon.Bolt;
using UdpKit;
using UnityEngine;

public class WeaponLoadoutToken : IProtocolToken
{
    public CombatMaster.GDI.WeaponLoadout Loadout;

    public void Read(UdpPacket packet)
    {
    }

    public void Write(UdpPacket packet)
    {
    }
}
