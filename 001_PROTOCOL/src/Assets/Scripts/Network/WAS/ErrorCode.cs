namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// The ResultCode of a web server response. DradevoLoginFail is set by the client itself when it
	/// has no sign-in token to send.
	/// </summary>
	public enum ErrorCode
	{
		Success = 0,
		GeneralError = 1,
		ServerMaintenance = 2,
		DradevoLoginFail = 3,
	}
}
