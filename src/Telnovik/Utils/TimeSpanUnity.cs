/*
 * Serializable span held as whole seconds in a uint; converting from a TimeSpan drops the
 * fraction, so 90.7 seconds becomes 90.
 */
using System;

namespace Telnovik.Utils
{
	[Serializable]
	public struct TimeSpanUnity
	{
		public static implicit operator TimeSpan(TimeSpanUnity span)
		{
			return TimeSpan.FromSeconds(span.Seconds);
		}

		public static implicit operator TimeSpanUnity(TimeSpan timeSpan)
		{
			return new TimeSpanUnity
			{
				Seconds = (uint)timeSpan.TotalSeconds
			};
		}

		public uint Seconds;
	}
}
