/*
 * Holds an accumulated point count and its reward group as a pair; SetStackingInfo overwrites both
 * and Clear resets both to zero.
 */
using UnityEngine;

public class MonthlyAmountPointInfo
{
    private int mStackPoint;
    private int mRewardGroop;

    public MonthlyAmountPointInfo() { }

    public int StackingPoint { get { return mStackPoint; } }
    public int RewardGroup { get { return mRewardGroop; } }

    public void Clear()
    {
        mStackPoint = 0;
        mRewardGroop = 0;
    }

    public void SetStackingInfo(int point, int rewardGrp)
    {
        mStackPoint = point;
        mRewardGroop = rewardGrp;
    }
}
