/// <summary>
/// Sign-in to the chat translator's web service: TranslateHelper makes one with its subscription key,
/// and every translate/detect request sends GetAccessToken().access_token as its bearer token.
/// The token service is outside the game and not on this machine, so no token is issued: the
/// access token stays empty and the translator refuses the request, which the chat callers treat
/// as "no translation".
/// </summary>
public class AdmAuthentication
{
	private readonly string subscriptionKey;

	public AdmAuthentication(string subscriptionKey)
	{
		this.subscriptionKey = subscriptionKey;
	}

	public AdmAccessToken GetAccessToken()
	{
		AdmAccessToken token = new AdmAccessToken();
		token.token_type = "Bearer";
		return token;
	}
}
