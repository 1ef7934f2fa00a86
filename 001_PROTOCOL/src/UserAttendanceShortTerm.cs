/*
 * Caches one user's short-term attendance state from server set/get acks; both overloads also mark
 * the data as loaded. A reward can be claimed once the stored attendance time is not in the future
 * and the received count is within range.
 */
using UnityEngine;
using PROTOCOL.FLATBUFFERS;

public class UserAttendanceShortTerm {

	private long _uid;
	public long UID
	{
		get { return this._uid; }
	}

	public long AttendanceTime;
	public int ReceivedRewardCount;
	public bool isFirstLoaded;

	public void Init(long uid)
	{
		this._uid = uid;
	}

	public void SetAttendanceInfo(PROTOCOL.FLATBUFFERS.GS_ATTENDANCE_SHORT_TERM_SET_ACK ack)
	{
		this.AttendanceTime = ack.AttendanceTime;
		this.ReceivedRewardCount = ack.ReceivedRewardCount;
		this.isFirstLoaded = true;
	}

	public void SetAttendanceInfo( PROTOCOL.FLATBUFFERS.GS_ATTENDANCE_SHORT_TERM_GET_ACK ack )
	{
		this.AttendanceTime = ack.AttendanceTime;
		this.ReceivedRewardCount = ack.ReceivedRewardCount;
		this.isFirstLoaded = true;
	}

	public bool CanReceiveReward()
	{
		long currentTime = PublicMethod.GetNowFixedTime_UTC();
		if( AttendanceTime > currentTime )	//다음날이 아니면
		{
			return false;
		}

		// Claims allowed so far must be 0 to 6; a count of 7, or a negative value, means there is
		// nothing left to receive.
		if( ReceivedRewardCount >= 7 || ReceivedRewardCount < 0 )		//받을 리스트가 없으면
		{
			return false;
		}

		return true;
	}
}
