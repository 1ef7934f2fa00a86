/*
 * Plain record of one player building: index, position slot, kind, level, status byte, collect
 * count, production start, accelerate start and end, and durability.
 */
using System;


//---------------------------------------------------------------------------------------
//플레이어 건물
//---------------------------------------------------------------------------------------
namespace PROTOCOL.COMMON
{
    public class BUILD_INFO
    {
        public Int64 i64IDX;
        public Int16 i16PosIndex;
        public Int32 i32BuildKind;
        public Int32 i32Level;
        public byte i8Status;
        public Int32 i32CollectCnt;
        public Int64 i64Production_StartTime;
        public Int64 accelerate_start;
        public Int64 accelerate_end;
        public Int32 durability;
	}
}
