/*
 * Splits a string on any of the given separator characters and drops empty pieces.
 */
using System;

namespace System
{
    public static class StringExtensionMethods
    {
        public static string[] Tokenize(this string str, params char[] separator)
        {
            // Example: "a,,b" split on ',' gives "a" and "b".
            return str.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
