using System;
using System.Collections.Generic;

namespace JSONMAIL
{
	/// <summary>
	/// Body of a letter: who sent it, the text and the bookmarks attached (may be null).
	/// </summary>
	[Serializable]
	public class JsonPersonalContents
	{
		public long		UserID;
		public string	Contents;
		public List<BookmarkInfo>	Bookmarks;
	}
}
