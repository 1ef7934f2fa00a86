using System;
using System.Collections.Generic;

namespace FlatBuffers
{
    /// <summary>
    /// Lends table objects for reading received packets: NewPacket hands out a free instance of T,
    /// and Dispose gives every instance lent through this pool back for the next packet of the same
    /// kind. A table read into a lent instance must not be kept past Dispose.
    /// </summary>
    public sealed class PacketPool<T> : IDisposable where T : class, new()
    {
        private static readonly Stack<T> s_free = new Stack<T>();

        private List<T> m_lent;

        public T NewPacket()
        {
            T packet = null;
            lock (s_free)
            {
                if (s_free.Count > 0)
                    packet = s_free.Pop();
            }

            if (packet == null)
                packet = new T();

            if (m_lent == null)
                m_lent = new List<T>(1);
            m_lent.Add(packet);
            return packet;
        }

        public void Dispose()
        {
            if (m_lent == null)
                return;

            lock (s_free)
            {
                foreach (T packet in m_lent)
                    s_free.Push(packet);
            }
            m_lent = null;
        }
    }
}
