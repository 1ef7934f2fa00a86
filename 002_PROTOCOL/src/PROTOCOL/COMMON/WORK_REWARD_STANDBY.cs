/**
 * COMMON STRUCT 
 */

namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Mirrors the core fields of WORK_INFO for work that is waiting to pay out its reward.
    /// </summary>
    public class WORK_REWARD_STANDBY
    {
        public long  IDX = 0;
        public long  UID = 0;
		public long	 TARGET_IDX = 0;
		public long	 SHIP_ID = 0;
		public int	 KIND = 0;
		public int	 COUNT = 0;
		public byte	 COMMANDTYPE = 0;
        public long[] Value = new long[2];

        public WORK_REWARD_STANDBY() { }
        public WORK_REWARD_STANDBY(PROTOCOL.FLATBUFFERS.WORK_REWARD_STANDBY work_reward_standby)
        {
            // The message fields map to different names: WorkID goes to IDX, BuildID to
            // TARGET_IDX, and WorkKind and WorkCount to KIND and COUNT. UID is never set here, so
            // it stays 0.
            this.IDX			= work_reward_standby.WorkID;
            this.TARGET_IDX		= work_reward_standby.BuildID;
            this.SHIP_ID		= work_reward_standby.ShipID;
            this.KIND			= work_reward_standby.WorkKind;
            this.COUNT			= work_reward_standby.WorkCount;
            this.COMMANDTYPE	= (byte)work_reward_standby.WorkType;
            // Value1 and Value2 go into the zero-based slots 0 and 1.
            this.Value[0]       = work_reward_standby.Value1;
            this.Value[1]       = work_reward_standby.Value2;
        }
    }
}
