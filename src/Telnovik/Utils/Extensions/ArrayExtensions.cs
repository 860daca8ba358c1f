/*
 * Bounds-checked array read: an index from 0 to Length - 1 yields true and the element, and any
 * other index yields false and default(T).
 */
namespace Telnovik.Utils.Extensions
{
    public static class ArrayExtensions
    {
        public static bool TryGetElement<T>(this T[] list, int index, out T element)
        {
            var isIndexValid = index >= 0 && index < list.Length;

            if (isIndexValid)
            {
                element = list[index];
                return true;
            }
            else
            {
                element = default;
                return false;
            }
        }
    }
}
