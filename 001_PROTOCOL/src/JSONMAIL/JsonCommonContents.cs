using System;

namespace JSONMAIL
{
	/// <summary>
	/// Body of a common mail as the param carries it; the mail shows only its title and text, so no
	/// field of it is read.
	/// </summary>
	[Serializable]
	public class JsonCommonContents
	{
	}
}
