using System;

namespace JSONMAIL
{
	/// <summary>
	/// Title of a common mail: shown as the sender's name and the title.
	/// </summary>
	[Serializable]
	public class JsonCommonTitle
	{
		public string	LordName;
		public string	Title;
	}
}
