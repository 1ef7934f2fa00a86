using System;
using System.Reflection;

/// <summary>
/// One shared instance per type, made on first use. The type's constructor may be private, as
/// most singleton classes keep it, so the instance is made through its parameterless constructor
/// whatever its access.
/// </summary>
public class NrTSingleton<T> where T : class
{
    private static T _instance = null;
    private static readonly object _lock = new object();

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                        _instance = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, null);
                }
            }
            return _instance;
        }
    }
}
