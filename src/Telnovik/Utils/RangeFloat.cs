/*
 * A serialized min/max pair whose Value asks RandomManager for a new number between them on every
 * read, so two reads can differ.
 */
using System;
using UnityEngine;

namespace Telnovik.Utils
{
	[Serializable]
	public struct RangeFloat
	{
		public RangeFloat(float min, float max)
		{
			this._min = min;
			this._max = max;
		}

		public float Value
		{
			get
			{
				return RandomManager.Next(this._min, this._max);
			}
		}

		[SerializeField]
		private float _min;

		[SerializeField]
		private float _max;
	}
}
