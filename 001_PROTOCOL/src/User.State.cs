using DEFINE;

/// <summary>
/// The player's standing values other parts read through User.
/// </summary>
public partial class User
{
	/// <summary>
	/// Seconds before its end within which a work may be finished for free: the table's free
	/// build time raised by the VIP free-time buff.
	/// </summary>
	public static long GetFreeBuildTime()
	{
		double baseTime = Datas.ConstInfo.FreeBuildTime;
		return (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)GameDefine.eBUFF_STAT_KIND.VIP_FREE_TIME_BUILD, baseTime);
	}

	/// <summary>
	/// The fleets the player may have out at once: the table's default raised by the fleet-count
	/// buff, never past the table's most.
	/// </summary>
	public int GetFleetsMaxCount()
	{
		double count = GetBuffStatManager().GetTotal((int)GameDefine.eBUFF_STAT_KIND.AMOUNT_MAXFLEETS, Datas.ConstInfo.FleetsDefaultCount);
		return System.Math.Min((int)count, Datas.ConstInfo.FleetsMaxCount);
	}

	/// <summary>
	/// Another fleet may sail while fewer than the most are out on the field.
	/// </summary>
	public bool CanCreateFleet()
	{
		return NrTSingleton<Territory>.Instance.GetFieldWorkUICount() < GetFleetsMaxCount();
	}

}
