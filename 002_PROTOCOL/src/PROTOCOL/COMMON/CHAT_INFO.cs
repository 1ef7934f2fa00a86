/*
 * Defines the chat message model built from flatbuffer chat data, plus a per-conversation summary.
 * The constructor decodes byte fields into strings. GetMessage then turns the stored type and the
 * '&'-separated Param into display text, reading localized formats from NTextManager and names
 * from lookup tables. Whenever a lookup or token check fails, an empty string is returned.
 * IsSystemMessageChat and IsCityOccupationChat group chat types. NewCntInfo wraps the last chat of
 * a conversation so callers can read the other party's name, guild and image.
 */
using DEFINE;
using Datas;
using ValtaNix;
using System;
using System.Collections.Generic;
using PROTOCOL.FLATBUFFERS;
using System.Text;

/// <summary>
/// 체팅 정보 클래스
/// </summary>
namespace PROTOCOL.COMMON
{
	/// <summary> 채팅 가장 큰 단위 </summary>
	[Serializable]
	public class CHAT_INFO
	{
		public long ChatID;
		public int ServerID;
		public long GuildID;
		public long SendTime;
		/// <summary>
		/// The byte is cast to GameDefine.eCHAT_TYPE in GetMessage and compared as an int in the
		/// type checks; it decides which formatting branch runs.
		/// </summary>
		public byte ChatType;
		public string Message;
		/// <summary>
		/// For city occupation types, GetMessage reads this value as the city ID after casting it
		/// to int.
		/// </summary>
		public long UserIDSender;
		public string LordNameSender;
		public string GuildNameSender;
		public int LordImgIDSender;
		public long userIDReceiver;
		public string LordNameReceiver;
		public string GuildNameReceiver;
		public int LordImgIDReceiver;
		/// <summary>
		/// The flatbuffer constructor does not set TransMessage or SourceLanguage, so they stay
		/// null after it runs.
		/// </summary>
		public string TransMessage;
		public string SourceLanguage;
		public short LordLevel;
		public short LordImage;
		public string LordProfilePath;

		/// <summary>채팅구조체 생성자</summary>
		/// <param name="chat">flatbuffer 채팅정보</param>
		public CHAT_INFO(CHAT_INFO_BASE chat)
		{
			ChatID = chat.ChatID;
			ServerID = chat.ServerID;
			// GuildID is taken from the sender's guild.
			GuildID = chat.GuildIDSender;
			SendTime = chat.SendTime;
			ChatType = chat.ChatType;
			// Message and both sender names become string.Empty when their byte length is zero.
			// The receiver names, Param and profile path further down are assigned only when
			// non-empty, so the receiver names and profile path stay null in that case.
			Message = chat.MessageLength > 0 ? TKString.BytesString(chat.GetMessageBytes()) : string.Empty;
			UserIDSender = chat.UserIDSender;
			LordNameSender = chat.LordNameSenderLength > 0 ? TKString.BytesString(chat.GetLordNameSenderBytes()) : string.Empty;
			GuildNameSender = chat.GuildNameSenderLength > 0 ? TKString.BytesString(chat.GetGuildNameSenderBytes()) : string.Empty;
			LordImgIDSender = chat.LordImgIdxSend;
			userIDReceiver = chat.UserIDReceiver;
			if (0 != chat.LordNameReceiverLength)
			{
				LordNameReceiver = TKString.BytesString(chat.GetLordNameReceiverBytes());
			}
			if (0 != chat.GuildNameReceiverLength)
			{
				GuildNameReceiver = TKString.BytesString(chat.GetGuildNameReceiverBytes());
			}
			LordImgIDReceiver = chat.LordImgIdxReceiver;
			// Param already holds string.Empty from its initializer, which runs before this body,
			// so it is only overwritten when bytes exist.
			if (0 != chat.ParamLength)
			{
                Param = TKString.BytesString(chat.GetParamBytes());
			}

			LordLevel = chat.LordLevel;
			LordImage = chat.LordImage;

			if (0 != chat.ProfilePathLength)
			{
				LordProfilePath = TKString.BytesString(chat.GetProfilePathBytes());
			}
		}

