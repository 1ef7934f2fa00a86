/*
 * Serializable settings: a memory-clear switch and a rolling-data count defaulting to 20.
 */
namespace ScrollGrid
{
    [System.Serializable]
    public class MemoryCleanData
    {
        public bool _useMemoryClear;
        public int _clearMeoryRollingDataCount = 20;

        public MemoryCleanData()
        {
        }
    }
}
