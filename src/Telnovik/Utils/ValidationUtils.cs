/*
 * Normalizes an array's length; it returns the input when it already fits and otherwise copies the
 * leading elements into a new array padded with defaults.
 */
using System;

namespace Telnovik.Utils
{
	public static class ValidationUtils
	{
		public static T[] LimitArray<T>(T[] array, int minSize, int maxSize, bool alwaysMaxSize = true)
		{
			int size = array != null ? array.Length : 0;
			// With alwaysMaxSize false and bounds 2..3, an array of length 5 gives 3, and a null
			// array gives 2.
			int targetSize = alwaysMaxSize ? maxSize : Math.Min(Math.Max(size, minSize), maxSize);
			if (array != null && array.Length == targetSize)
			{
				return array;
			}
			T[] result = new T[targetSize];
			if (array != null)
			{
				Array.Copy(array, result, Math.Min(array.Length, targetSize));
			}
			return result;
		}
	}
}
