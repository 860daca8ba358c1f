/*
 * Carries one networked entity's pose as a protocol token that can be put into a UDP packet and
 * rebuilt on the receiving side: its identifier, world position and rotation. Write appends the
 * three values to a packet and Read takes them back in the same order, so the two methods are a
 * matched pair and must always make the same sequence of calls. The state lives in three public
 * fields. Callers set them before Write and inspect them after Read. Read and Write are the only
 * shown methods that touch them.
 */
using System.Runtime.InteropServices;
using UdpKit;
using UnityEngine;

#pragma warning disable 0109
namespace Photon.Bolt
{
	[Il2CppDummyDll.TokenAttribute(Token = "0x2000093")]
	public class EntityPoseToken : IProtocolToken
	{
		[Il2CppDummyDll.TokenAttribute(Token = "0x40002F9")]
		private const int TokenTag = 655;

		/// <summary>
		/// Identifies which entity the pose belongs to. On the wire it is one unsigned 64-bit
		/// value: Write sends its PackedValue, and Read rebuilds it through the NetworkId
		/// constructor that takes that ulong. The identifier therefore has to survive that packed
		/// form unchanged to arrive intact.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x40002FA")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
		public NetworkId EntityId;

		/// <summary>
		/// World position of the entity. It is written with the packet's Vector3 writer and read
		/// back with its Vector3 reader, and sits between the identifier and the rotation in the
		/// wire order.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x40002FB")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		public Vector3 Position;

		/// <summary>
		/// Rotation of the entity, the last of the three values in the wire order. After Read it
		/// holds whatever quaternion the packet's reader produced.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x40002FC")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x24")]
		public Quaternion Rotation;

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000923")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x36945C0", Offset = "0x36939C0", VA = "0x1836945C0", Slot = "6")]
		public void Handle01(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000924")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x36949A0", Offset = "0x3693DA0", VA = "0x1836949A0", Slot = "7")]
		public void Handle02(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000925")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x36940B0", Offset = "0x36934B0", VA = "0x1836940B0", Slot = "8")]
		public void Handle03(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000926")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3692DD0", Offset = "0x36921D0", VA = "0x183692DD0", Slot = "9")]
		public void Handle04(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000927")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3694410", Offset = "0x3693810", VA = "0x183694410", Slot = "10")]
		public void Handle05(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000928")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3694260", Offset = "0x3693660", VA = "0x183694260", Slot = "11")]
		public void Handle06(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000929")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3692180", Offset = "0x3691580", VA = "0x183692180", Slot = "12")]
		public void Handle07(UdpPacket udpPacket)
		{
		}

		/// <summary>
		/// Fills this token from a packet whose read position is at the start of the token's data.
		/// Each call assigns all three fields, so a token reused across several packets keeps
		/// nothing from an earlier read.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x600092A")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3690EA0", Offset = "0x36902A0", VA = "0x183690EA0", Slot = "4")]
		public void Read(UdpPacket udpPacket)
		{
			// The identifier must be read first because Write emits it first. For example, a
			// packet holding ulong X, then a vector, then a quaternion has ReadULong consume X and
			// wrap it in a NetworkId before the vector reader runs. Reading in another order would
			// take bytes meant for one field as another.
			EntityId = new NetworkId(udpPacket.ReadULong());
			Position = udpPacket.ReadVector3();
			// The rotation is read last, matching its place in Write, so the three reads consume
			// exactly what Write appended.
			Rotation = udpPacket.ReadQuaternion();
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600092B")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x36931B0", Offset = "0x36925B0", VA = "0x1836931B0", Slot = "13")]
		public void Handle08(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600092C")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3691FD0", Offset = "0x36913D0", VA = "0x183691FD0", Slot = "14")]
		public void Handle09(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600092D")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3691430", Offset = "0x3690830", VA = "0x183691430", Slot = "15")]
		public void Handle10(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600092F")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x36924E0", Offset = "0x36918E0", VA = "0x1836924E0", Slot = "16")]
		public void Handle11(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000930")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3691BF0", Offset = "0x3690FF0", VA = "0x183691BF0", Slot = "17")]
		public void Handle12(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000931")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3695EB0", Offset = "0x36952B0", VA = "0x183695EB0", Slot = "18")]
		public void Handle13(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000932")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3693360", Offset = "0x3692760", VA = "0x183693360", Slot = "19")]
		public void Handle14(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000933")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3692330", Offset = "0x3691730", VA = "0x183692330", Slot = "20")]
		public void Handle15(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000934")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3692C30", Offset = "0x3692030", VA = "0x183692C30", Slot = "21")]
		public void Handle16(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000935")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3695540", Offset = "0x3694940", VA = "0x183695540", Slot = "22")]
		public void Handle17(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000936")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3695920", Offset = "0x3694D20", VA = "0x183695920", Slot = "23")]
		public void Handle18(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000937")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3691810", Offset = "0x3690C10", VA = "0x183691810", Slot = "24")]
		public void Handle19(UdpPacket udpPacket)
		{
		}

		/// <summary>
		/// Serializes the token by appending the identifier, position and rotation to the packet.
		/// The order is fixed and must stay identical to the order Read uses.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000938")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3696290", Offset = "0x3695690", VA = "0x183696290", Slot = "5")]
		public void Write(UdpPacket udpPacket)
		{
			// The identifier is flattened to its packed ulong so that Read can rebuild it with a
			// single ReadULong. Switching to any other encoding means changing the matching line
			// in Read as well.
			udpPacket.WriteULong(EntityId.PackedValue);
			udpPacket.WriteVector3(Position);
			// The rotation is written last, mirroring Read. Any field added to the token has to go
			// into the same position in both methods, or every value after it would be read from
			// the wrong place.
			udpPacket.WriteQuaternion(Rotation);
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000939")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3692A80", Offset = "0x3691E80", VA = "0x183692A80", Slot = "25")]
		public void Handle20(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600093A")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3695AC0", Offset = "0x3694EC0", VA = "0x183695AC0", Slot = "26")]
		public void Handle21(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600093B")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3693740", Offset = "0x3692B40", VA = "0x183693740", Slot = "27")]
		public void Handle22(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600093C")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3693CD0", Offset = "0x36930D0", VA = "0x183693CD0", Slot = "28")]
		public void Handle23(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600093D")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3691050", Offset = "0x3690450", VA = "0x183691050", Slot = "29")]
		public void Handle24(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600093E")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3694D80", Offset = "0x3694180", VA = "0x183694D80", Slot = "30")]
		public void Handle25(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600093F")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3693B20", Offset = "0x3692F20", VA = "0x183693B20", Slot = "31")]
		public void Handle26(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000940")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3695160", Offset = "0x3694560", VA = "0x183695160", Slot = "32")]
		public void Handle27(UdpPacket udpPacket)
		{
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000941")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x36928D0", Offset = "0x3691CD0", VA = "0x1836928D0", Slot = "33")]
		public void Handle28(UdpPacket udpPacket)
		{
		}
	}
}
#pragma warning restore 0109
