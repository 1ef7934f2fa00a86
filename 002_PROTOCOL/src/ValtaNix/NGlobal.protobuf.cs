/*
 * Declares a protobuf-serializable list of GameData that also carries a Name as field 1.
 */
using System.Collections.Generic;
using ProtoBuf;
using Serializer = ProtoBuf.Serializer;
using ValtaNix;

#region proto buf OnBeforeDeserialization error quick fix
namespace ValtaNix
{
    [ProtoContract]
    public class GameDataList : List<GameData>
    {
        [ProtoMember(1)]
        public string Name { get; set; }
    }
}
#endregion
