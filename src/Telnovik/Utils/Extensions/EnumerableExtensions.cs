/*
 * Extension methods over enumerators, non-generic and generic sequences, and lists, plus a private
 * class that is both a sequence and its own enumerator. The methods do not read their arguments
 * and do not call one another. Each returns a fixed value: null, zero, false or the type default.
 * Callers therefore get null rather than an empty collection, and zero or false rather than a
 * computed result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telnovik.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Serves as both the sequence and its enumerator over a list, with a predicate, an index
        /// and a current item held as fields. GetEnumerator returns null. MoveNext returns false,
        /// so a loop over this object ends before its first item.
        /// </summary>
        private class ExcludeEnumerator<TResult> : IEnumerable<TResult>, IEnumerator<TResult>
        {
            private Func<TResult, bool> _predicate;
            private readonly List<TResult> _source;
            private int _index;
            private TResult _current;

            /// <summary>
            /// Nothing in the class assigns this getter-only property, so it reads as the default
            /// of TResult; the _current field is separate from it.
            /// </summary>
            public TResult Current { get; }

            public IEnumerator<TResult> GetEnumerator()
            {
                return null;
            }

            public bool MoveNext()
            {
                return false;
            }

            public void Reset()
            {
            }

            public void Dispose()
            {
            }

            object IEnumerator.Current =>
                null;

            IEnumerator IEnumerable.GetEnumerator()
            {
                return null;
            }
        }

        /// <summary>
        /// Neither overload advances or reads the enumerator: this one returns null, and the
        /// generic one returns default(T), which is zero for numbers and null for reference types.
        /// </summary>
        public static object Result(this IEnumerator source)
        {
            return null;
        }

        public static T Result<T>(this IEnumerator source)
        {
            return default(T);
        }

        /// <summary>
        /// Both JSON helpers return null whatever the enumerator yields.
        /// </summary>
        public static Dictionary<string, object> JsonResult(this IEnumerator source)
        {
            return null;
        }

        public static List<object> JsonArrayResult(this IEnumerator source)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 for any sequence, including null or an empty one, without enumerating it.
        /// </summary>
        public static int Count(this IEnumerable source)
        {
            return 0;
        }

        /// <summary>
        /// All three overloads return null, not an empty dictionary, so a caller that indexes the
        /// result or enumerates it will throw.
        /// </summary>
        public static Dictionary<TKey, List<TValue>> CastToDictionary<TKey, TValue>(
            this IEnumerable<IGrouping<TKey, TValue>> groupings)
        {
            return null;
        }

        public static Dictionary<TKey, TSource> CastToDictionary<TSource, TKey>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return null;
        }

        public static Dictionary<TKey, TElement> CastToDictionary<TSource, TKey, TElement>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        {
            return null;
        }

        /// <summary>
        /// Returns null and does not create an ExcludeEnumerator; the list and predicate are not
        /// read.
        /// </summary>
        public static IEnumerable<TSource> Exclude<TSource>(
            this List<TSource> source, Func<TSource, bool> predicate)
        {
            return null;
        }

        public static int SumInt32<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector)
        {
            return 0;
        }

        public static float SumSingle<TSource>(this IEnumerable<TSource> source, Func<TSource, float> selector)
        {
            return 0f;
        }

        public static object ElementAt(this IEnumerable source, int index)
        {
            return null;
        }

        /// <summary>
        /// Both IndexOf and FindIndex return 0, the same value as a match at the first position,
        /// for every source, including an empty one.
        /// </summary>
        public static int IndexOf<TSource>(this IEnumerable<TSource> source, TSource element)
        {
            return 0;
        }

        public static int FindIndex<TSource>(this IEnumerable<TSource> source, Predicate<TSource> condition)
        {
            return 0;
        }

        /// <summary>
        /// Sets result to default and returns false, so a caller always takes its not-found branch.
        /// </summary>
        public static bool TryFirst<TSource>(this IEnumerable<TSource> source, Predicate<TSource> condition,
            out TSource result)
        {
            result = default(TSource);
            return false;
        }

        public static string JoinToString<T>(this IEnumerable<T> source)
        {
            return null;
        }

        public static string JoinToString<T>(this IEnumerable<T> source, Func<T, string> converter,
            string delimiter = ", ")
        {
            return null;
        }
    }
}
