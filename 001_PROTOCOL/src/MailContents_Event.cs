using PROTOCOL.FLATBUFFERS;

/// <summary>
/// Carries no parameters; all of its data comes from the base constructor.
/// </summary>
public class MailContents_Event : IMailContents
{
	/// <summary>
	/// No param
	/// </summary>
	public MailContents_Event(MAILCONTENTS contents) : base(contents)
	{
	}
}
