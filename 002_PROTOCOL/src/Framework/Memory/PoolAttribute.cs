using System;

namespace Framework.Memory
{
    /// <summary>
    /// Sizes the pool of a class that ObjectPoolManager lends: how many instances are made when the
    /// pool is first used, and how many more each time it runs dry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PoolAttribute : Attribute
    {
        public readonly int InitialCount;
        public readonly int GrowCount;

        public PoolAttribute(int initialCount, int growCount)
        {
            InitialCount = initialCount;
            GrowCount = growCount;
        }
    }
}
