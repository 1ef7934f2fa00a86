using System;
using System.Collections.Generic;
using System.Reflection;

namespace Framework.Memory
{
    /// <summary>
    /// Lends reusable instances of a class and takes them back. A class makes its instances through
    /// its static CreateInstanceStaicPrivate where it has one, else through its constructor; its
    /// Pool attribute sizes the pool (one at a time without it). IPoolable instances hear of each
    /// lending and return.
    /// </summary>
    public static class ObjectPoolManager
    {
        private static class Pool<T> where T : class
        {
            public static readonly Stack<T> Free = new Stack<T>();
            public static readonly PoolAttribute Size = (PoolAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(PoolAttribute));
            public static readonly MethodInfo Factory = typeof(T).GetMethod("CreateInstanceStaicPrivate", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            public static bool Filled;

            public static T Create()
            {
                return (Factory != null) ? (T)Factory.Invoke(null, null) : (T)Activator.CreateInstance(typeof(T), true);
            }
        }

        public static T Acquire<T>() where T : class
        {
            T obj;
            lock (Pool<T>.Free)
            {
                if (Pool<T>.Free.Count == 0)
                {
                    int count = (Pool<T>.Size == null) ? 1 : (Pool<T>.Filled ? Pool<T>.Size.GrowCount : Pool<T>.Size.InitialCount);
                    Pool<T>.Filled = true;
                    for (int i = 0; i < Math.Max(1, count); ++i)
                        Pool<T>.Free.Push(Pool<T>.Create());
                }
                obj = Pool<T>.Free.Pop();
            }

            IPoolable poolable = obj as IPoolable;
            if (poolable != null)
                poolable.OnAcquire();
            return obj;
        }

        public static void Release<T>(T obj) where T : class
        {
            if (obj == null)
                return;

            IPoolable poolable = obj as IPoolable;
            if (poolable != null)
                poolable.OnRelease();

            lock (Pool<T>.Free)
            {
                Pool<T>.Free.Push(obj);
            }
        }
    }
}
