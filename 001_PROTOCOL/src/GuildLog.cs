/// <summary>
/// Turns one flatbuffer guild log entry into display data. The constructor copies the raw IDs,
/// params and strings. SetMoveValue then reads eLogType to decide whether param1 and param2 are map
/// coordinates or param1 is a menu kind, and SetLogText builds the localized line. IsMoveType and
/// IsMoveMenuType tell which button a log carries.
/// </summary>
public class GuildLog
{
	public long logID;
	public int posX;
	public int posY;
	public int menuKind; // 연구나 버프
	public int param1;
	public int param2;
	public int param3;
	public long time;
	public string charParam1;
	public string charParam2;
	public string logText;

	public DEFINE.GuildDefine.eGUILD_LOG_TYPE eLogType;

	public GuildLog(PROTOCOL.FLATBUFFERS.GUILD_LOG log)
	{
		logID = log.LogID;
		param1 = log.Param1;
		param2 = log.Param2;
		param3 = log.Param3;
		charParam1 = TKString.BytesStringDiscard0(log.GetCharParam1Bytes());
		charParam2 = TKString.BytesStringDiscard0(log.GetCharParam2Bytes());
		eLogType = (DEFINE.GuildDefine.eGUILD_LOG_TYPE)log.GuildLogType;
		time = log.ServerTime;

		// Must come after every field above is copied, since both methods switch on eLogType and
		// read the params and char params.
		SetMoveValue();
		SetLogText();
	}

	// 이동버튼이 있는 타입 체크 함수
	public bool IsMoveType()
	{
		// Seven types carry a map position in param1 and param2: build start, build complete, the
		// three destroy types and the two isle defence results. Every other type returns false.
		switch (eLogType)
		{
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_START:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_COMPLETE:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FORTRESS_DESTORY:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_BUOY_DESTORY:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FENCE_DESTORY:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_WIN_ISLE:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_LOSE_ISLE:
				return true;
		}

		return false;
	}

	// 원정단 버프 버튼이 있는 타입 체크 함수
	public bool IsMoveMenuType()
	{
		// None of these four research and buff types is also a move type, so the else-if in
		// SetMoveValue never has to choose between the two.
		switch (eLogType)
		{
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_START:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_COMPLETE:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_START:
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_COMPLETE:
				return true;
		}

		return false;
	}

	// 이동버튼 체크 후 좌표 값 세팅
	private void SetMoveValue()
	{
		// 이동버튼 타입이면 좌표 값 세팅
		if (IsMoveType())
		{
			// 좌표값 세팅
			posX = param1;
			// For a move type, posX and posY mirror param1 and param2, and menuKind stays 0. For a
			// menu type, posX and posY stay 0. Any other type leaves all three at 0.
			posY = param2;
		}
		// 원정단 타입이면 연구 or 버프 값 세팅
		else if (IsMoveMenuType())
		{
			// 연구 or 버프 값 세팅
			menuKind = param1;
		}
	}

