/*
 * Stores a moment as whole seconds since the Unix epoch in a uint. Local times are converted to
 * UTC first, Unspecified ones are taken as UTC, and converting back gives a UTC DateTime.
 */
using System;

namespace Telnovik.Utils
{
	[Serializable]
	public struct UnixDateTimeUtc
	{
		public static implicit operator DateTime(UnixDateTimeUtc udt)
		{
			return DateTime.UnixEpoch.AddSeconds(udt.UnixSeconds);
		}

		public static implicit operator UnixDateTimeUtc(DateTime dt)
		{
			return new UnixDateTimeUtc
			{
				UnixSeconds = (uint)((dt.Kind == DateTimeKind.Local ? dt.ToUniversalTime() : dt) - DateTime.UnixEpoch).TotalSeconds
			};
		}

		public string ToString(string format)
		{
			return ((DateTime)this).ToString(format);
		}

		public override string ToString()
		{
			return ((DateTime)this).ToString();
		}

		public uint UnixSeconds;
	}
}
