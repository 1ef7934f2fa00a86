/*
 * Parses the mail's param bytes, read as a string by TKString, into JsonCommonContents with
 * fastJSON's JSON.ToObject.
 */
using UnityEngine;
using JSONMAIL;
using PROTOCOL.FLATBUFFERS;
using fastJSON;

public class MailContents_Common : IMailContents
{
	public JsonCommonContents contentsinfo;
	public MailContents_Common(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		contentsinfo = JSON.ToObject<JsonCommonContents>(TKString.BytesString(contentsBuffer.GetParamBytes()));
	}
}
