/*
 * Holds the server's challenge-gate counters, works out how long until the next free charge, and
 * polls for it on a coroutine. Update overwrites all counters and refreshes the headup on building
 * kind 72 and the ChallengeDoorDlg if it is visible. OnStart starts a check every 30 seconds on
 * GameMain, and OnStop stops it. Times are UTC seconds, and days split at multiples of 86400.
 */
using System.Collections;
using PROTOCOL;
using PROTOCOL.GAME;
using UnityEngine;

public class ChallengeGate
{
	private int _availableCount;

	private int _playedCount;

	private int _freeChargedCount;

	private long _lastFreeChargeTime;

	private Coroutine _routine;

	public int AvailableCount => _availableCount;

	public int PlayedCount => _playedCount;

	public int FreeChargeCount => _freeChargedCount;

	public long LastFreeChargeTime => _lastFreeChargeTime;

	public void Update(int availableCount, int playedCount, int freeChargedCount, long lastFreeChargeTime)
	{
		_availableCount = availableCount;
		_playedCount = playedCount;
		_freeChargedCount = freeChargedCount;
		_lastFreeChargeTime = lastFreeChargeTime;
		TerritoryBuildingController tc = TerritoryController.Instance.GetBuildingController_ByKind(72);
		if (tc != null)
		{
			tc.ShowHeadupDlg(false);
		}
		ChallengeDoorDlg challengeDoorDlg = UIFormManager.Instance.FindUIForm<ChallengeDoorDlg>("ChallengeDoorDlg");
		if (challengeDoorDlg != null && challengeDoorDlg.Visible)
		{
			challengeDoorDlg.AckChallengeGateUpdate();
		}
	}

	public bool CanChallenge()
	{
		// Needs at least one entry on hand and fewer plays than ChallengeLimitChance.
		if (_availableCount > 0 && _playedCount < Datas.ConstInfo.ChallengeLimitChance)
		{
			return true;
		}
		return false;
	}

	public long RemainTimeToFreeCharge()
	{
		long elapsed = 0L;
		// Below ChallengeAutoChance, elapsed is now minus the last charge. For example, now 90000
		// and last 86500 give 3500. Once the auto chances are used up, elapsed is the next UTC
		// midnight minus the last charge.
		elapsed = ((FreeChargeCount >= Datas.ConstInfo.ChallengeAutoChance) ? (((int)(PublicMethod.GetDueDay_UTC() / 86400) + 1) * 86400L - LastFreeChargeTime) : (PublicMethod.GetDueDay_UTC() - LastFreeChargeTime));
		long untilNextDay = ((int)(PublicMethod.GetDueDay_UTC() / 86400) + 1) * 86400L - PublicMethod.GetDueDay_UTC();
		// With a cooltime of 3600 and elapsed 3500, remain is 100. At now 90000, untilNextDay is
		// 172800 - 90000 = 82800, so 100 is returned.
		long remain = Datas.ConstInfo.ChallengeCooltime - elapsed;
		if (PlayedCount >= Datas.ConstInfo.ChallengeLimitChance || remain > untilNextDay)
		{
			return untilNextDay;
		}
		return remain;
	}

	public int RemainCount()
	{
		return Datas.ConstInfo.ChallengeLimitChance - PlayedCount;
	}

	public int CharableCount()
	{
		// Can be negative when plays plus entries on hand already exceed the limit.
		return Datas.ConstInfo.ChallengeLimitChance - PlayedCount - AvailableCount;
	}

	public bool IsOver(int addcount)
	{
		// With limit 5, played 2, available 2 and addcount 2, the total is 6 > 5, so it is true.
		return PlayedCount + AvailableCount + addcount > Datas.ConstInfo.ChallengeLimitChance;
	}

	public void OnStart()
	{
		_routine = GameMain.Instance.StartCoroutine(CheckFreeCharge());
	}

	public void OnStop()
	{
		if (_routine != null)
		{
			GameMain.Instance.StopCoroutine(_routine);
			_routine = null;
		}
	}

	private IEnumerator CheckFreeCharge()
	{
		while (true)
		{
			yield return YieldInstructionCache.WaitForSeconds(30f);
			// When no charge time is recorded, this waits one extra frame and still runs the
			// checks below.
			if (LastFreeChargeTime == 0L)
			{
				yield return null;
			}
			// Skips the check on a later UTC day than the last charge, and while entries are still
			// available.
			if (IsNextDay())
			{
				continue;
			}
			if (AvailableCount > 0)
			{
				continue;
			}
			if (RemainTimeToFreeCharge() <= 0)
			{
				SEND_SERVER_CHALLENGE_GATE_FREECOUNT_ADD_REQ();
			}
		}
	}

	private bool IsNextDay()
	{
		// Compares whole UTC day numbers, e.g. 172799 and 86400 are both day 1.
		if (PublicMethod.GetDueDay_UTC() / 86400 > LastFreeChargeTime / 86400)
		{
			return true;
		}
		return false;
	}

	private void SEND_SERVER_CHALLENGE_GATE_FREECOUNT_ADD_REQ()
	{
	}
}
