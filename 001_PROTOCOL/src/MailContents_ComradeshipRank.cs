/*
 * Reads a comradeship rank mail. The inherited Contents string is parsed as JsonSystemContents
 * when it starts with a brace. Any param bytes are read as a string of bracketed user records and
 * collected into m_listRankUserInfo.
 */
using System.Collections.Generic;
using JSONMAIL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class MailContents_ComradeshipRank : IMailContents
{
	public JsonSystemContents info;

	public List<COMRADESHIP_RANK_USER_INFO> m_listRankUserInfo = new List<COMRADESHIP_RANK_USER_INFO>();

	public MailContents_ComradeshipRank(MAILCONTENTS contentsBuffer)
		: base(contentsBuffer)
	{
		if (Contents.StartsWith("{"))
		{
			info = JsonUtility.FromJson<JsonSystemContents>(Contents);
		}
		if (contentsBuffer.ParamLength > 0)
		{
			ParseRank(TKString.BytesString(contentsBuffer.GetParamBytes()));
		}
	}

	/// <summary>
	/// Splits on ']' and drops the last piece. Each piece starting with '[' loses every '[' and
	/// splits on '@' into user ID, nickname, ImageID and profile path. Example: "[12@Nick@3@path]"
	/// gives UserID 12 and ImageID 3.
	/// </summary>
	private void ParseRank(string rankString)
	{
		string[] rankList = rankString.Split(']');
		for (int i = 0; i < rankList.Length - 1; ++i)
		{
			if (rankList[i].IndexOf('[') == 0)
			{
				rankList[i] = rankList[i].Replace("[", string.Empty);
				string[] sinfo = rankList[i].Split('@');
				COMRADESHIP_RANK_USER_INFO comradeshipInfo = new COMRADESHIP_RANK_USER_INFO();
				comradeshipInfo.UserID = System.Convert.ToInt64(sinfo[0]);
				comradeshipInfo.Nickname = sinfo[1];
				comradeshipInfo.ImageID = System.Convert.ToInt16(sinfo[2]);
				comradeshipInfo.ProfilePath = sinfo[3];
				m_listRankUserInfo.Add(comradeshipInfo);
			}
		}
	}
}
