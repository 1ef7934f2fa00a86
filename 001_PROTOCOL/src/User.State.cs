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
}
