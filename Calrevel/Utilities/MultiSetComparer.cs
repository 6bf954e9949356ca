/*
 * Treats sequences as multisets: two are equal when they hold the same elements the same number of
 * times, in any order. Equals settles nulls, identity and emptiness first, then uses ICollection
 * counts to reject early. Otherwise it tallies each side in a dictionary and compares the tallies,
 * keeping nulls in a separate counter because they cannot be dictionary keys. Element equality
 * uses the default comparer for T.
 */
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Utilities
{
    public class MultiSetComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        public bool Equals(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null)
            {
                return second == null;
            }

            if (second == null)
            {
                return false;
            }

            if (ReferenceEquals(first, second))
            {
                return true;
            }

            if (!first.Any() && !second.Any())
            {
                return true;
            }

            ICollection<T> firstCollection = first as ICollection<T>;
            ICollection<T> secondCollection = second as ICollection<T>;
            // Different counts settle inequality without building dictionaries; this shortcut
            // applies only when both sides expose Count.
            if (firstCollection != null && secondCollection != null)
            {
                if (firstCollection.Count != secondCollection.Count)
                {
                    return false;
                }

                if (firstCollection.Count == 0)
                {
                    return true;
                }
            }

            return !HaveMismatchedElement(first, second);
        }

        private static bool HaveMismatchedElement(IEnumerable<T> first, IEnumerable<T> second)
        {
            int firstNullCount;
            int secondNullCount;

            Dictionary<T, int> firstElementCounts = GetElementCounts(first, out firstNullCount);
            Dictionary<T, int> secondElementCounts = GetElementCounts(second, out secondNullCount);

            // Equal null counts, the same number of distinct keys and matching counts for every
            // first-side key together mean the tallies are identical. For example, [1,1,2] against
            // [1,2,2] fails in the loop.
            if (firstNullCount != secondNullCount || firstElementCounts.Count != secondElementCounts.Count)
            {
                return true;
            }

            foreach (KeyValuePair<T, int> keyValuePair in firstElementCounts)
            {
                // The null-count variables are reused here as per-key counts. A key missing on the
                // second side leaves zero, which never equals a first-side count.
                firstNullCount = keyValuePair.Value;
                secondElementCounts.TryGetValue(keyValuePair.Key, out secondNullCount);

                if (firstNullCount != secondNullCount)
                {
                    return true;
                }
            }

            return false;
        }

        private static Dictionary<T, int> GetElementCounts(IEnumerable<T> enumerable, out int nullCount)
        {
            Dictionary<T, int> dictionary = new Dictionary<T, int>();
            nullCount = 0;

            foreach (T value in enumerable)
            {
                if (value == null)
                {
                    nullCount++;
                }
                else
                {
                    int num;
                    dictionary.TryGetValue(value, out num);
                    num++;
                    dictionary[value] = num;
                }
            }

            return dictionary;
        }

        public int GetHashCode(IEnumerable<T> enumerable)
        {
            int hash = 17;
            // Ordering by element hash makes [a,b] and [b,a] hash alike, so equal multisets share
            // a hash code.
            foreach (T val in enumerable.OrderBy(x => x == null ? 0 : x.GetHashCode()))
                hash = hash * 23 + (val == null ? 0 : val.GetHashCode());
            return hash;
        }
    }
}
