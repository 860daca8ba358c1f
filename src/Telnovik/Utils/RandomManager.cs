/*
 * Wraps one shared Random with the fixed seed 16438, so the sequence of draws repeats from one run
 * to the next.
 */
using System;
using System.Collections.Generic;

namespace Telnovik.Utils
{
	public static class RandomManager
	{
		public static int Next(int max)
		{
			return RandomManager._rnd.Next(max);
		}

		public static int Next(int min, int max)
		{
			return RandomManager._rnd.Next(min, max);
		}

		public static float Next(float min, float max)
		{
			return (float)(min + (max - min) * RandomManager._rnd.NextDouble());
		}

		public static float NextFloat()
		{
			return (float)RandomManager._rnd.NextDouble();
		}

		public static int NextInt()
		{
			// Upper bounds are exclusive, so this never returns int.MaxValue.
			return RandomManager._rnd.Next(int.MinValue, int.MaxValue);
		}

		public static bool NextBoolean()
		{
			return RandomManager._rnd.Next(2) == 0;
		}

		public static int GetRandomIntWithException(List<int> excluded)
		{
			int num;
			// Draws from 0 to int.MaxValue - 1 until the value is not in excluded; the list is
			// copied to an array on every try.
			do
			{
				num = RandomManager.Next(int.MaxValue);
			}
			while (Array.IndexOf<int>(excluded.ToArray(), num) >= 0);
			return num;
		}

		private static readonly Random _rnd = new Random(16438);
	}
}
