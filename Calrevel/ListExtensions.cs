/*
 * Shuffles a list in place with the Fisher–Yates method: it walks from the end and swaps each slot
 * with a randomly chosen slot at or before it.
 */
using System;
using System.Collections.Generic;

namespace Calrevel
{
    public static class ListExtensions
    {
        public static void Shuffle<T>(this IList<T> list)
        {
            Random rng = new Random(Guid.NewGuid().GetHashCode());

            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

    }
}
