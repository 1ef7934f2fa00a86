using System;
using PROTOCOL;
using PROTOCOL.GAME.ID;

namespace FlatBuffers
{
    /// <summary>
    /// Builds a request on the one shared builder and sends it to the game server. The caller's
    /// function creates the table on FBB and returns its offset; the finished buffer goes out under
    /// the id named after the table type T, the same names the receive side binds its handlers by.
    /// FBB is replaced by a fresh builder after each send, so offsets made on FBB before the call
    /// stay valid for the function. Callers hold FBB as an NFlatBufferBuilder.
    /// </summary>
    public class NFlatBufferBuilder : FlatBufferBuilder
    {
        public static NFlatBufferBuilder FBB
        {
            get { return s_fbb; }
        }

        private static NFlatBufferBuilder s_fbb = new NFlatBufferBuilder(1024);

        private NFlatBufferBuilder(int initialSize) : base(initialSize)
        {
        }

        private static readonly object s_lock = new object();

        private static class PacketIdOf<T>
        {
            public static readonly int Id = (int)(ePACKET_ID)Enum.Parse(typeof(ePACKET_ID), typeof(T).Name);
        }

        /// <summary>
        /// sendId and recvId name the request and the answer it waits for. The last argument is
        /// taken as the callers pass it; neither they nor the answers' handlers show what it
        /// switches, so it changes nothing here. Returns false when the packet could not be sent.
        /// </summary>
        public static bool SendBytes<T>(ePACKET_ID sendId, ePACKET_ID recvId, Func<object> makeBody, bool withErrMessage = false) where T : Table
        {
            lock (s_lock)
            {
                try
                {
                    object body = makeBody();
                    FBB.Finish(OffsetValue(body));
                    byte[] bytes = FBB.SizedByteArray();
                    return NetFB.Instance.SendPacket(PacketIdOf<T>.Id, bytes, 0, bytes.Length, (int)sendId, (int)recvId);
                }
                finally
                {
                    s_fbb = new NFlatBufferBuilder(1024);
                }
            }
        }

        public static bool SendBytes<T>(ePACKET_ID sendId, ePACKET_ID recvId, Func<Offset<T>> makeBody, bool withErrMessage = false) where T : Table
        {
            return SendBytes<T>(sendId, recvId, () => (object)makeBody(), withErrMessage);
        }

        /// <summary>
        /// The Create methods return an Offset of their table, boxed as object.
        /// </summary>
        private static int OffsetValue(object body)
        {
            if (body is int)
                return (int)body;

            var field = body.GetType().GetField("Value");
            if (field == null)
                throw new ArgumentException("not a table offset: " + body.GetType().Name);

            return (int)field.GetValue(body);
        }
    }
}
