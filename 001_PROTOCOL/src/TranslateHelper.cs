/*
 * Translates text through a web translation service in two blocking steps: it detects the source
 * language, then translates from it into the requested language. Both requests carry a bearer
 * token from the AdmAuthentication held by the singleton, so Init has to run before Translate.
 * Each response body is read back as a serialized string. Translate returns the translation paired
 * with the detected language.
 */
using UnityEngine;
using System.Net;
using System.IO;
using System.Runtime.Serialization; // Required to use DataContractSerializer.
using System.Collections.Generic;

[System.Serializable]
public class AdmAccessToken
{
	public AdmAccessToken() { }
	[SerializeField]
	public string access_token { get; set; }
	[SerializeField]
	public string token_type { get; set; }
	[SerializeField]
	public string expires_in { get; set; }
	[SerializeField]
	public string scope { get; set; }
}

public class TransUnit{
	public string text;
	public string sourceLanguage;

	public TransUnit(string text, string sourceLanguage){
		this.text = text;
		this.sourceLanguage = sourceLanguage;
	}
}


public class TranslateHelper : NrTSingleton<TranslateHelper>
{
	private TranslateHelper(){}
	
	public AdmAuthentication admin{private set; get;}

	public TransUnit Translate( string text, string targetLanguage )
	{
		string detectLanguage = this.DetectLanguage(text);
		string translateText = this.TranslateText(text, detectLanguage, targetLanguage);
		return new TransUnit( translateText, detectLanguage );
	}

	public void Init(){
		this.admin = new AdmAuthentication("YOUR_TRANSLATOR_SUBSCRIPTION_KEY"); 
	}

	private string DetectLanguage(string sourceText)
	{
		// A token is fetched anew for each request rather than kept here.
		string headerValue = "Bearer " + this.admin.GetAccessToken().access_token;
		string url = "https://api.microsofttranslator.com/v2/Http.svc/Detect?text=" + WWW.EscapeURL(sourceText);
		
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Authorization", headerValue);
		
		using (WWW www = new WWW(url, null, headers))
		{
			// Spins until the request finishes, so the calling thread is held for the whole round
			// trip.
			while(!www.isDone){
				
			}
			
			// The body is parsed by DataContractSerializer as one serialized string.
			DataContractSerializer dcs = new DataContractSerializer(System.Type.GetType("System.String"));
			System.IO.Stream stream = new MemoryStream(www.bytes);
			string detectedLanguage = (string)dcs.ReadObject(stream);
			
			return detectedLanguage;
		}
	}
	
	private string TranslateText(string sourceText, string sourceLanguage, string targetLanguage)
	{
		// Only the text is URL-escaped; the language values are appended as given.
		string url = "https://api.microsofttranslator.com/v2/Http.svc/Translate?" +
			"text=" + WWW.EscapeURL(sourceText) +
				"&from=" + sourceLanguage +
				"&to=" + targetLanguage;
		
		string headerValue = "Bearer " + this.admin.GetAccessToken().access_token;

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Authorization", headerValue);
		
		using (WWW www = new WWW(url, null, headers))
		{
			// The same wait as in DetectLanguage, holding the caller until the response is
			// complete.
			while(!www.isDone){
				
			}		
			
			DataContractSerializer dcs = new DataContractSerializer(System.Type.GetType("System.String"));
			System.IO.Stream stream = new MemoryStream(www.bytes);
			string translation = (string)dcs.ReadObject(stream);
			
			return translation;
		}
	}
}
