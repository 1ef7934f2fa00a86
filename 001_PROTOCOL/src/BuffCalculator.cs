/*
 * Turns a base duration into a buffed waiting time via GetTotalInverse, or revises the raw time
 * when no manager is given.
 */
using DEFINE;

public static class BuffCalculator
{
    public static long GetTimeWithSpeedBuff(BuffStatManager manager, int kind, double baseTime)
    {
        if (manager != null)
        {
            return PublicMethod.REVISE_WAITINGTIME(manager.GetTotalInverse(kind, baseTime));
        }

        return PublicMethod.REVISE_WAITINGTIME(baseTime);
    }
}
