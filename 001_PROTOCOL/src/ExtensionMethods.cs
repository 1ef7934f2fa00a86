/*
 * Maps enum values from GuildDefine and GameDefine to what the UI shows: localized text fetched by
 * key through NTextManager.Instance.GetText, sprite names, icon colors and sound names, plus
 * true/false groupings of battle and mail types. Each method is a stateless extension on one enum
 * and works as a single switch over its members, so callers write value.GetX() and nothing is
 * shared between calls. Most string methods return string.Empty for members they do not list,
 * while the guild log color falls back to a fixed color and GetResourceIsleName still calls
 * GetText. The resource methods each cover a different subset of eRESOURCE_TYPE, so one value can
 * get a name from one method and an empty string from another.
 */
using DEFINE;
using ValtaNix;
using UnityEngine;

/// <summary>
/// Holds only static extension methods, so adding a mapping means adding a case to the matching
/// switch rather than registering anything; no method keeps state between calls.
/// </summary>
public static class ExtensionMethods
{
	/// <summary>
	/// Picks the localized text key for a guild log entry and looks it up through the text manager;
	/// the switch returns straight from each case, so the lookup runs only for members that have a
	/// case.
	/// </summary>
	public static string GetLogTypeText(this GuildDefine.eGUILD_LOG_TYPE type)
	{
		switch (type)
		{
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_JOIN:
				// MEMBER_JOIN, MEMBER_LEAVE and MEMBER_OUT each get their own text key here, even
				// though the icon method below gives LEAVE and OUT one shared icon.
				return NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_JOIN");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_LEAVE:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_LEAVE");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_OUT:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_OUT");
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_RESOURCE:
				return NTextManager.Instance.GetText("");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_RESOURCE:
				return NTextManager.Instance.GetText("");

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_WIN_ISLE:
				// Island defence results use the DEFENCE_SUCCESS and DEFENCE_FAIL keys, pairing
				// with the first and second icon colors in GetLogIconSpriteColor.
				return NTextManager.Instance.GetText("UI_GUILD_LOG_DEFENCE_SUCCESS");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_LOSE_ISLE:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_DEFENCE_FAIL");
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_ASSAULT_ISLE:
				return NTextManager.Instance.GetText("");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_ASSAULT_ISLE:
				return NTextManager.Instance.GetText("");
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_TRADECITY:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_CITY_OCCUPY_SUCCESS");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_TRADECITY:
				return NTextManager.Instance.GetText("");
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_WIN:
				return NTextManager.Instance.GetText("");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_LOSE:
				return NTextManager.Instance.GetText("");
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_START:
				return NTextManager.Instance.GetText("");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_COMPLETE:
				// Only the research completion has a named key in this pair; the start case is a
				// separate case above.
				return NTextManager.Instance.GetText("UI_GUILD_LOG_RESEARCH_COMPLETE");
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_START:
				// The buff start and end log types are looked up under the fortress skill keys.
				return NTextManager.Instance.GetText("UI_GUILD_LOG_FORTRESS_SKILL_START");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_COMPLETE:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_FORTRESS_SKILL_END");
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_START:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_BUILDING_PLACE");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_COMPLETE:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_BUILDING_CONSTRUCT_COMPLETE");

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FORTRESS_DESTORY:
				// The three destroyed-building log types each get a numbered BROKEN key (01, 02,
				// 03), one per building kind in case order: fortress, buoy, fence.
				return NTextManager.Instance.GetText("UI_GUILD_LOG_BUILDING_01_BROKEN");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_BUOY_DESTORY:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_BUILDING_02_BROKEN");
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FENCE_DESTORY:
				return NTextManager.Instance.GetText("UI_GUILD_LOG_BUILDING_03_BROKEN");
		}

		// Reached only by members with no case, such as eGUILD_LOG_NONE, which returns an empty
		// string without calling the text manager.
		return string.Empty;
	}

	/// <summary>
	/// Returns the sprite name for the icon beside a guild log entry; the name is returned as-is,
	/// with no lookup through the text manager.
	/// </summary>
	public static string GetLogIconSpriteName(this GuildDefine.eGUILD_LOG_TYPE type)
	{
		switch (type)
		{
			// Unlike GetLogTypeText, eGUILD_LOG_NONE has a case here and gets item_peace_00, the
			// same sprite most battle and destroy cases use.
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE:
				return "item_peace_00";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_JOIN:
				return "icon_GuildInvitation"; // 초대는 성공했으나 아직 가입은 하지 않음
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_LEAVE:
			// LEAVE falls through to OUT, so both departure kinds return the same icon, as the
			// comment on the next line states.
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_OUT:
				return "icon_guild_Disassemble"; // 탈퇴는 자연 탈퇴 뿐만 아니라 강퇴시에도 공용 아이콘 사용

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_RESOURCE:
				return "item_peace_00";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_RESOURCE:
				return "item_peace_00";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_WIN_ISLE:
				return "item_peace_00";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_LOSE_ISLE:
				return "item_peace_00";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_ASSAULT_ISLE:
				return "item_peace_00";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_ASSAULT_ISLE:
				return "item_peace_00";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_TRADECITY:
				// Among the battle log types only the trade city win has its own icon; every other
				// battle result case returns item_peace_00.
				return "icon_CityWarSituation";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_TRADECITY:
				return "item_peace_00";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_WIN:
				return "item_peace_00";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_LOSE:
				return "item_peace_00";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_START:
				// Research, buff and build entries each share one icon between their start and
				// complete cases.
				return "icon_development";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_COMPLETE:
				return "icon_development";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_START:
				return "icon_MasterBuff";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_COMPLETE:
				return "icon_MasterBuff";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_START:
				return "icon_construction";
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_COMPLETE:
				return "icon_construction";

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FORTRESS_DESTORY:
			// All three destroyed-building types fall through to one return and share
			// item_peace_00.
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_BUOY_DESTORY:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FENCE_DESTORY:
				return "item_peace_00";
		}
		
		// Only members absent from every case reach here and get an empty sprite name.
		return string.Empty;
	}

	/// <summary>
	/// Chooses the tint for a guild log icon from two colors built inline: the first (34, 88, 122)
	/// for joins, wins and starts, the second (118, 35, 38) for departures, losses and destroyed
	/// buildings.
	/// </summary>
	public static Color GetLogIconSpriteColor(this GuildDefine.eGUILD_LOG_TYPE type)
	{
		switch (type)
		{
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE:
				// Byte channel values are divided by 255.0f to fit Unity's 0–1 float range, e.g.
				// 34/255 ≈ 0.133, 88/255 ≈ 0.345, 122/255 ≈ 0.478; the three-argument Color
				// constructor sets alpha to 1.
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_JOIN:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_LEAVE:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_OUT:
				// The second color works out to about 0.463, 0.137, 0.149 (118, 35, 38 each over
				// 255); LEAVE and OUT share it through the fall-through.
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_RESOURCE:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_RESOURCE:
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_WIN_ISLE:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_LOSE_ISLE:
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_ASSAULT_ISLE:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_ASSAULT_ISLE:
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_TRADECITY:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_TRADECITY:
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_WIN:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_LOSE:
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_START:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_COMPLETE:
				// In the research pair the start takes the first color and the completion takes
				// the second, while both buff and both build cases below take the first.
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_START:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_COMPLETE:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_START:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_COMPLETE:
				return new Color(34/255.0f, 88/255.0f, 122/255.0f);
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FORTRESS_DESTORY:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_BUOY_DESTORY:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FENCE_DESTORY:
				// The three destroyed-building types fall through to the second color together.
				return new Color(118/255.0f, 35/255.0f, 38/255.0f);
		}
		
		// Unlike the other guild log methods, an unlisted member gets the first color here instead
		// of an empty value, so callers always receive a usable Color.
		return new Color(34/255.0f, 88/255.0f, 122/255.0f);
	}

	/// <summary>
	/// Picks one of two box background sprites for a log entry; the stacked case labels with no
	/// body fall through to the next return.
	/// </summary>
	public static string GetLogBoxSpriteName(this GuildDefine.eGUILD_LOG_TYPE type)
	{
		switch (type)
		{
			// This group, from NONE down to BUILD_COMPLETE, covers NONE, the join, the win
			// results, and the research, buff and build types, all returning Tittle_Bar_02.
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_JOIN:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_RESOURCE:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_WIN_ISLE:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_ASSAULT_ISLE:
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_WIN_TRADECITY:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_WIN:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_START:
			// Both research cases sit in the Tittle_Bar_02 group, so research completion gets this
			// box even though GetLogIconSpriteColor gives it the second color.
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_COMPLETE:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_START:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_COMPLETE:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_START:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_COMPLETE:
				return "Tittle_Bar_02";
			
			// This group, from MEMBER_LEAVE to FENCE_DESTORY, covers departures, losses and
			// destroyed buildings, all returning Tittle_Bar_03.
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_LEAVE:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_OUT:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_RESOURCE:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_DEFENCE_LOSE_ISLE:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_ASSAULT_ISLE:
			
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BATTLE_LOSE_TRADECITY:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_EVENT_BATTLE_LOSE:

			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FORTRESS_DESTORY:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_BUOY_DESTORY:
			case GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUILD_FENCE_DESTORY:
				return "Tittle_Bar_03";
		}

		// Only members absent from both groups reach here and get an empty sprite name.
		return string.Empty;
	}

    /// <summary>
    /// 자원 이름.
    /// </summary>
    /// <param name="type">자원 타입</param>
    public static string GetResourceTypeName(this GameDefine.eRESOURCE_TYPE type)
    {
        // textId stays empty for any type outside FOOD, IRON, OIL, SILVER and GOLD; ACT,
        // EXPERIENCE, HONOR and BP have no case.
        var textId = string.Empty;
        switch (type)
        {
            case GameDefine.eRESOURCE_TYPE.FOOD:
                textId = "FIELD_RESOURCE_FARM";
                break;

            case GameDefine.eRESOURCE_TYPE.IRON:
                textId = "FIELD_RESOURCE_IRONMINE";
                break;

            case GameDefine.eRESOURCE_TYPE.OIL:
                // OIL is looked up under the FIELD_RESOURCE_SAWMILL key, the same key
                // GetResourceIsleName uses for oil fields.
                textId = "FIELD_RESOURCE_SAWMILL";
                break;

            case GameDefine.eRESOURCE_TYPE.SILVER:
                textId = "FIELD_RESOURCE_SILVERMINE";
                break;

            case GameDefine.eRESOURCE_TYPE.GOLD:
                textId = "FIELD_RESOURCE_GOLDMINE";
                break;
        }

        // Types with no case return an empty string here without calling the text manager.
        if (string.IsNullOrEmpty(textId))
        {
            return string.Empty;
        }

        return NTextManager.Instance.GetText(textId);
    }


    /// <summary>
    /// Works like GetResourceTypeName but uses the RESOURCE_ keys and also covers ACT and
    /// EXPERIENCE, seven types in all; HONOR and BP still get an empty string.
    /// </summary>
    public static string GetResourceTypeName2(this GameDefine.eRESOURCE_TYPE type)
    {
        var textId = string.Empty;
        switch (type)
        {
            case GameDefine.eRESOURCE_TYPE.FOOD:
                textId = "RESOURCE_FOOD";
                break;

            case GameDefine.eRESOURCE_TYPE.IRON:
                textId = "RESOURCE_IRON";
                break;

            case GameDefine.eRESOURCE_TYPE.OIL:
                textId = "RESOURCE_OIL";
                break;

            case GameDefine.eRESOURCE_TYPE.SILVER:
                textId = "RESOURCE_SILVER";
                break;

            case GameDefine.eRESOURCE_TYPE.GOLD:
                textId = "RESOURCE_GOLD";
                break;
			case GameDefine.eRESOURCE_TYPE.ACT:
				// ACT is looked up under the RESOURCE_STAMINA key.
				textId = "RESOURCE_STAMINA";
				break;
			case GameDefine.eRESOURCE_TYPE.EXPERIENCE:
				textId = "RESOURCE_EXPERIENCE";
				break;
		}

        // Same guard as in GetResourceTypeName: no key means no lookup and an empty string.
        if (string.IsNullOrEmpty(textId))
        {
            return string.Empty;
        }

        return NTextManager.Instance.GetText(textId);
    }

    /// <summary>
    /// 배틀 타입이 정찰인지 체크
    /// </summary>
    public static bool IsReconType(this GameDefine.eBATTLE_TYPE type)
    {
        // True for six battle types: the resource and isle recon types, the isle super recon, and
        // the _COUNTER form of each; every other battle type is false.
        return type == GameDefine.eBATTLE_TYPE.RESOURCE_RECON
            || type == GameDefine.eBATTLE_TYPE.RESOURCE_RECON_COUNTER
            || type == GameDefine.eBATTLE_TYPE.ISLE_RECON
            || type == GameDefine.eBATTLE_TYPE.ISLE_RECON_COUNTER
            || type == GameDefine.eBATTLE_TYPE.ISLE_SUPER_RECON
            || type == GameDefine.eBATTLE_TYPE.ISLE_SUPER_RECON_COUNTER;
    }
    /// <summary>
    /// A narrower check than IsReconType: it keeps the three recon types and leaves out their
    /// _COUNTER forms, so a counter type is true in IsReconType but false here.
    /// </summary>
    public static bool IsReconTypeTarget(this GameDefine.eBATTLE_TYPE type)
    {
        return type == GameDefine.eBATTLE_TYPE.RESOURCE_RECON
               || type == GameDefine.eBATTLE_TYPE.ISLE_RECON
               || type == GameDefine.eBATTLE_TYPE.ISLE_SUPER_RECON;
    }
    /// <summary>
    /// True for thirteen attack-side battle types across resource, isle, continent, trade city,
    /// nest, event, carrier and castle battles; recon types are not in this list, so IsReconType
    /// and IsAttacker are never both true.
    /// </summary>
    public static bool IsAttacker(this GameDefine.eBATTLE_TYPE type)
    {
	    return type == GameDefine.eBATTLE_TYPE.RESOURCE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.ISLE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.ISLE_ASSAULT
	           || type == GameDefine.eBATTLE_TYPE.ISLE_BATTLE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.CONTINENT_BATTLE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.TRADE_CITY_DECLERATION_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.TRADE_CITY_BATTLE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.NEST_BATTLE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.EVENT_BATTLE_DECLARATION_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.EVENT_BATTLE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.CARRIER_BATTLE_ATTACK
	           || type == GameDefine.eBATTLE_TYPE.ATTACK_TO_CASTLE_BY_TROOP
	           || type == GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_ATTACK;
    }
	/// <summary>
	/// Looks up the display name of a language through the text manager; a language with no case
	/// keeps languageName empty and makes no lookup.
	/// </summary>
	public static string GetName(this GameDefine.eLanguage_TYPE type)
	{
		string languageName = string.Empty;
		switch(type)
		{
			// en is looked up under LANGUAGE_ALL, while en_Us gets the English key two lines
			// below.
			case GameDefine.eLanguage_TYPE.en:		languageName =	NTextManager.Instance.GetText("LANGUAGE_ALL");	break;
			case GameDefine.eLanguage_TYPE.zh:		languageName =	NTextManager.Instance.GetText("LANGUAGE_CHINESE_CHI_ZH");	break;
			case GameDefine.eLanguage_TYPE.en_Us:	languageName =	NTextManager.Instance.GetText("LANGUAGE_ENGLISH_ENG_EN");	break;
			case GameDefine.eLanguage_TYPE.es_Es:	languageName =	NTextManager.Instance.GetText("LANGUAGE_SPANISH_SPA_ES");	break;
			case GameDefine.eLanguage_TYPE.fr_Fr:	languageName =	NTextManager.Instance.GetText("LANGUAGE_FRENCH_FRE_FR");	break;
			case GameDefine.eLanguage_TYPE.ja:		languageName =	NTextManager.Instance.GetText("LANGUAGE_JAPANESE_JPN_JA");	break;
			case GameDefine.eLanguage_TYPE.am:		languageName =	NTextManager.Instance.GetText("LANGUAGE_DUTCH_DUT_NL");	break;
			case GameDefine.eLanguage_TYPE.de_De:	languageName =	NTextManager.Instance.GetText("LANGUAGE_GERMAN_GER_DE");	break;
			case GameDefine.eLanguage_TYPE.it_IT:	languageName =	NTextManager.Instance.GetText("LANGUAGE_ITALIAN_ITA_IT");	break;
			// zhh is looked up under LANGUAGE_TAIWAN, separate from the zh key above.
			case GameDefine.eLanguage_TYPE.zhh:		languageName =	NTextManager.Instance.GetText("LANGUAGE_TAIWAN");	break;
			case GameDefine.eLanguage_TYPE.ko:		languageName =	NTextManager.Instance.GetText("LANGUAGE_KOREAN_KOR_KO");	break;
			case GameDefine.eLanguage_TYPE.pt_BR:	languageName =	NTextManager.Instance.GetText("LANGUAGE_PORTUGUESE_POR_PT");	break;
			case GameDefine.eLanguage_TYPE.da_DK:	languageName =	NTextManager.Instance.GetText("LANGUAGE_DANISH_DAN_DA");	break;
			case GameDefine.eLanguage_TYPE.fi_FI:	languageName =	NTextManager.Instance.GetText("LANGUAGE_FINNISH_FIN_FI");	break;
			case GameDefine.eLanguage_TYPE.no_NO:	languageName =	NTextManager.Instance.GetText("LANGUAGE_NORWEGIAN_NOR_NO");	break;
			case GameDefine.eLanguage_TYPE.sv_SE:	languageName =	NTextManager.Instance.GetText("LANGUAGE_SWEDISH_SWE_SV");	break;
			case GameDefine.eLanguage_TYPE.ru_RU:	languageName =	NTextManager.Instance.GetText("LANGUAGE_RUSSIAN_RUS_RU");	break;
			case GameDefine.eLanguage_TYPE.pl_Pl:	languageName =	NTextManager.Instance.GetText("LANGUAGE_POLISH_POL_PL");	break;
			case GameDefine.eLanguage_TYPE.tr_TR:	languageName =	NTextManager.Instance.GetText("LANGUAGE_TURKISH_TUR_TR");	break;
			case GameDefine.eLanguage_TYPE.uk_UA:	languageName =	NTextManager.Instance.GetText("LANGUAGE_UKRAINIAN_UKR_UK");	break;
			case GameDefine.eLanguage_TYPE.hr_HR:	languageName =	NTextManager.Instance.GetText("LANGUAGE_CROATIAN_SCR_HR");	break;
		}

		// Each case calls GetText once and breaks, so at most one lookup runs for each call.
		return languageName;
	}

	/// <summary>
	/// 길드원 권한에 따른 스프라이트 이름 가져오기
	/// </summary>
	public static string GetSpriteName(this GuildDefine.eGUILD_MEMBER_RANK rank)
	{
		// spriteName stays empty for a rank with no case.
		string spriteName = string.Empty;
		switch (rank)
		{
			// NONE and INITIATE both use icon_grade04; from there the number falls as rank rises,
			// down to icon_grade00 for MASTER.
			case GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_NONE:
				spriteName = "icon_grade04"; //옵저버
				break;
			case GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_INITIATE:
				spriteName = "icon_grade04"; //견습기사
				break;
			case GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_REGULAR:
				spriteName = "icon_grade03"; //정규기사
				break;
			case GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_OFFICER:
				spriteName = "icon_grade02"; //정예기사
				break;
			case GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER:
				spriteName = "icon_grade01"; //부단장
				break;
			case GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER:
				spriteName = "icon_grade00"; //단장
				break;
		}
		return spriteName;
	}

	/// <summary>
	/// Returns the localized label for a discount level; NONE and any unlisted value give an empty
	/// string, and NONE skips the lookup by assigning string.Empty directly.
	/// </summary>
	public static string GetString(this GameDefine.eTDSHOP_DISCOUNT_TYPE type)
	{
		var retValue = string.Empty;
		switch (type)
		{
			case GameDefine.eTDSHOP_DISCOUNT_TYPE.NONE:
				retValue = string.Empty;
				break;
			case GameDefine.eTDSHOP_DISCOUNT_TYPE.DISCOUNT_1:
				retValue = NTextManager.Instance.GetText("UI_DELEGATION_DISCOUNT_LEVEL_1");
				break;
			case GameDefine.eTDSHOP_DISCOUNT_TYPE.DISCOUNT_2:
				retValue = NTextManager.Instance.GetText("UI_DELEGATION_DISCOUNT_LEVEL_2");
				break;
			case GameDefine.eTDSHOP_DISCOUNT_TYPE.DISCOUNT_3:
				retValue = NTextManager.Instance.GetText("UI_DELEGATION_DISCOUNT_LEVEL_3");
				break;
		}

		return retValue;
	}

	public static string GetSpriteName(this GameDefine.eRESOURCE_TYPE type)
	{
		// Covers seven resource types; ACT and EXPERIENCE have no case and get an empty name.
		var spriteName = string.Empty;
		switch (type)
		{
		case GameDefine.eRESOURCE_TYPE.FOOD:
			spriteName = "icon_resource_bread";
			break;
		case GameDefine.eRESOURCE_TYPE.IRON:
			spriteName = "icon_resource_iron";
			break;
		case GameDefine.eRESOURCE_TYPE.OIL:
			spriteName = "icon_resource_wood";
			break;
		case GameDefine.eRESOURCE_TYPE.SILVER:
			spriteName = "icon_resource_silver";
			break;

		case GameDefine.eRESOURCE_TYPE.GOLD:
			// GOLD and HONOR use base item sprites here rather than the icon_resource_ form used
			// by FOOD to SILVER.
			spriteName = "item_Gold_base";
			break;
		case GameDefine.eRESOURCE_TYPE.HONOR:
			spriteName = "Icon_HonorPoint";
			break;
		case GameDefine.eRESOURCE_TYPE.BP:
			spriteName = "icon_resource_bac";
			break;
		}

		return spriteName;
	}

	/// <summary>
	/// Same sprites as GetSpriteName for FOOD, IRON, OIL and SILVER, but only those four; GOLD,
	/// HONOR and BP return an empty name here.
	/// </summary>
	public static string GetHarvestSpriteName(this GameDefine.eRESOURCE_TYPE type)
	{
		var spriteName = string.Empty;
		switch (type)
		{
			case GameDefine.eRESOURCE_TYPE.FOOD:
				spriteName = "icon_resource_bread";
				break;
			case GameDefine.eRESOURCE_TYPE.IRON:
				spriteName = "icon_resource_iron";
				break;
			case GameDefine.eRESOURCE_TYPE.OIL:
				spriteName = "icon_resource_wood";
				break;
			case GameDefine.eRESOURCE_TYPE.SILVER:
				spriteName = "icon_resource_silver";
				break;
		}

		return spriteName;
	}

    /// <summary>
    /// ((자원 이미지))
    /// </summary>
    public static string GetItemSpriteName(this GameDefine.eRESOURCE_TYPE type)
    {
        // Covers nine resource types, the widest set of any resource method in this class: the
        // four base resources plus ACT, GOLD, EXPERIENCE, HONOR and BP.
        var spriteName = string.Empty;
        switch (type)
        {
            case GameDefine.eRESOURCE_TYPE.FOOD:
                spriteName = "item_Food_base";
                break;
            case GameDefine.eRESOURCE_TYPE.IRON:
                spriteName = "item_iron_base";
                break;
            case GameDefine.eRESOURCE_TYPE.OIL:
                spriteName = "item_Oil_base";
                break;
            case GameDefine.eRESOURCE_TYPE.SILVER:
                spriteName = "item_silver_base";
                break;
	        case GameDefine.eRESOURCE_TYPE.ACT:
		        // ACT uses the icon_HP sprite.
		        spriteName = "icon_HP";
		        break;
            case GameDefine.eRESOURCE_TYPE.GOLD:
                spriteName = "item_Gold_base";
                break;
	        case GameDefine.eRESOURCE_TYPE.EXPERIENCE:
		        spriteName = "icon_exp";
		        break;
	        case GameDefine.eRESOURCE_TYPE.HONOR:
		        spriteName = "Icon_HonorPoint";
		        break;
	        case GameDefine.eRESOURCE_TYPE.BP:
		        spriteName = "icon_resource_bac";
		        break;
        }

        return spriteName;
    }


    /// <summary>
	/// 부족 메세지
	/// </summary>
	public static string GetLackMessage(this GameDefine.eRESOURCE_TYPE type)
	{
		// lackMessage stays empty for ACT and EXPERIENCE, which have no case.
		var lackMessage = string.Empty;

		switch (type)
		{
			case GameDefine.eRESOURCE_TYPE.FOOD:
				lackMessage = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_FOOD");
				break;
			case GameDefine.eRESOURCE_TYPE.IRON:
				lackMessage = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_IRON");
				break;
			case GameDefine.eRESOURCE_TYPE.OIL:
				lackMessage = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_OIL");
				break;
			case GameDefine.eRESOURCE_TYPE.SILVER:
				lackMessage = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER");
				break;
			case GameDefine.eRESOURCE_TYPE.GOLD:
				// GOLD is looked up under the ERROR_NOT_ENOUGH_CASH key, not a GOLD key.
				lackMessage = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH");
				break;
			case GameDefine.eRESOURCE_TYPE.HONOR:
				lackMessage = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_HONOR");
				break;
			case GameDefine.eRESOURCE_TYPE.BP:
				lackMessage = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_BP");
				break;
		}

		return lackMessage;
	}

	public static string GetSoundName(this GameDefine.eCOMMAND_TYPE type)
	{
		// eventSound starts empty and is only replaced by a case that assigns a sound name.
		string eventSound = string.Empty;
		switch (type)
		{	
		// 건설	
		case GameDefine.eCOMMAND_TYPE.BUILD:			eventSound = "build_common";	break;		
		// BUILD_UPGRADE has its own case that only breaks, so it returns the empty string, the
		// same result as the default case.
		case GameDefine.eCOMMAND_TYPE.BUILD_UPGRADE:	break;
		// 함대 생산	
		case GameDefine.eCOMMAND_TYPE.SHIP_PRODUCE:		eventSound = "select_ship_produce";	break;
		// 제조소 생산	
		case GameDefine.eCOMMAND_TYPE.FORGE_PRODUCE:	eventSound = "select_forge_produce";	break;
		// 건물 업그레이드,	리소스 채집소	
		case GameDefine.eCOMMAND_TYPE.RESOURCE_UPGRADE:	
		// EXPL_START shares RESOURCE_UPGRADE's body through the fall-through, so both play
		// build_common, the same sound as BUILD.
		case GameDefine.eCOMMAND_TYPE.EXPL_START:		
			eventSound = "build_common";	break;		
		// 부대 재편성
		case GameDefine.eCOMMAND_TYPE.TROOP_REWEAVING:	eventSound = "select_Train_common";	break;		
		default:										eventSound = string.Empty;	break;
		}
		// An empty result means no sound is named for that command type.
		return eventSound;
	}
	/// <summary>
	/// Maps a resource isle type to its field text key; each MY_ variant reuses the key of its
	/// plain counterpart, so the two cannot be told apart by this name.
	/// </summary>
	public static string GetResourceIsleName(this GameDefine.eRESOURCE_ISLE_TYPE type)
	{
		var textKey = string.Empty;
		switch (type)
		{
			case GameDefine.eRESOURCE_ISLE_TYPE.FOOD_FIELD:
				textKey = "FIELD_RESOURCE_FARM";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.OIL_FIELD:
				textKey = "FIELD_RESOURCE_SAWMILL";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.IRON_FIELD:
				textKey = "FIELD_RESOURCE_IRONMINE";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.SILVER_FIELD:
				textKey = "FIELD_RESOURCE_SILVERMINE";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.GOLD_FIELD:
				textKey = "FIELD_RESOURCE_GOLDMINE";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.MY_FOOD_FIELD:
				textKey = "FIELD_RESOURCE_FARM";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.MY_OIL_FIELD:
				textKey = "FIELD_RESOURCE_SAWMILL";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.MY_IRON_FIELD:
				textKey = "FIELD_RESOURCE_IRONMINE";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.MY_SILVER_FIELD:
				textKey = "FIELD_RESOURCE_SILVERMINE";
				break;
			case GameDefine.eRESOURCE_ISLE_TYPE.MY_GOLD_FIELD:
				textKey = "FIELD_RESOURCE_GOLDMINE";
				break;
		}

		// Unlike GetResourceTypeName there is no empty-key check, so GetText is called for every
		// input, matched or not.
		return NTextManager.Instance.GetText(textKey);
	}
	public static bool IsBattleMail(this GameDefine.eMAIL_TYPE type)
	{
		// True for five mail types, BATTLE and four BATTLE_ variants; any other mail type returns
		// false.
		if(type == GameDefine.eMAIL_TYPE.BATTLE ||
			type == GameDefine.eMAIL_TYPE.BATTLE_CAPITAL ||
			type == GameDefine.eMAIL_TYPE.BATTLE_ISLAND_RESOURCE ||
			type == GameDefine.eMAIL_TYPE.BATTLE_ISLAND_BATTLE_RESULT ||
			type == GameDefine.eMAIL_TYPE.BATTLE_ADVENTURE)
			return true;
		
		return false;
	}
	/// <summary>
	/// Returns a field sprite name for FOOD, IRON, OIL and SILVER only; OIL maps to the sawmill
	/// sprite, and every other resource type gets an empty name.
	/// </summary>
	public static string GetFieldSpriteName(this GameDefine.eRESOURCE_TYPE type)
	{
		var spriteName = string.Empty;
		switch (type)
		{
			case GameDefine.eRESOURCE_TYPE.FOOD:
				spriteName = "F_Farm1";
				break;
			case GameDefine.eRESOURCE_TYPE.IRON:
				spriteName = "F_Ironmine1";
				break;
			case GameDefine.eRESOURCE_TYPE.OIL:
				spriteName = "F_Sawmill1";
				break;
			case GameDefine.eRESOURCE_TYPE.SILVER:
				spriteName = "F_Silvermine1";
				break;
		}

		return spriteName;
	}
}
