namespace JSONMAIL
{
	/// <summary>
	/// How a mail text parameter is shown (JsonMailParam.Type): as it is, as a text key to look
	/// up, or as a date in ticks. TEXT and TEXTKEY follow IsTextKey of the mail texts (0 and 1).
	/// </summary>
	public enum ParamType
	{
		TEXT = 0,
		TEXTKEY = 1,
		DATE = 2,
	}
}
