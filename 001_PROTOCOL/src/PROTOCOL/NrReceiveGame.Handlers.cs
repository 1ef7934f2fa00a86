using System.Collections.Generic;

namespace PROTOCOL
{
    /// <summary>
    /// A packet handler: it reads the FlatBuffers table from the buffer, positioned at the body.
    /// </summary>
    public delegate void RecvHandler_forFlatBuffer(FlatBuffers.ByteBuffer bytebuff);

    internal partial class NrReceiveGame
    {
        /// <summary>
        /// The handlers by packet id, filled by Register_RecvHandler_forFlatBuffer.
        /// </summary>
        protected static Dictionary<int, RecvHandler_forFlatBuffer> _forFlatBuffer_Items = new Dictionary<int, RecvHandler_forFlatBuffer>();
    }
}
