/*
 * Finds the index of the first element equal to a value by a linear scan, over arrays or any
 * enumerable, and returns -1 when there is no match. Equals is called on each element, so the
 * element's own override decides what counts as equal.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public static class ArrayExtendsions
    {
        public static int GetIndex<T>(this T[] array, T value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (item.Equals(value))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// The position counts elements in enumeration order, so the result is only meaningful for
        /// sequences with a stable order.
        /// </summary>
        public static int GetIndex<T>(this IEnumerable<T> enums, T value)
        {
            int index = 0;
            foreach (var item in enums)
            {
                if (item.Equals(value))
                    return index;
                index++;
            }

            return -1;
        }
    }
}
