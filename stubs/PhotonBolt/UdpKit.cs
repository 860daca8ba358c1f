// Stand-in for UdpKit (the transport under Photon Bolt; not rebuilt): a packet is an in-memory buffer that tokens
// write to and read back from in the same order. Nothing is sent over a network.
using System.IO;
using UnityEngine;

namespace UdpKit
{
    public class UdpPacket
    {
        /// <summary>
        /// The packet is a growing byte stream written with BinaryWriter. UdpKit packs bits into a
        /// fixed buffer, and its Position counts bits, not the bytes counted here.
        /// </summary>
        private readonly MemoryStream _stream = new();
        private BinaryWriter Writer => new(_stream, System.Text.Encoding.UTF8, true);
        private BinaryReader Reader => new(_stream, System.Text.Encoding.UTF8, true);

        public int Position { get => (int)_stream.Position; set => _stream.Position = value; }

        public void WriteBool(bool value) => Writer.Write(value);
        public bool ReadBool() => Reader.ReadBoolean();
        public void WriteInt(int value) => Writer.Write(value);
        public int ReadInt() => Reader.ReadInt32();
        public void WriteUInt(uint value) => Writer.Write(value);
        public uint ReadUInt() => Reader.ReadUInt32();
        public void WriteULong(ulong value) => Writer.Write(value);
        public ulong ReadULong() => Reader.ReadUInt64();
        public void WriteFloat(float value) => Writer.Write(value);
        public float ReadFloat() => Reader.ReadSingle();
        public void WriteString(string value) => Writer.Write(value ?? "");
        public string ReadString() => Reader.ReadString();

        public void WriteVector3(Vector3 value)
        {
            WriteFloat(value.x);
            WriteFloat(value.y);
            WriteFloat(value.z);
        }

        public Vector3 ReadVector3() => new(ReadFloat(), ReadFloat(), ReadFloat());

        public void WriteQuaternion(Quaternion value)
        {
            WriteVector3(new Vector3(value.x, value.y, value.z));
            WriteFloat(value.w);
        }

        public Quaternion ReadQuaternion() => new(ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat());
    }

    public readonly struct UdpEndPoint
    {
        public readonly uint Address;
        public readonly ushort Port;

        public UdpEndPoint(uint address, ushort port)
        {
            Address = address;
            Port = port;
        }
    }
}

namespace UdpKit.Platform.Photon
{
    public class PhotonRegion
    {
        public enum Regions { BEST_REGION, EU, US }
    }
}
