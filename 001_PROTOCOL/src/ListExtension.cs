using System;
using System.Collections.Generic;

/// <summary>
/// list.ToArray(convert): the battle report writers turn a list into the array of what convert
/// makes of each item, in order (Util.ToArray called on the list).
/// </summary>
public static class ListExtension
{
    public static TResult[] ToArray<T, TResult>(this IList<T> items, Func<T, TResult> convert)
    {
        return Util.ToArray(items, convert);
    }
}
