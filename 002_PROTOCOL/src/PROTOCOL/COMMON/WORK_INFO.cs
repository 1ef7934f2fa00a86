/**
 * COMMON STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// A timed work order, created empty or from the FlatBuffers WORK message.
    /// </summary>
    public class WORK_INFO
    {
        public long  IDX = 0;
        public long  UID = 0;
		public long  TARGET_IDX = 0;
		public long  SHIP_ID = 0;
        public int	 KIND = 0;
		public int	 COUNT = 0;
		public byte	 COMMANDTYPE = 0;
        public long  STARTTIME = 0;
        public long  COMPLETETIME = 0;
        public byte  ISSUPPORT = 0;
        /// <summary>
        /// Has two slots, filled from VALUE0 and VALUE1 in that order.
        /// </summary>
        public long[] Value = new long[2];

        /// <summary>
        /// These three fields track completion requests locally, and no message field feeds them.
        /// </summary>
        public int REQUEST_COMPLETE_COUNT = 0;
        public long NEXT_REQUEST_COMPLETE_TIME = 0;
        public bool IS_REQUEST_COMPLETE_FAILED = false;

        public WORK_INFO() { }
        public WORK_INFO( PROTOCOL.FLATBUFFERS.WORK work_info )
        {
            this.IDX			= work_info.IDX;
            this.UID			= work_info.UID;
            this.TARGET_IDX		= work_info.TARGETIDX;
            this.SHIP_ID		= work_info.SHIPID;
            this.KIND			= work_info.KIND;
            this.COUNT			= work_info.COUNT;
            this.COMMANDTYPE	= (byte)work_info.COMMANDTYPE;
            this.STARTTIME		= work_info.STARTTIME;
            this.COMPLETETIME	= work_info.COMPLETETIME;
            this.ISSUPPORT		= (byte)work_info.ISSUPPORT;

            this.Value[ 0] = work_info.VALUE0;
            this.Value[ 1] = work_info.VALUE1;

            // Clears the request tracking, so every instance built from a message starts with no
            // requests made and no failure recorded.
            this.REQUEST_COMPLETE_COUNT = 0;
            this.NEXT_REQUEST_COMPLETE_TIME = 0;
            this.IS_REQUEST_COMPLETE_FAILED = false;
        }
    }
}