		/// <summary>채팅구조체 생성자</summary>
		public CHAT_INFO()
		{
		}
        /// <summary>
        /// Param is an '&amp;'-separated token string whose layout depends on ChatType. An empty
        /// Param still splits into one empty token.
        /// </summary>
        public string Param = string.Empty;

		/// <summary>
		/// Returns localized display text for the current ChatType. Types without a case, and cases
		/// whose checks fail, return string.Empty. Int16.Parse, Int32.Parse and Convert.ToInt32 on
		/// a non-numeric token throw out of this method.
		/// </summary>
		public string GetMessage()
		{
			string displayText = string.Empty;

			switch ((GameDefine.eCHAT_TYPE)ChatType)
			{
				case GameDefine.eCHAT_TYPE.NORMAL:
					displayText = Message;
					break;

				case GameDefine.eCHAT_TYPE.EQUIP:
				case GameDefine.eCHAT_TYPE.CHATTYPE_EQUIPMENT_REFORGE:
				case GameDefine.eCHAT_TYPE.PLUNDER_EQUIP:
					{
            			// Needs tokens 1 to 3: tier, appearance ID and colon-separated values. For
            			// example "x&3&120&0:5:0" gives tier 3, ID 120 and values [0,5,0].
            			string[] tokens = Param.Split('&');

						if (tokens.Length < 4)
						{
							break;
						}

						// The tier and appearance ID must fit in a short; a value such as 40000
						// makes Int16.Parse throw.
						short teir = Int16.Parse(tokens[1]);
						short itemInfoID = Int16.Parse(tokens[2]);
						List<int> optValue = new List<int>();
						string[] optValues = tokens[3].Split(':');
						for (int i = 0; i < optValues.Length; i++)
						{
							optValue.Add(Int32.Parse(optValues[i]));
						}

						// An appearance ID that is not in the table leaves the text empty.
						CraftEquipmentAppearanceInfoData infoData = CraftEquipmentAppearanceInfo.Find(itemInfoID);
						if (null == infoData)
						{
							break;
						}

						int value = 0;
						// Keeps the first positive value, so [0,5,0] gives 5.
						for (int i = 0; i < optValue.Count; i++)
						{
							if (0 < optValue[i])
							{
								value = optValue[i];
								break;
							}
						}

						string colorHex = TierColorInfo.GetColorString(teir);

						// The item name is wrapped in the tier color string taken from
						// TierColorInfo.
						displayText = string.Format("[{0}][{1}][-]", colorHex, NTextManager.Instance.GetText(infoData.Name));
					}
					break;
				case GameDefine.eCHAT_TYPE.CHATROOM_JOIN:
					{
						// param 0 name
						displayText = string.Format(NTextManager.Instance.GetText("UI_CHAT_MESSAGE_INVITE_MEMBER_FORMAT"),
							MergeGuildAndLordName(GuildNameSender, LordNameSender));
					}
					break;

				case GameDefine.eCHAT_TYPE.CHATROOM_LEAVE:
					{
						displayText = string.Format(NTextManager.Instance.GetText("UI_CHAT_MESSAGE_LEAVE_MEMBER_FORMAT"),
							MergeGuildAndLordName(GuildNameSender, LordNameSender));
					}
					break;

				case GameDefine.eCHAT_TYPE.CHATROOM_KICKED:
					{
						// The kick message names the receiver rather than the sender.
						displayText = string.Format(NTextManager.Instance.GetText("UI_CHAT_MESSAGE_KICK_MEMBER_FORMAT"),
							MergeGuildAndLordName(GuildNameReceiver, LordNameReceiver));
					}
					break;
				case GameDefine.eCHAT_TYPE.GUILD_JOIN:
					{
						// Passing an empty guild makes MergeGuildAndLordName return the lord name
						// alone.
						displayText = string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_JOIN"),
							MergeGuildAndLordName(string.Empty, LordNameSender));
					}
					break;
				case GameDefine.eCHAT_TYPE.GUILD_LEAVE:
					{
						displayText = string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_LEAVE"),
							MergeGuildAndLordName(string.Empty, LordNameSender));
					}
					break;

