using System.Collections.Generic;
using JSONMAIL;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

/// <summary>
/// A shop mail offering a cash package: the package kind and whether it can still be bought come
/// in the param as "kind@billing"; the package details are asked for the web server
/// (mailPackageInfo).
/// </summary>
public class MailContents_Shop : IMailContents
{
	public JsonSystemContents info;
	public int CashPackKind;
	public bool IsBilling;
	public Assets.Scripts.Network.WAS.MailPackageInfoResponse mailPackageInfo;

	public MailContents_Shop(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		if (Contents.StartsWith("{"))
		{
			info = JsonUtility.FromJson<JsonSystemContents>(Contents);
		}
		if (contentsBuffer.ParamLength > 0)
		{
			string[] param = TKString.BytesString(contentsBuffer.GetParamBytes()).Split('@');
			int.TryParse(param[0], out CashPackKind);
			IsBilling = param.Length > 1 && param[1].Trim() == "1";
		}
	}

	/// <summary>
	/// The text keys of the mail (script, gift, package), and the number they are formatted with.
	/// They are the Params of the system text, the number its first numeric param.
	/// </summary>
	public string[] GetLocalizeTexts(out int textValue)
	{
		textValue = 0;
		List<string> texts = new List<string>();
		if (info != null && info.Params != null)
		{
			foreach (JsonMailParam param in info.Params)
			{
				string text = param.Value;
				int number;
				if (int.TryParse(text, out number)) textValue = number;
				else texts.Add(text);
			}
		}
		return texts.ToArray();
	}
}
