/*
 * Fixed 64-byte value type that stores a short UTF-16 string inline, as a ushort Length at offset
 * 0 followed by 62 bytes of chars at offset 2. The constructor copies chars in, and the indexer
 * and ToString read them back through a pinned pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Telnovik.Utils
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 64)]
	public struct NString64
	{
		public unsafe NString64(string source)
		{
			this = default(NString64);
			if (string.IsNullOrEmpty(source))
			{
				return;
			}
			// The cap is 62 / 2 = 31 chars, so a 40-char source keeps only its first 31.
			int length = Math.Min(source.Length, MaxLength / sizeof(char));
			fixed (byte* ptr = this._buffer)
			{
				char* chars = (char*)ptr;
				for (int i = 0; i < length; i++)
				{
					chars[i] = source[i];
				}
			}
			this.Length = (ushort)length;
		}

		public unsafe char this[int index]
		{
			get
			{
				fixed (byte* ptr = this._buffer)
				{
					return ((char*)ptr)[index];
				}
			}
			// Writing a char here leaves Length unchanged, so ToString still shows only the first
			// Length chars.
			set
			{
				fixed (byte* ptr = this._buffer)
				{
					((char*)ptr)[index] = value;
				}
			}
		}

		public unsafe override string ToString()
		{
			fixed (byte* ptr = this._buffer)
			{
				return new string((char*)ptr, 0, this.Length);
			}
		}

		public const int MaxLength = 62;

		[FieldOffset(0)]
		public ushort Length;

		[FieldOffset(2)]
		private unsafe fixed byte _buffer[MaxLength];
	}
}
