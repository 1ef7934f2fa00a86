using JSONMAIL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

/// <summary>
/// A system mail: its text as JsonSystemContents when it is JSON, and an equipment when the param
/// carries one.
/// </summary>
public class MailContents_System : IMailContents
{
	public JsonSystemContents info;
	public EQUIPMENT_INFO equip;

	public MailContents_System(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		// Contents is parsed as JSON only when it starts with a brace; otherwise info stays null.
		if (Contents.StartsWith("{"))
		{
			info = JsonUtility.FromJson<JsonSystemContents>(Contents);
		}
		if (contentsBuffer.ParamLength > 0)
		{
			equip = EQUIPMENT_INFO.FromString(TKString.BytesString(contentsBuffer.GetParamBytes()));
		}
	}
}
