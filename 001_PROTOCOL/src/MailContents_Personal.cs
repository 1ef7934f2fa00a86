using System.Collections.Generic;
using JSONMAIL;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// A letter from another lord: the sender's uid, the text, and the map places (bookmarks) the
/// sender attached.
/// </summary>
public class MailContents_Personal : IMailContents
{
	public JsonPersonalContents contentsinfo;
	public List<BookmarkInfo> _listBookmarks = new List<BookmarkInfo>();

	public MailContents_Personal(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		contentsinfo = fastJSON.JSON.ToObject<JsonPersonalContents>(Contents);
		if (contentsinfo.Bookmarks != null)
		{
			_listBookmarks.AddRange(contentsinfo.Bookmarks);
		}
	}
}
