using System.Collections.Generic;
using Random = UnityEngine.Random;

namespace UnityEngine
{
    public static class ListExtensionMethods
    {
        /// <summary>
        /// Shuffles the element order of the specified list.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            int n = list.Count;
            while (n > 1)
            {
                n--;
                // Int Random.Range excludes the maximum, so n + 1 lets an element stay put; lists
                // under two items are untouched.
                int k = Random.Range(0, n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
    }
}
