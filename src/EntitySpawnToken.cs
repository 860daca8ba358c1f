/*
 * Turns a spawn description into a Bolt UDP packet and rebuilds it on the receiving side as a
 * protocol token. Write emits seven values in a fixed order, and Read consumes them in that same
 * order. The two methods must change together: adding, removing or reordering a value in one but
 * not the other shifts every later read.
 */
using CombatMaster.GDI;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

public partial class EntitySpawnToken : IProtocolToken
{
	public void ReadVariant01(UdpPacket packet)
	{
	}

	public void WriteVariant01(UdpPacket packet)
	{
	}

	public void WriteVariant02(UdpPacket packet)
	{
	}

	public void WriteVariant03(UdpPacket packet)
	{
	}

	public void ReadVariant02(UdpPacket packet)
	{
	}

	public void ReadVariant03(UdpPacket packet)
	{
	}

	public void WriteVariant04(UdpPacket packet)
	{
	}

	public void ReadVariant04(UdpPacket packet)
	{
	}

	public void ReadVariant05(UdpPacket packet)
	{
	}

	public void ReadVariant06(UdpPacket packet)
	{
	}

	public void ReadVariant07(UdpPacket packet)
	{
	}

	public void WriteVariant05(UdpPacket packet)
	{
	}

	public void WriteVariant06(UdpPacket packet)
	{
	}

	public void Read(UdpPacket packet)
	{
		// Values are read in Write's order: kind, position, direction, source id, index, rotation,
		// amount.
		EntityKind = packet.ReadUInt();
		Position = packet.ReadVector3();
		Direction = packet.ReadVector3();
		// The id arrives as its packed 64-bit value and is wrapped back into a NetworkId here.
		SourceId = new NetworkId(packet.ReadULong());
		Index = packet.ReadInt();
		rotation = packet.ReadQuaternion();
		amount = packet.ReadFloat();
	}

	public void WriteVariant07(UdpPacket packet)
	{
	}

	public void WriteVariant08(UdpPacket packet)
	{
	}

	public void ReadVariant08(UdpPacket packet)
	{
	}

	public void ReadVariant09(UdpPacket packet)
	{
	}

	public void ReadVariant10(UdpPacket packet)
	{
	}

	public void WriteVariant09(UdpPacket packet)
	{
	}

	public void WriteVariant10(UdpPacket packet)
	{
	}

	public void ReadVariant11(UdpPacket packet)
	{
	}

	public void ReadVariant12(UdpPacket packet)
	{
	}

	public void Write(UdpPacket packet)
	{
		// Any change to this order or to these value types must be mirrored in Read.
		packet.WriteUInt(EntityKind);
		packet.WriteVector3(Position);
		packet.WriteVector3(Direction);
		// Only the packed value is sent, so the peer can rebuild the id from it.
		packet.WriteULong(SourceId.PackedValue);
		packet.WriteInt(Index);
		packet.WriteQuaternion(rotation);
		packet.WriteFloat(amount);
	}

	public void ReadVariant13(UdpPacket packet)
	{
	}

	public void ReadVariant14(UdpPacket packet)
	{
	}

	public void WriteVariant11(UdpPacket packet)
	{
	}

	public void WriteVariant12(UdpPacket packet)
	{
	}

	public void ReadVariant15(UdpPacket packet)
	{
	}

	public void WriteVariant13(UdpPacket packet)
	{
	}

	public void WriteVariant14(UdpPacket packet)
	{
	}

	/// <summary>
	/// This field goes over the wire as an unsigned int.
	/// </summary>
	public EntityType EntityKind;

	public Vector3 Position;

	public Vector3 Direction;

	public NetworkId SourceId;

	public int Index;
}
