/*
 * Plain record of one buff: its UID, stat kind, owner kind byte, start time and expiration time,
 * with no behaviour of its own.
 */
using System;


//---------------------------------------------------------------------------------------
//플레이어 능력치
//---------------------------------------------------------------------------------------
namespace PROTOCOL.COMMON
{
    public class BUFF_INFO
    {
        public Int64 UID;
        public Int32 StatKind;
        public byte OwnerKind;
        public Int64 StartTime;
        public Int64 ExpirationTime;
    }
}
