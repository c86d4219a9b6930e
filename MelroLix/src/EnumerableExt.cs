/*
 * Extension methods that return the last value of a series minus its first. The selector overloads
 * project each element to a number and then call the plain overloads. The nullable path returns
 * null where the double path throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    public static class EnumerableExt
    {
        public static double Differnce(this IEnumerable<double> source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // Count and ElementAt may each walk the sequence again when the source is not a list.
            int count = source.Count();
            if (count > 0)
                return source.ElementAt(count - 1) - source.ElementAt(0);
            // An empty double series throws here, while an empty nullable series returns null.
            throw new InvalidOperationException();
        }

        public static double? Differnce(this IEnumerable<double?> source)
        {
            if (source == null) throw new ArgumentNullException("source");
            int count = source.Count();
            if (count > 0)
            {
                // Middle values are never read: {2, null, 7} gives 5, and {null, 4} gives null.
                if (source.ElementAt(count - 1) != null && source.ElementAt(0) != null)
                    return source.ElementAt(count - 1).GetValueOrDefault(0) - source.ElementAt(0).GetValueOrDefault(0);
                else return default(double?);
            }
            return null;
        }

        /// <summary>
        /// The projection is lazy, so the selector runs each time the plain overload walks the
        /// sequence.
        /// </summary>
        public static double Differnce<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector) => (from src in source select selector(src)).Differnce();
        public static double? Differnce<TSource>(this IEnumerable<TSource> source, Func<TSource, double?> selector) => (from src in source select selector(src)).Differnce();
    }
}
