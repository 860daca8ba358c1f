/*
 * Stores a time of day as hour, minute and second bytes. It applies them to a given date to build
 * a local or UTC DateTime, and can also produce a TimeSpan or an hh:mm:ss string.
 */
using System;
using UnityEngine;

namespace Telnovik.Utils
{
	[Serializable]
	public struct TimeUnity
	{
		public TimeUnity(byte hours, byte minutes = 0, byte seconds = 0)
		{
			this._hours = hours;
			this._minutes = minutes;
			this._seconds = seconds;
		}

		public DateTime GetLocalTime()
		{
			return this.GetLocalTime(DateTime.Now);
		}

		public DateTime GetLocalTime(DateTime date)
		{
			// Only the year, month and day of date are used, and the Kind is set here whatever
			// date's own Kind is; an hour above 23 makes the DateTime constructor throw.
			return new DateTime(date.Year, date.Month, date.Day, this._hours, this._minutes, this._seconds, DateTimeKind.Local);
		}

		public DateTime GetUtcTime()
		{
			return this.GetUtcTime(DateTime.UtcNow);
		}

		public DateTime GetUtcTime(DateTime date)
		{
			return new DateTime(date.Year, date.Month, date.Day, this._hours, this._minutes, this._seconds, DateTimeKind.Utc);
		}

		public TimeSpan GetTimeSpan()
		{
			return new TimeSpan(this._hours, this._minutes, this._seconds);
		}

		public override string ToString()
		{
			return string.Format("{0:00}:{1:00}:{2:00}", this._hours, this._minutes, this._seconds);
		}

		public override int GetHashCode()
		{
			// Sums the parts, so 01:02:03 and 03:02:01 both hash to 6.
			return this._hours + this._minutes + this._seconds;
		}

		[SerializeField]
		[HideInInspector]
		private byte _hours;

		[HideInInspector]
		[SerializeField]
		private byte _minutes;

		[SerializeField]
		[HideInInspector]
		private byte _seconds;
	}
}
