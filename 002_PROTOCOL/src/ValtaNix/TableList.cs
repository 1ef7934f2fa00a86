/*
 * A List of TableBase marked as a protobuf-net contract so table lists can be serialized; its
 * serialization hooks do nothing.
 */
using System.Collections.Generic;

using ProtoBuf;


namespace ValtaNix
{
    [ProtoContract]
    public class TableList : List<TableBase>
    {
        [ProtoAfterDeserialization]
        private void OnAtferDeserialize()
        {

        }
        [ProtoAfterSerialization]
        private void OnAtferSerialize()
        {

        }
    }

}