				case GameDefine.eCHAT_TYPE.GUILD_RALLY:
					{
						// param 1 pos_x 2 pos_y
						if (string.IsNullOrEmpty(Param))
						{
							break;
						}

            			// Token 0 is skipped; tokens 1 and 2 are coordinates, so "a&120&45"
            			// appends " 120:45".
            			string[] tokens = Param.Split('&');

						if (tokens.Length < 3)
						{
							break;
						}

						Int32 posX = Int32.Parse(tokens[1]);
						Int32 posY = Int32.Parse(tokens[2]);
						displayText = string.Format(NTextManager.Instance.GetText("PUSH_MESSAGE_ALERT_ENEMY_RALLY_START"), LordNameSender);
						displayText += string.Format(" {0}:{1}", posX, posY);
					}
					break;
				case GameDefine.eCHAT_TYPE.MAIL_SHARE:
					{
						if (string.IsNullOrEmpty(Param))
						{
							break;
						}

            			// Needs at least seven tokens. Token 4 is the format key, token 5 the
            			// object name source and token 6 a flag.
            			string[] tokens = Param.Split('&');

						if (tokens.Length < 7)
						{
							break;
						}

						// A nonzero token 6 treats token 5 as a text key; 0 turns it into a name
						// through AiNameInfo.Parse.
						bool isStringID =  (Int32.Parse(tokens[6]) == 0) ? false : true;
						string objIndex = string.Empty;

						// An eighth token adds a level prefix, giving the level text, token 7, a
						// space, then the name.
						if(tokens.Length >= 8)
						{
							objIndex = string.Format("{0}{1} {2}",
								NTextManager.Instance.GetText("UI_COMMON_LEVEL"),
								tokens[7],
								isStringID ? NTextManager.Instance.GetText(tokens[5]) : AiNameInfo.Parse(tokens[5]));
						}
						else
						{
							objIndex = isStringID ? NTextManager.Instance.GetText(tokens[5]) : AiNameInfo.Parse(tokens[5]);
						}

						displayText = string.Format(NTextManager.Instance.GetText(tokens[4]), objIndex);
					}
					break;
				
				case GameDefine.eCHAT_TYPE.COORD_SHARE:
					{
						if (string.IsNullOrEmpty(Param))
						{
							break;
						}

						// Unlike the rally case, the coordinates start at token 0, so "120&45"
						// gives x 120 and y 45.
						string[] tokens = Param.Split('&');

						if (tokens.Length < 2)
						{
							break;
						}

						int posX = Int32.Parse(tokens[0]);
						int posY = Int32.Parse(tokens[1]);

						displayText = string.Format(NTextManager.Instance.GetText("UI_BOOKMARK_SHARE_COORDINATE_CHAT"),
							posX, posY);
					}
					break;
				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_REMAIN_TIME:
					{
						// param 0 내전시작 남은시간
						int cityID = (int)UserIDSender;
						long remainTime = 0;

            			string[] tokens = Param.Split('&');

						// The remaining time is read only when there are two or more tokens. For
						// example "3600&x" gives 3600, while an empty Param gives 0.
						if (tokens.Length >= 2)
						{
							remainTime = System.Convert.ToInt64(tokens[0]);
						}

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (cityInfo == null)
						{
							break;
						}
						// The city name is wrapped in link, underline and color markup; the same
						// pattern repeats in each city case.
						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));

