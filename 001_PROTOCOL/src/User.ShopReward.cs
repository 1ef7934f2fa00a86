/// <summary>
/// The shop reward request the package shop's free row sends.
/// </summary>
public partial class User
{
	/// <summary>
	/// Claims the rewards the player's period packages have due: the free package row's get button
	/// sends it, and the web server answers with what it gives (the same request the login sends).
	/// </summary>
	public void SendShopRewardReq()
	{
		HttpRequest.Instance.RequestPeriodPackageReward();
	}
}
