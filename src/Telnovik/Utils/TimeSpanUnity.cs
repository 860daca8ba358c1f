using System;

namespace Telnovik.Utils
{
	[Serializable]
	public struct TimeSpanUnity
	{
		public static implicit operator TimeSpan(TimeSpanUnity udt)
		{
			return TimeSpan.FromSeconds(udt.Seconds);
		}

		public static implicit operator TimeSpanUnity(TimeSpan dt)
		{
			return new TimeSpanUnity
			{
				Seconds = (uint)dt.TotalSeconds
			};
		}

		public uint Seconds;
	}
}
