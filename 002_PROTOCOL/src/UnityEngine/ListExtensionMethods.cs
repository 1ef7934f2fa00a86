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

        /// <summary>
        /// Whether index names an element of the list.
        /// </summary>
        public static bool IsInRange<T>(this IList<T> list, int index)
        {
            return index >= 0 && index < list.Count;
        }

        /// <summary>
        /// An element drawn at random, left in the list; the default value for an empty list.
        /// </summary>
        public static T PeekRandom<T>(this IList<T> list)
        {
            if (list.Count == 0)
                return default(T);

            return list[Random.Range(0, list.Count)];
        }

        /// <summary>
        /// An element drawn at random and taken out of the list, so the next draw cannot repeat it;
        /// the default value for an empty list.
        /// </summary>
        public static T PopRandom<T>(this IList<T> list)
        {
            if (list.Count == 0)
                return default(T);

            int index = Random.Range(0, list.Count);
            T value = list[index];
            list.RemoveAt(index);
            return value;
        }

        /// <summary>
        /// Adds item unless the list holds it already (Util.AddUnique called on the list).
        /// </summary>
        public static void AddUnique<T>(this List<T> list, T item)
        {
            Util.AddUnique(list, item);
        }
    }
}
