/*
 * A Unity PropertyAttribute that a drawer can find on a field. PageSize defaults to 0.
 */
using UnityEngine;

namespace Telnovik.Utils
{
	public class ArrayPropertyAttribute : PropertyAttribute
	{
		public int PageSize;
	}
}
