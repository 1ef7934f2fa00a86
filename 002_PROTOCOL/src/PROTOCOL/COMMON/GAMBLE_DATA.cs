/**
 * COMMON STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Dice play state with two timestamps, free and total play counts, and four gold play
    /// counters, one for each resource.
    /// </summary>
    public class GAMBLE_DATA
    {
        public long DiceLastPlayTime        = 0;
        public long DiceLastFreeGetTime     = 0;
        public short DiceFreeCount          = 0;
        public short DicePlayCount          = 0;

        public short DiceGoldPlayCount_Food = 0;
        public short DiceGoldPlayCount_Iron = 0;
        public short DiceGoldPlayCount_Oil  = 0;
        public short DiceGoldPlayCount_Silver = 0;

        /// <summary>
        /// Copies all eight fields from gambleData, so this object becomes a value copy of it. A
        /// null argument throws NullReferenceException on the first read.
        /// </summary>
        public void Set( GAMBLE_DATA gambleData )
        {
            DiceLastPlayTime        = gambleData.DiceLastPlayTime;
            DiceLastFreeGetTime     = gambleData.DiceLastFreeGetTime;
            DiceFreeCount           = gambleData.DiceFreeCount;
            DicePlayCount           = gambleData.DicePlayCount;

            DiceGoldPlayCount_Food  = gambleData.DiceGoldPlayCount_Food;
            DiceGoldPlayCount_Iron  = gambleData.DiceGoldPlayCount_Iron;
            DiceGoldPlayCount_Oil   = gambleData.DiceGoldPlayCount_Oil;
            DiceGoldPlayCount_Silver= gambleData.DiceGoldPlayCount_Silver;
        }

        /// <summary>
        /// Returns every counter and both timestamps to 0, which is the same state as a newly
        /// constructed instance.
        /// </summary>
        public void Init()
        {
            DiceFreeCount = 0;
            DicePlayCount = 0;
            DiceGoldPlayCount_Food = 0;
            DiceGoldPlayCount_Iron = 0;
            DiceGoldPlayCount_Oil = 0;
            DiceGoldPlayCount_Silver = 0;
            DiceLastFreeGetTime = 0;
            DiceLastPlayTime = 0;
        }
    }
}
