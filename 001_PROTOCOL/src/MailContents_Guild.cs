/*
 * Deserializes the guild mail's param string into JsonGuild with fastJSON; without a param, _data
 * stays unset.
 */
using PROTOCOL.FLATBUFFERS;
using JSONMAIL;
using fastJSON;

public class MailContents_Guild : IMailContents
{
	public JsonGuild _data;

	public MailContents_Guild(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		if (contentsBuffer.ParamLength > 0)
		{
			_data = JSON.ToObject<JsonGuild>(TKString.BytesString(contentsBuffer.GetParamBytes()));
		}
	}
}
