namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// The result of a purchase as the web server reports it.
	/// </summary>
	public enum PurchaseStatus
	{
		eSuccess = 0,
		eFail,
	}
}
