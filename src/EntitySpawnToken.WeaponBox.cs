/*
 * Part of a Photon Bolt spawn token that carries an entity type, position, rotation and amount.
 * The lowercase entityType and position properties forward to EntityKind and Position, while
 * rotation and amount are stored on the token itself. Every WeaponBoxInfo getter here, and the
 * WeaponBox property, returns null.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Actors;
using UdpKit;
using UnityEngine;

public partial class EntitySpawnToken : Photon.Bolt.IProtocolToken
{
    private const int TokenSize = 655;
    /// <summary>
    /// Reads and writes pass straight through to EntityKind, so both names always hold the same
    /// value.
    /// </summary>
    public EntityType entityType { get => EntityKind; set => EntityKind = value; }
    /// <summary>
    /// Forwards to Position in the same way that entityType forwards to EntityKind.
    /// </summary>
    public Vector3 position { get => Position; set => Position = value; }
    /// <summary>
    /// Unlike the two aliases above, rotation and amount are fields stored on this token.
    /// </summary>
    public Quaternion rotation;
    public float amount;

    /// <summary>
    /// Nothing is read from the packet, so its read position stays where the caller left it.
    /// </summary>
    public void HandlePacket1(UdpPacket packet)
    {
    }

    public void HandlePacket2(UdpPacket packet)
    {
    }

    public void HandlePacket3(UdpPacket packet)
    {
    }

    public WeaponBoxInfo GetWeaponBox1()
    {
        return null;
    }

    public void HandlePacket4(UdpPacket packet)
    {
    }

    public WeaponBoxInfo GetWeaponBox2()
    {
        return null;
    }

    public WeaponBoxInfo GetWeaponBox3()
    {
        return null;
    }

    public void HandlePacket5(UdpPacket packet)
    {
    }

    public void HandlePacket6(UdpPacket packet)
    {
    }

    public WeaponBoxInfo GetWeaponBox4()
    {
        return null;
    }

    /// <summary>
    /// Callers must handle a null result here, as they must for each GetWeaponBox method.
    /// </summary>
    public WeaponBoxInfo WeaponBox { get { return null; } }

    public void HandlePacket7(UdpPacket packet)
    {
    }

    public WeaponBoxInfo GetWeaponBox5()
    {
        return null;
    }

    public void HandlePacket8(UdpPacket packet)
    {
    }

    public void HandlePacket9(UdpPacket packet)
    {
    }

    public void HandlePacket10(UdpPacket packet)
    {
    }

    public void HandlePacket11(UdpPacket packet)
    {
    }

    public void HandlePacket12(UdpPacket packet)
    {
    }

    public void HandlePacket13(UdpPacket packet)
    {
    }

    public WeaponBoxInfo GetWeaponBox6()
    {
        return null;
    }

    public void HandlePacket14(UdpPacket packet)
    {
    }

    public void HandlePacket15(UdpPacket packet)
    {
    }

    public void HandlePacket16(UdpPacket packet)
    {
    }

    public void HandlePacket17(UdpPacket packet)
    {
    }

    public void HandlePacket18(UdpPacket packet)
    {
    }

    public void HandlePacket19(UdpPacket packet)
    {
    }

    public WeaponBoxInfo GetWeaponBox7()
    {
        return null;
    }

    public WeaponBoxInfo GetWeaponBox8()
    {
        return null;
    }
}
