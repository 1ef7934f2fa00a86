/*
 * Holds one usage limit, identified by CountType, with current and maximum counts and refresh and
 * init times. Set copies these as-is from the FlatBuffers USER_LIMITCOUNT message.
 */
namespace PROTOCOL.COMMON
{
    public class USER_LIMIT_COUNT
    {
        public int  CountType   = 0;
        public long RefreshTime = 0;
        public int  CurCount    = 0;
        public int  MaxCount    = 0;
        public long InitTime    = 0;

        public USER_LIMIT_COUNT() { }

        public void Set( PROTOCOL.FLATBUFFERS.USER_LIMITCOUNT info )
        {
            CountType	    = info.CountType;
            RefreshTime		= info.RefreshTime;   
            CurCount		= info.CurCount;
            MaxCount		= info.MaxCount;
            InitTime		= info.InitTime;
        }
    }
}