	// 로그 텍스트 값을 세팅.
	public void SetLogText()
	{
	    Datas.GuildResearchUiInfoData gri = null;

		// Types with an empty case, and types not listed, leave logText null. A failed table
		// lookup also leaves it null and logs an error with logID. Format text comes from
		// eLogType.GetLogTypeText() except in RESEARCH_COMPLETE, which fetches its own text keys.
		switch (eLogType)
		{
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_JOIN:
				logText = string.Format(eLogType.GetLogTypeText(), charParam1);
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_LEAVE:
				logText = string.Format(eLogType.GetLogTypeText(), charParam1);
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_OUT:
				logText = string.Format(eLogType.GetLogTypeText(), charParam1);
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_RESOURCE:
				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_RESOURCE:
				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_WIN_ISLE:
				// The cell fills slot 1 as "param1:param2", between charParam1 and charParam2. For
				// example, param1 12 and param2 40 give "12:40".
				logText = string.Format(eLogType.GetLogTypeText(), charParam1, string.Format("{0}:{1}", param1, param2), charParam2);
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_LOSE_ISLE:
				logText = string.Format(eLogType.GetLogTypeText(), charParam1, string.Format("{0}:{1}", param1, param2), charParam2);
				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_ASSAULT_ISLE:
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_ASSAULT_ISLE:
				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_TRADECITY:
				// Only param3 is used to find the city. Its Name key is resolved through
				// NTextManager before formatting.
				Datas.TradecityInfoData traInfo = Datas.TradecityInfo.Find(param3);
				if (null != traInfo)
				{
					logText = string.Format(eLogType.GetLogTypeText(), ValtaNix.NTextManager.Instance.GetText(traInfo.Name));
				}
				else
				{
					NDream.WDebug.FLogError("GuildLog[" + logID + "] eGUILD_LOG_BATTLE_WIN_TRADECITY - city info is null");
				}
				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_TRADECITY:
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_WIN:
				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_LOSE:
				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_START:
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_COMPLETE:

				// param1 below 20000 is looked up in GuildActiveskillInfo, and 20000 and above in
				// GuildResearchUiInfo. For example, 15 reads the active skill table and 20001 the
				// research UI table. Both branches then format the same way.
				if (param1 < 20000)
				{
					Datas.GuildActiveskillInfoData nfoData = Datas.GuildActiveskillInfo.Find(param1);
					if (null != nfoData)
					{
						// param2 chooses the text. A value of 0 or above 50 uses
						// UI_GUILD_LOG_RESEARCH_COMPLETE with the name alone. A value from 1 to
						// 50, or a negative one, uses UI_GUILD_LOG_RESEARCH_COMPLETE2 with the
						// name and param2; for example, param2 3 shows 3.
						if (50 < param2 || 0 == param2)
						{
							logText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_LOG_RESEARCH_COMPLETE"), ValtaNix.NTextManager.Instance.GetText(nfoData.Name));
						}
						else
						{
							logText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_LOG_RESEARCH_COMPLETE2"), ValtaNix.NTextManager.Instance.GetText(nfoData.Name), param2);
						}
					}
					else
					{
						NDream.WDebug.FLogError("GuildLog[" + logID + "] eGUILD_LOG_RESEARCH_COMPLETE - city info is null " + "param1 = " + param1);
					}
				}
				else
				{
					gri = Datas.GuildResearchUiInfo.Find(param1);
					if (null != gri)
					{
						if (50 < param2 || 0 == param2)
						{
							logText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_LOG_RESEARCH_COMPLETE"), ValtaNix.NTextManager.Instance.GetText(gri.Name));
						}
						else
						{
							logText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_LOG_RESEARCH_COMPLETE2"), ValtaNix.NTextManager.Instance.GetText(gri.Name), param2);
						}
					}
					else
					{
						NDream.WDebug.FLogError("GuildLog[" + logID + "] eGUILD_LOG_RESEARCH_COMPLETE - city info is null " + "param1 = " + param1);
					}
				}

				break;

			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_START:
				Datas.GuildActiveskillInfoData actInfoStart = Datas.GuildActiveskillInfo.Find(param1);
				if (null != actInfoStart)
				{
					// Buff start shows the member from charParam1 and the skill found by param1.
					// Buff complete below shows the skill name only.
					logText = string.Format(eLogType.GetLogTypeText(), charParam1, ValtaNix.NTextManager.Instance.GetText(actInfoStart.Name));
				}
				else
				{
					NDream.WDebug.FLogError("GuildLog[" + logID + "] eGUILD_LOG_BUFF_START - city info is null");
				}
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_COMPLETE:
				// param1로 버프 종류 값
				Datas.GuildActiveskillInfoData actInfoComplete = Datas.GuildActiveskillInfo.Find(param1);
				if (null != actInfoComplete)
				{
					logText = string.Format(eLogType.GetLogTypeText(), ValtaNix.NTextManager.Instance.GetText(actInfoComplete.Name));
				}
				else
				{
					NDream.WDebug.FLogError("GuildLog[" + logID + "] eGUILD_LOG_BUFF_COMPLETE - city info is null");
				}
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_START:
				// 원정단 시설 정보 접근해서 건물 이름 불러오기
				Datas.GuildBuildingInfoData gudStart = Datas.GuildBuildingInfo.Find(param3);
				if (null != gudStart)
				{
					string textStart = eLogType.GetLogTypeText();
					// Fills three slots: charParam1, the cell in parentheses as "(param1:param2)",
					// and the building name found by param3. Build complete below drops
					// charParam1.
					logText = string.Format(textStart, charParam1, string.Format("({0}:{1})", param1, param2), ValtaNix.NTextManager.Instance.GetText(gudStart.Name));
				}
				else
				{
					NDream.WDebug.FLogError("GuildLog[" + logID + "] eGUILD_LOG_BUILD_START - city info is null");
				}
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_COMPLETE:
				Datas.GuildBuildingInfoData gudComlete = Datas.GuildBuildingInfo.Find(param3);
				if (null != gudComlete)
				{
					logText = string.Format(eLogType.GetLogTypeText(), string.Format("({0}:{1})", param1, param2), ValtaNix.NTextManager.Instance.GetText(gudComlete.Name));
				}
				else
				{
					NDream.WDebug.FLogError("GuildLog[" + logID + "] eGUILD_LOG_BUILD_COMPLETE - city info is null");
				}
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FORTRESS_DESTORY:
				// All three destroy types share one layout: "[charParam2]charParam1", so "G" and
				// "P" give "[G]P", then the cell as "param1:param2".
				logText = string.Format(eLogType.GetLogTypeText(), string.Format("[{0}]{1}", charParam2, charParam1), string.Format("{0}:{1}", param1, param2));
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_BUOY_DESTORY:
				logText = string.Format(eLogType.GetLogTypeText(), string.Format("[{0}]{1}", charParam2, charParam1), string.Format("{0}:{1}", param1, param2));
				break;
			case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FENCE_DESTORY:
				logText = string.Format(eLogType.GetLogTypeText(), string.Format("[{0}]{1}", charParam2, charParam1), string.Format("{0}:{1}", param1, param2));
				break;
		}
	}
}
