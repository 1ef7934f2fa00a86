/*
 * Holds an accumulated payment point total, its reward table step and an expiry time as one
 * record; SetAccumPaymentInfo overwrites all three together and Clear zeroes them.
 */
using UnityEngine;

public class AccumPaymentPointInfo
{
	private long mAccumPaymentPoint;
	private int mRewardTableStep;
    private long mExpireTime;

	public AccumPaymentPointInfo() { }

	public long AccumPaymentPoint { get { return mAccumPaymentPoint; } }
	public int RewardTableStep { get { return mRewardTableStep; } }
	public long ExpireTime {get{ return mExpireTime; }}

    public void Clear()
    {
        mAccumPaymentPoint = 0;
        mRewardTableStep = 0;
		mExpireTime = 0;
    }

    public void SetAccumPaymentInfo(long point, int step, long et)
    {
        mAccumPaymentPoint = point;
        mRewardTableStep = step;
		mExpireTime = et;
    }
}
