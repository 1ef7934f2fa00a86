using System;

/// <summary>
/// Lets the replay and battle set-up code chain steps on a GameObject or Transform it may not have:
/// obj.Do(step1).Do(step2) runs each step on obj unless obj is missing (null or destroyed), and
/// gives obj back either way.
/// </summary>
public static class UnityObjectExtension
{
    public static T Do<T>(this T obj, Action<T> action) where T : UnityEngine.Object
    {
        if (obj != null)
            action(obj);
        return obj;
    }
}
