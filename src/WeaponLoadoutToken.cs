/*
 * Serializes a weapon loadout to and from a Bolt packet as the name, then for each of six slots an
 * item id, an attachment count and that many attachment ids.
 */
using System.Collections.Generic;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

public class WeaponLoadoutToken : IProtocolToken
{
    public CombatMaster.GDI.WeaponLoadout Loadout;

    /// <summary>
    /// Read and Write both walk this fixed order, and the packet carries no slot tags, so both
    /// sides must use the same order.
    /// </summary>
    private static readonly LoadoutSlot[] Slots = { LoadoutSlot.Primary, LoadoutSlot.Secondary, LoadoutSlot.Perk, LoadoutSlot.Lethal, LoadoutSlot.Tactical, LoadoutSlot.Special };

    public void Read(UdpPacket packet)
    {
        Loadout.Name = packet.ReadString();
        foreach (var slot in Slots)
        {
            var item = new CombatMaster.GDI.LoadoutItem { Item = packet.ReadUInt(), Attachments = new List<CombatMaster.GDI.EntityType>() };
            for (var count = packet.ReadInt(); count > 0; count--)
                item.Attachments.Add(packet.ReadUInt());
            Loadout[slot] = item;
        }
    }

    public void Write(UdpPacket packet)
    {
        packet.WriteString(Loadout.Name);
        foreach (var slot in Slots)
        {
            var item = Loadout[slot];
            packet.WriteUInt(item.Item);
            // A null attachment list is written as a count of 0, so Read rebuilds it as an empty
            // list.
            packet.WriteInt(item.Attachments?.Count ?? 0);
            foreach (var attachment in item.Attachments ?? new List<CombatMaster.GDI.EntityType>())
                packet.WriteUInt(attachment);
        }
    }
}
