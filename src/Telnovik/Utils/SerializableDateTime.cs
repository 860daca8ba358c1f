/*
 * Lets Unity serialize a DateTime by storing only its Ticks in a long, with implicit conversions
 * both ways; the Kind is not kept, so a round trip gives Unspecified.
 */
using System;
using UnityEngine;

namespace Telnovik.Utils
{
	[Serializable]
	public struct SerializableDateTime
	{
		public static implicit operator DateTime(SerializableDateTime sdt)
		{
			return new DateTime(sdt._raw);
		}

		public static implicit operator SerializableDateTime(DateTime dt)
		{
			return new SerializableDateTime
			{
				_raw = dt.Ticks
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

		[SerializeField]
		private long _raw;
	}
}
