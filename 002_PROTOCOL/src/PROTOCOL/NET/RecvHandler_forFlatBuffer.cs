namespace PROTOCOL
{
    /// <summary>
    /// A packet handler: it reads the FlatBuffers table of one received packet from the buffer,
    /// which is positioned at the packet body.
    /// </summary>
    public delegate void RecvHandler_forFlatBuffer(FlatBuffers.ByteBuffer bytebuff);
}