						displayText = string.Format(
							NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_TIME_REMAIN_FORMAT_01"), cityName, remainTime);
					}
					break;
				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_WAR_START:
					{
						// userIDsender = 점령도시 ID
						int cityID = (int)UserIDSender;

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (cityInfo == null)
						{
							break;
						}
						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));

						displayText = string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_START_FORMAT_01"),
							cityName);
					}
					break;
				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_WAR_END_TIME:
					{
						// 내성시간 종료, 점령전으로 직접 옴.
					}
					break;
				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_WAR_END:
					{
						// userIDsender = 점령도시 ID
						int cityID = (int)UserIDSender;
						
						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (cityInfo == null)
						{
							break;
						}
						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));

						displayText = string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_END_FORMAT_01"),
							cityName);
					}
					break;
				
				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_RELAY_WIN:
					{
						int cityID = (int)UserIDSender;

            			string[] tokens = Param.Split('&');

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (cityInfo == null)
						{
							break;
						}
						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));
						string replay = string.Format("[url= 9999:{0}[u][FF6666FF]{0}[/u][-][/url]", NTextManager.Instance.GetText("UI_CHATING_REPLAY"));

						// Both pieces come from the sender fields: the guild name in brackets and
						// the lord name, each colored.
						string receiver = string.Format("[FFD800FF][{0}][-]", GuildNameSender);
						string sender = string.Format("[FFD800FF]{0}[-]", LordNameSender);

						string chatText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_WIN_01"), receiver, sender, cityName);
						// Formatting with "{0}" just returns chatText unchanged.
						displayText = string.Format("{0}", chatText);
					}
					break;

				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_SAIL_BACK:
					{
						int cityID = (int)UserIDSender;

            			string[] tokens = Param.Split('&');

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (cityInfo == null)
						{
							break;
						}
						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));

						string receiver = string.Format("[FFD800FF][{0}][-]", GuildNameSender);
						string sender = string.Format("[FFD800FF]{0}[-]", LordNameSender);

						// The colored guild and lord name are joined without a separator into one
						// argument.
						string board = string.Format("{0}{1}", receiver, sender);

						displayText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_SAIL_BACK"), board, cityName);
					}
					break;

				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_STRUGGLE:
					{
						// param 0 내전은 공격자 문파가 없을 수도 있다.
						// param 1 내전 점령자 사령부 레벨 
						int cityID = (int)UserIDSender;

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (cityInfo == null)
						{
							break;
						}
						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));
						string receiver = string.Format("[FFD800FF][{0}][-]", GuildNameSender);
						string sender = string.Format("[FFD800FF]{0}[-]", LordNameSender);

            			string[] tokens = Param.Split('&');
						string attackGuild = string.Empty;
						string attackGuildLevel = string.Empty;

						// Both tokens are optional. An empty Param still gives one empty token, so
						// attackGuild becomes colored empty brackets and the level stays empty.
						if (1<=tokens.Length)
						{
							attackGuild = string.Format("[FFD800FF][{0}][-]", tokens[0]);
						}

						if (2<=tokens.Length)
						{
							attackGuildLevel = string.Format("[FFD800FF]{0}[-]", tokens[1]);
						}

						displayText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_STRUGGLE"),
							receiver, sender, cityName, attackGuild, attackGuildLevel);
					}
					break;
					
				case GameDefine.eCHAT_TYPE.CHATTYPE_FREEPACKAGE_GET:
					{
    	        			string[] tokens = Param.Split('&');

	    	        		if (tokens.Length < 2)
	    	        		{
								break;
							}
							
							Int32 itemId = int.Parse(tokens[0]);
							Int32 itemCnt = int.Parse(tokens[1]);
                        	
                        	// An unknown item ID from ItemInfo.Find leaves the text empty.
                        	ItemInfoData kind = null;
							kind = ItemInfo.Find(itemId);
							if (null == kind)
							{
								break;
							}
							
							string guildName = string.Empty;
							// Brackets are added around the guild name only when it is non-empty.
							if (0 < GuildNameSender.Length)
							{
								guildName = string.Format("[{0}]", GuildNameSender);
							}

							// A bold, colored free-package label is placed before the localized
							// message.
							string commonText = string.Format("[b][FFD800FF][{0}][-][/b]", NTextManager.Instance.GetText("FREEPACKAGE_KIND_3330001_NAME"));
							displayText = commonText + string.Format(NTextManager.Instance.GetText("UI_CHAT_SYSTEM_BOAST_FREEPACKAGE_LUCKY"), guildName, LordNameSender, NTextManager.Instance.GetText(kind.Name), itemCnt);
					}
					break;

				case GameDefine.eCHAT_TYPE.CHATTYPE_SYSTEM_COMMON:
					{
					}
					break;
				case GameDefine.eCHAT_TYPE.CHATTYPE_SYSTEM_COMMON_TEXTKEY:
					{
					}
					break;
				case GameDefine.eCHAT_TYPE.CHATTYPE_DISASSEMBLE_CRITICAL:
					{
						if (string.IsNullOrEmpty(Param))
						{
							break;
						}

						string[] tokens = Param.Split('&');

						if (tokens.Length < 2)
						{
							break;
						}
						
						Int32 itemId = int.Parse(tokens[0]);
						Int32 itemCnt = int.Parse(tokens[1]);
					
						ItemInfoData kind = null;
						kind = ItemInfo.Find(itemId);
						if (null == kind)
						{
							break;
						}

						// A bold, colored disassemble label is placed before the message; the item
						// count comes from token 1.
						string commonText = string.Format("[b][FFD800FF][{0}][/b][-]", NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE"));
						displayText = commonText + string.Format(NTextManager.Instance.GetText("TEARDOWN_CRITICAL_SUCCESS_CHATING"), MergeGuildAndLordName(GuildNameSender, LordNameSender), NTextManager.Instance.GetText(kind.Name), itemCnt);
					}
					break;
				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_DEFENCE_SUCCES:
					{
						// userIDsender = 점령도시 ID

						int cityID = (int)UserIDSender;
            			string[] tokens = Param.Split('&');
						string sender = string.Empty;
						string senderGuildName = string.Empty;
						string senderGuildLevel = string.Empty;
						string cityName = string.Empty;

						// Tokens 4 and 5 are optional attacker guild name and level; when missing,
						// empty strings are passed to the format.
						if(5 <= tokens.Length)
						{
							senderGuildName = string.Format("[FFD800FF][{0}][-]", tokens[4]);
						}
						if (6 <= tokens.Length)
						{
							senderGuildLevel = string.Format("[FFD800FF]{0}[-]", tokens[5]);
						}

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						// Unlike the other city cases, a missing city does not stop formatting;
						// cityName just stays empty.
						if (null != cityInfo)
						{
							cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));
						}

						string receiver = string.Format("[FFD800FF][{0}][-]", GuildNameSender);
						string lordName = string.Format("[FFD800FF]{0}[-]", LordNameSender);

						string chatText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_DEFENCE_SUCCES"), 
							receiver, lordName, senderGuildName, senderGuildLevel, cityName);

						displayText = string.Format("{0}", chatText);
					}
					break;

				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_STRIKE_ATTACK_SUCCESS:
					{
						int cityID = (int)UserIDSender;

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (null == cityInfo)
						{
							break;
						}

						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));

            			string[] tokens = Param.Split('&');
						string targetGuildName = string.Empty;
						string targetLordName = string.Empty;
						string sender = string.Format("[FFD800FF][{0}][-]", GuildNameSender);
						string senderName = string.Format("[FFD800FF]{0}[-]", LordNameSender);

						// Tokens 3 and 4 are the optional target guild and lord name; tokens 0 to
						// 2 are not read.
						if (4 <= tokens.Length)
						{
							targetGuildName = string.Format("[FFD800FF][{0}][-]", tokens[3]);
						}
						if (5 <= tokens.Length)
						{
							targetLordName = string.Format("[FFD800FF]{0}[-]", tokens[4]);
						}

						displayText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_AIRSTRIKE_OFFENSE_SUCCESS"), 
							sender, senderName, targetGuildName, targetLordName, cityName);

					}
					break;
				
				case GameDefine.eCHAT_TYPE.CITYOCCUPATION_STRIKE_DEFENSE_SUCCESS:
					{
						int cityID = (int)UserIDSender;

						TradecityInfoData cityInfo = null;
						cityInfo = TradecityInfo.Find(cityID);
						if (null == cityInfo)
						{
							break;
						}

						string cityName = string.Format("[url= 0:{0}][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(cityInfo.Name));

            			string[] tokens = Param.Split('&');
						string attackerGuildName = string.Empty;
						string attackerLordName = string.Empty;
						string sender = string.Format("[FFD800FF][{0}][-]", GuildNameSender);
						string senderName = string.Format("[FFD800FF]{0}[-]", LordNameSender);

						if (4 <= tokens.Length)
						{
							attackerGuildName = string.Format("[FFD800FF][{0}][-]", tokens[3]);
						}
						if (5 <= tokens.Length)
						{
							attackerLordName = string.Format("[FFD800FF]{0}[-]", tokens[4]);
						}

						// The argument order differs from the attack case: the attacker from
						// tokens 3 and 4 comes first, then the sender guild and lord.
						displayText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_AIRSTRIKE_DEFENSE_SUCCESS"), 
							attackerGuildName, attackerLordName, sender, senderName, cityName);
					}
					break;

				case GameDefine.eCHAT_TYPE.GUILD_RESEARCH_SUPPORT_REQUEST:
					{
            			string[] tokens = Param.Split('&');

						// Token 0 is a text key used as the format, token 1 its first argument and
						// token 2 the research ID.
						if (tokens.Length < 3)
						{
							break;
						}

						string researchName = string.Empty;
						Datas.GuildResearchUiInfoData researchInfo = Datas.GuildResearchUiInfo.Find(System.Convert.ToInt32(tokens[2]));
						// A research ID not found in the table still builds the text, just with an
						// empty research name.
						if(null != researchInfo)
						{
							researchName = string.Format("[url= 0][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(researchInfo.Name));
						}
						
						displayText = string.Format(NTextManager.Instance.GetText(tokens[0]), tokens[1], researchName);
					}
					break;

				case GameDefine.eCHAT_TYPE.GUILD_BUILDING_BUILD_SUPPORT_REQUEST:
					{
            			string[] tokens = Param.Split('&');

						// At least five tokens are required, and tokens 0 to 3 are read: format
						// key, first argument, then the two IDs for GuildBuildingInfo.Find.
						if (tokens.Length < 5)
						{
							break;
						}

						string buildingName = string.Empty;
						Datas.GuildBuildingInfoData buildingInfo = Datas.GuildBuildingInfo.Find(System.Convert.ToInt32(tokens[2]), System.Convert.ToInt32(tokens[3]));
						if(null != buildingInfo)
						{
							buildingName = string.Format("[url= 0][u][A5E945]{0}[/u][-][/url]", NTextManager.Instance.GetText(buildingInfo.Name));
						}
						
						displayText = string.Format(NTextManager.Instance.GetText(tokens[0]), tokens[1], buildingName);
					}
					break;

			}
			return displayText;
		}

        /// <summary>
        /// Returns true for the three chat room types, rally, mail share and coordinate share, plus
        /// every type that IsCityOccupationChat accepts.
        /// </summary>
        public bool IsSystemMessageChat()
        {
            if ((int)GameDefine.eCHAT_TYPE.CHATROOM_JOIN == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CHATROOM_LEAVE == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CHATROOM_KICKED == ChatType ||
                (int)GameDefine.eCHAT_TYPE.GUILD_RALLY == ChatType ||
                (int)GameDefine.eCHAT_TYPE.MAIL_SHARE == ChatType ||
                (int)GameDefine.eCHAT_TYPE.COORD_SHARE == ChatType
                )
            {
                return true;
            }

            if( IsCityOccupationChat() )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for exactly ten city occupation types, including the war-end-time type that
        /// GetMessage leaves empty.
        /// </summary>
        public bool IsCityOccupationChat()
        {
            if (
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_REMAIN_TIME == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_WAR_START == ChatType ||
                // 내성시간
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_WAR_END_TIME == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_WAR_END == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_DEFENCE_SUCCES == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_STRUGGLE == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_RELAY_WIN == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_STRIKE_ATTACK_SUCCESS == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_STRIKE_DEFENSE_SUCCESS == ChatType ||
                (int)GameDefine.eCHAT_TYPE.CITYOCCUPATION_SAIL_BACK == ChatType 
                )
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Adds a bold, bracketed guild name in front of the lord name only when the guild is
		/// non-empty. For example ("G","L") gives "[b][G][/b]L", and ("","L") gives "L".
		/// </summary>
		private string MergeGuildAndLordName(string guildName, string lordName)
		{
			StringBuilder sb = new StringBuilder();
			
			if (false == string.IsNullOrEmpty(guildName))
			{
				sb.AppendFormat("[b][{0}][/b]", guildName);
			}
			
			sb.Append(lordName);

			return sb.ToString();
		}
	}

	/// <summary> 채팅 최근순위리스트 구조 </summary>
	public struct NewCntInfo
	{
		/// <summary>
		/// Summary of one conversation: the two user IDs, an unread count and the most recent
		/// CHAT_INFO.
		/// </summary>
		public long userID_Sender;
		public long userID_Receiver;
		public int newCnt;
		public CHAT_INFO lastChat;

		/// <summary> 새로운 채팅 구조 생성 </summary>
		/// <param name="userID_Sender">보낸 유저 ID</param>
		/// <param name="userID_Receiver">받는 유저 ID</param>
		/// <param name="newCnt">읽지 않은 채팅 수</param>
		/// <param name="lastchat">마지막 채팅</param>
		public NewCntInfo(long userID_Sender, long userID_Receiver, int newCnt, CHAT_INFO lastchat)
		{
			this.userID_Sender = userID_Sender;
			this.userID_Receiver = userID_Receiver;
			this.newCnt = newCnt;
			lastChat = lastchat;
		}

		/// <summary> 최근 메시지 발송 시간 </summary>
		public long LastSendTime()
		{
			// Returns 0 when there is no last chat, otherwise that chat's send time.
			return (null == lastChat) ? 0 : lastChat.SendTime;
		}

		///<summary> 마지막 문장의 LordName을 반환 </summary>
		public string GetLordName(long userid)
		{
			// With no last chat, the name is empty.
			if (null == lastChat)
			{
				return string.Empty;
			}
			
			// Returns the other party's name: if userid sent the last chat, the receiver's name is
			// returned, otherwise the sender's.
			if (userid == lastChat.UserIDSender)
			{
				return lastChat.LordNameReceiver;
			}
			
			return lastChat.LordNameSender;
		}
		
		public string GetGuildName(long userid)
		{
			if (null == lastChat)
			{
				return string.Empty;
			}
			
			// Uses the same other-party rule as GetLordName, but for guild names.
			if (userid == lastChat.UserIDSender)
			{
				return lastChat.GuildNameReceiver;
			}
			
			return lastChat.GuildNameSender;
		}

		public short GetLordImage(long userid)
		{
			if (null == lastChat)
			{
				// Returns 1 when there is no last chat; otherwise both branches return
				// lastChat.LordImage.
				return 1;
			}

			if (userid == lastChat.UserIDSender)
			{
				return lastChat.LordImage;
			}

			return lastChat.LordImage;
		}
	}
}
