using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Utilities
{
    /// <summary>
    /// Helpers over sequences and lists that treat a null source as empty where the method checks
    /// for it.
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Reads at most one element, so an unbounded or lazy sequence is only started, not walked
        /// to the end.
        /// </summary>
        public static bool IsNullOrEmpty(this IEnumerable source)
        {
            return source == null || !source.GetEnumerator().MoveNext();
        }

        /// <summary>
        /// Keeps the first element for each key and drops later ones, in source order. The sequence
        /// is lazy, so nothing runs until it is enumerated.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source
            , Func<TSource, TKey> keySelector)
        {
            var seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
                if (seenKeys.Add(keySelector(element)))
                    yield return element;
        }

        /// <summary>
        /// Determine if an enumerable is not null and holds exactly one element.
        /// </summary>
        public static bool HasSingleElement<T>(this IEnumerable<T> source)
        {
            return source != null && source.Count() == 1;
        }

        /// <summary>
        /// Equality comes from the element type's Equals, so a type that matches on an id replaces
        /// the stored item in place. A null list is ignored.
        /// </summary>
        public static void InsertOrReplace<T>(this List<T> source, T value)
        {
            if (source == null)
            {
                return;
            }

            var index = source.IndexOf(value);
            if (index != -1)
            {
                // .NET List doesn't support replace function, but we can replace by setting the value at that index
                source[index] = value;
            }
            else
            {
                source.Add(value);
            }
        }
    }
}
