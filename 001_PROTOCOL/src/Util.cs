using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Small helpers the game shares: bit flags, distances, clamps, list and dictionary shortcuts, NGUI
/// text without its markup, a random source safe off the main thread, and StaticCoroutine, which
/// runs coroutines for classes that are no MonoBehaviour.
/// </summary>
public partial class Util
{
    /// <summary>
    /// One hidden object that lives across scenes and runs the coroutines of plain classes.
    /// </summary>
    public class StaticCoroutine : MonoBehaviour
    {
        static StaticCoroutine _instance = null;

        public static StaticCoroutine instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject hostObject = new GameObject("StaticCoroutine");
                    DontDestroyOnLoad(hostObject);
                    _instance = hostObject.AddComponent<StaticCoroutine>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Runs routine; a caller may yield on the result to wait for its end.
        /// </summary>
        public Coroutine Perform(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }

        public static Coroutine DoCoroutine(IEnumerator routine)
        {
            return instance.Perform(routine);
        }

        /// <summary>
        /// Stops a coroutine DoCoroutine started; null is ignored.
        /// </summary>
        public static void KillCoroutine(Coroutine routine)
        {
            if (routine != null && _instance != null)
                _instance.StopCoroutine(routine);
        }

        void OnDestroy()
        {
            if (_instance == this)
                _instance = null;
        }
    }

    /// <summary>
    /// Things that may be used from worker threads.
    /// </summary>
    public static class Thread
    {
        public static class Random
        {
            static readonly System.Random _random = new System.Random();

            /// <summary>
            /// An int from min up to, not including, max.
            /// </summary>
            public static int Range(int min, int max)
            {
                lock (_random)
                    return max > min ? _random.Next(min, max) : min;
            }

            /// <summary>
            /// A float from min to max.
            /// </summary>
            public static float Range(float min, float max)
            {
                lock (_random)
                    return min + (float)_random.NextDouble() * (max - min);
            }
        }
    }

    #region flags

    /// <summary>
    /// Any bit of flag is set in value.
    /// </summary>
    public static bool IS_FLAG(uint value, uint flag) { return (value & flag) != 0; }
    public static bool IS_FLAG(int value, int flag) { return (value & flag) != 0; }
    public static bool IS_FLAG(long value, long flag) { return (value & flag) != 0; }

    public static bool IS_NOT_FLAG(uint value, uint flag) { return !IS_FLAG(value, flag); }

    public static void ADD_FLAG(ref uint value, uint flag) { value |= flag; }

    /// <summary>
    /// The bit of an index: 0 gives 1, 3 gives 8.
    /// </summary>
    public static int ShiftToFlag(int index) { return 1 << index; }

    public static bool IsFlag(int value, int flag) { return (value & flag) != 0; }

    public static int AddFlag(int value, int flag) { return value | flag; }

    #endregion

    #region values

    public static float Distance(Vector3 a, Vector3 b) { return Vector3.Distance(a, b); }
    public static float Distance(Vector2 a, Vector2 b) { return Vector2.Distance(a, b); }

    public static float Bound(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
    public static int Bound(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }

    static readonly Regex _markup = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|/?url(?:=[^\]]*)?)\]");

    /// <summary>
    /// The text without NGUI's colour and style codes: "[ff0000][b]New[/b][-]" gives "New".
    /// </summary>
    public static string ToNormal(string text)
    {
        return string.IsNullOrEmpty(text) ? text : _markup.Replace(text, string.Empty);
    }

    #endregion

    #region collections

    /// <summary>
    /// Calls action with obj unless obj is null.
    /// </summary>
    public static void Do<T>(T obj, Action<T> action) where T : class
    {
        if (obj != null)
            action(obj);
    }

    /// <summary>
    /// Calls action with each item of a list, unless the list is null.
    /// </summary>
    public static void Do<T>(IEnumerable<T> items, Action<T> action)
    {
        if (items == null)
            return;
        foreach (T item in items)
            action(item);
    }

    public static void ForEach<TKey, TValue>(IDictionary<TKey, TValue> dict, Action<KeyValuePair<TKey, TValue>> action)
    {
        foreach (KeyValuePair<TKey, TValue> pair in dict)
            action(pair);
    }

    public static TResult[] ToArray<T, TResult>(IList<T> items, Func<T, TResult> convert)
    {
        TResult[] result = new TResult[items.Count];
        for (int i = 0; i < items.Count; ++i)
            result[i] = convert(items[i]);
        return result;
    }

    /// <summary>
    /// Adds item unless the list holds it already.
    /// </summary>
    public static void AddUnique<T>(List<T> list, T item)
    {
        if (!list.Contains(item))
            list.Add(item);
    }

    #endregion
}
