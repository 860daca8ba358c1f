/*
 * Carries one unit's state (position, direction, an amount, a Bolt entity id, an index and a kind)
 * as a Bolt protocol token. Write packs these six fields into a UDP packet and Read restores them,
 * so both methods must use the same field order and types.
 */
using Photon.Bolt;
using UdpKit;
using UnityEngine;

public class BattleUnitState : IProtocolToken, IUnitStateToken {
    public Vector3 Position;

    public Vector3 Direction;

    public float Amount;

    /// <summary>
    /// Travels as its packed ulong value and is rebuilt through the NetworkId constructor on the
    /// receiving side.
    /// </summary>
    public NetworkId EntityId;

    public int Index;

    /// <summary>
    /// Sent as an int, so both ends must agree on the enum's numeric values.
    /// </summary>
    public UnitStateKind Kind;

    public void WriteExtra1(UdpPacket packet) {
    }

    public UnitStateKind GetKind1() {
        return default(UnitStateKind);
    }

    public void ReadExtra1(UdpPacket packet) {
    }

    public UnitStateKind GetKind2() {
        return default(UnitStateKind);
    }

    public void ReadExtra2(UdpPacket packet) {
    }

    public void ReadExtra3(UdpPacket packet) {
    }

    public UnitStateKind GetKind3() {
        return default(UnitStateKind);
    }

    public void ReadExtra4(UdpPacket packet) {
    }

    public void ReadExtra5(UdpPacket packet) {
    }

    public void WriteExtra2(UdpPacket packet) {
    }

    public UnitStateKind GetKind4() {
        return default(UnitStateKind);
    }

    /// <summary>
    /// Writes two Vector3 values, then a float, a ulong and two ints. If Read consumed these in any
    /// other order, every later field would be misread.
    /// </summary>
    public void Write(UdpPacket packet) {
        packet.WriteVector3(Position);
        packet.WriteVector3(Direction);
        packet.WriteFloat(Amount);
        packet.WriteULong(EntityId.PackedValue);
        packet.WriteInt(Index);
        packet.WriteInt((int)Kind);
    }

    public UnitStateKind GetKind5() {
        return default(UnitStateKind);
    }

    public void ReadExtra6(UdpPacket packet) {
    }

    public UnitStateKind GetKind6() {
        return default(UnitStateKind);
    }

    public UnitStateKind GetKind7() {
        return default(UnitStateKind);
    }

    public void ReadExtra7(UdpPacket packet) {
    }

    public void WriteExtra3(UdpPacket packet) {
    }

    public void WriteExtra4(UdpPacket packet) {
    }

    public UnitStateKind GetKind8() {
        return default(UnitStateKind);
    }

    public UnitStateKind GetKind9() {
        return default(UnitStateKind);
    }

    /// <summary>
    /// Returns the Kind field as set by Read or by the sender, not a default value.
    /// </summary>
    public UnitStateKind TokenKind
        => Kind;

    public void ReadExtra8(UdpPacket packet) {
    }

    public UnitStateKind GetKind10() {
        return default(UnitStateKind);
    }

    /// <summary>
    /// Assigns all six fields, so a reused instance keeps nothing from an earlier packet.
    /// </summary>
    public void Read(UdpPacket packet) {
        Position = packet.ReadVector3();
        Direction = packet.ReadVector3();
        Amount = packet.ReadFloat();
        EntityId = new NetworkId(packet.ReadULong());
        Index = packet.ReadInt();
        Kind = (UnitStateKind)packet.ReadInt();
    }

    public void ReadExtra9(UdpPacket packet) {
    }

    public void ReadExtra10(UdpPacket packet) {
    }
}
