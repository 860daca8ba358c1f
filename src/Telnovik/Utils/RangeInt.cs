/*
 * Serializable pair of integer bounds that yields a random value, a midpoint or an interpolated
 * point, and round-trips through a "min:max" string.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Telnovik.Utils
{
	[Serializable]
	public struct RangeInt
	{
		public RangeInt(int min, int max)
		{
			this._min = min;
			this._max = max;
		}

		public bool IsZero
		{
			get
			{
				return this._min == 0 && this._max == 0;
			}
		}

		public int Average
		{
			get
			{
				// Integer division truncates toward zero: 3:6 gives 4 and -3:0 gives -1.
				return (this._min + this._max) / 2;
			}
		}

		public int Min
		{
			get
			{
				return this._min;
			}
			set
			{
				this._min = value;
			}
		}

		public int Max
		{
			get
			{
				return this._max;
			}
			set
			{
				this._max = value;
			}
		}

		/// <summary>
		/// Each read draws a new random number, so two reads may differ.
		/// </summary>
		public int Value
		{
			get
			{
				return this.Random();
			}
		}

		public readonly float GetValueByPercent(float percent)
		{
			// percent is not clamped: for 10:20, 0.5 gives 15 and 1.5 gives 25.
			return this._min + (this._max - this._min) * percent;
		}

		public readonly bool ContainsInclusive(int value)
		{
			return value >= this._min && value <= this._max;
		}

		public readonly bool ContainsExclusive(int value)
		{
			return value > this._min && value < this._max;
		}

		public readonly int Random()
		{
			// Max is exclusive, so 1:4 yields 1, 2 or 3; when min equals max, min is returned.
			return RandomManager.Next(this._min, this._max);
		}

		public readonly override string ToString()
		{
			return string.Format("{0}:{1}", this._min, this._max);
		}

		/// <summary>
		/// Reads the format that ToString writes; empty input, a part count other than two, or any
		/// parse failure leaves 0:0.
		/// </summary>
		public void FromString(string data)
		{
			if (string.IsNullOrEmpty(data))
			{
				this = default(RangeInt);
				return;
			}
			try
			{
				string[] array = data.Split(':', StringSplitOptions.None);
				if (array == null || array.Length != 2)
				{
					this = default(RangeInt);
				}
				else
				{
					this._min = int.Parse(array[0]);
					this._max = int.Parse(array[1]);
				}
			}
			catch
			{
				this = default(RangeInt);
			}
		}

		/// <summary>
		/// FormerlySerializedAs lets data saved under the names x and y load into these fields.
		/// </summary>
		[FormerlySerializedAs("x")]
		[SerializeField]
		private int _min;

		[SerializeField]
		[FormerlySerializedAs("y")]
		private int _max;
	}
}
