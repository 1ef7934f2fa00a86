/*
 * Tracks a fixed number of attacked-user slots for trophy box rewards, sized from a table
 * constant; a user ID of zero marks an empty slot. AddTrophyBox checks IsTrophyRewardEnable, then
 * fills the first empty slot, and TrophyBoxCount counts occupied ones.
 */
using UnityEngine;

public class TrophyBox
{
    public struct TrophyBoxData
    {
        public long AttackedUserID;
        public long RewardTime;
    }
    TrophyBoxData[] AttackedUserIDs;

    public TrophyBox()
    {
        AttackedUserIDs = new TrophyBoxData[Datas.ConstInfo.TrophyboxDailyGetMax];
        ResetTrophyBox();
    }

    /// <summary>
    /// Copies at most as many entries as the array holds; slots past the input length keep their
    /// old values.
    /// </summary>
    public void SetTrophyBox(TrophyBoxData[] trophy)
    {
        int len = AttackedUserIDs.Length;
        int size = trophy.Length;
        for ( int i = 0; i < size; ++i ) {
            if ( len <= i ) break;
            AttackedUserIDs[i] = trophy[i];
        }
    }

    public void ResetTrophyBox()
    {
        int size = AttackedUserIDs.Length;
        for (int i = 0; i < size; ++i )
        {
            AttackedUserIDs[i].AttackedUserID = 0;
            AttackedUserIDs[i].RewardTime = 0;
        }
    }

    /// <summary>
    /// False if the ID is already stored, otherwise true only when some slot is empty. Example:
    /// slots 5, 0, 0 give true for 7 and false for 5; a full array gives false.
    /// </summary>
    public bool IsTrophyRewardEnable(long userIds)
    {
        bool enabled = false;
        int size = AttackedUserIDs.Length;
        for ( int i = 0; i < size; ++i)
        {
            if (AttackedUserIDs[i].AttackedUserID == userIds)
                return false;

            if (AttackedUserIDs[i].AttackedUserID == 0)
                enabled = true;
        }
        return enabled;
    }

    public void AddTrophyBox(long userID, long rewardTime)
    {
        if (!IsTrophyRewardEnable(userID))
            return;

        int size = AttackedUserIDs.Length;
        for ( int i = 0; i < size; ++i )
        {
            if (AttackedUserIDs[i].AttackedUserID == 0)
            {
                AttackedUserIDs[i].AttackedUserID = userID;
                AttackedUserIDs[i].RewardTime = rewardTime;
                break;
            }
        }
    }

    public int TrophyBoxCount()
    {
        int count = 0;
        int end = AttackedUserIDs.Length;
        for (int i = 0; i < end; ++i)
        {
            if (AttackedUserIDs[i].AttackedUserID > 0)
                ++count;
        }
        return count;
    }
}
