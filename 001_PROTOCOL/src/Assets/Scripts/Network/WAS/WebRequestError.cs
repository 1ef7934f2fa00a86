namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// Why a web request failed: no answer in time, no connection, an HTTP error status, or a
	/// failure with no more detail.
	/// </summary>
	public enum WebRequestError
	{
		Undefined = 0,
		Timeout,
		NetworkError,
		HttpError,
	}
}
