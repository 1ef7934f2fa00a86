using System;
using System.Collections.Generic;

/// <summary>
/// One entry of the recent-news list (GS_NEWS_LIST_NFY), copied out of its packet row: the times
/// as local dates, the names as strings.
/// </summary>
public class NewsData
{
	public int NewsType;
	public DateTime StartTime;
	public DateTime EndTime;
	public DateTime ResultTime;
	public long UserID;
	public long GuildID;
	public string GuildName;
	public string LordName;
	public short ReadFlag;
	public long ValueInt1;
	public long ValueInt2;
	public long ValueInt3;
	public string ValueStr1;
	public string ValueStr2;
	public string ValueStr3;
}

/// <summary>
/// Keeps the recent-news list the server last sent; each new list replaces the one before.
/// </summary>
public class NewsManager
{
	private static NewsManager _instance;

	private List<NewsData> _newsList = new List<NewsData>();

	public static NewsManager Instance()
	{
		if (_instance == null)
			_instance = new NewsManager();
		return _instance;
	}

	public void SetNewsList(List<NewsData> newsList)
	{
		_newsList = newsList;
	}
}
