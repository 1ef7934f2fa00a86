/*
 * Keeps the current language as a lowercase code such as "eng", chosen at construction from the
 * device language, the Datas.LanguageInfo table and the value saved in PlayerPrefs.
 * GetLanguageCode, GetDradevoLanguageType, GetLanguageFolder and GetTranslationCode_BaseLanguage
 * turn that code into other forms; each first forces Chinese when User.IsChina() is true, and most
 * consult the table before a fixed mapping of the five built-in languages. SetLanguage checks a
 * new choice, saves it, reloads text tables, broadcasts OnLocalize, and can refresh open content
 * and notify the server. SetAutoTranslationLanguages unpacks a server bit mask into flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class Language : NrTSingleton<Language>
{
    /// <summary>
    /// GetDradevoLanguageType returns these values. The implicit members are numbered 0 to 4, so
    /// GAME_LANG_TW is 4 and GAME_LANG_ZH is 5, and "zho" maps to GAME_LANG_CN rather than
    /// GAME_LANG_ZH.
    /// </summary>
    public enum LanguageType
    {
        GAME_LANG_CN,
        GAME_LANG_EN,
        GAME_LANG_KO,
        GAME_LANG_JA,
        GAME_LANG_TW,
        GAME_LANG_ZH = 5,
    }

    /// <summary>
    /// Language codes as GetLanguageCode returns them: the fixed ones (1 kor, 2 eng, 3 zho, 4 jpn,
    /// 5 nan) and after them those only the language table gives.
    /// </summary>
    public enum eLanguageType : short
    {
        English = 2,
        German = 6,
        Portugues = 7,
        French = 8,
    }

    /// <summary>
    /// SetLanguage saves the code under this PlayerPrefs key, and LoadLanguage reads it back.
    /// </summary>
    public static readonly string PLAYERPREFS_KEY_NAME = "ONE_LANGUAGE";

    /// <summary>
    /// Maps the built-in codes to their folders. SetLanguage also treats a code as known only if it
    /// is a key here, unless the table row for its kind is in use.
    /// </summary>
    private Dictionary<string, string> m_languageFolders;
    private Dictionary<eTransLanguageCode, string> m_dicTranslationLanguageCodes;

    /// <summary>
    /// Holds one flag per auto-translation language, indexed by bit position in
    /// SetAutoTranslationLanguages; the constructor fixes its length at 30.
    /// </summary>
    private List<bool> m_listAutoTranslation;

    private string m_language;

    private Language()
    {
        m_languageFolders = new Dictionary<string, string>()
        {
            {"kor", "language/kor/"},
            {"eng", "language/eng/"},
            {"zho", "language/zho/"},
            {"jpn", "language/jpn/"},
            {"nan", "language/nan/"}
        };

        m_dicTranslationLanguageCodes = new Dictionary<eTransLanguageCode, string>()
        {
            {eTransLanguageCode.en, "en"},                  //영어
            {eTransLanguageCode.zh_CHS, "zh-CHS"},          //중국어 간체
            {eTransLanguageCode.zh_CHT, "zh-CHT"},          //중국어 번체
            {eTransLanguageCode.ja, "ja"},                  //일본어
            {eTransLanguageCode.ko, "ko"},                  //한국어
            {eTransLanguageCode.de, "de"},                  //독일어
            {eTransLanguageCode.fr, "fr"},                  //프랑스어
            {eTransLanguageCode.es, "es"},                  //스페인어
            {eTransLanguageCode.ru, "ru"},                  //러시아어
            {eTransLanguageCode.it, "it"},                  //이탈리아어
            {eTransLanguageCode.tr, "tr"},                  //터키어
            {eTransLanguageCode.th, "th"},                  //태국어
            {eTransLanguageCode.pt, "pt"},                  //포르투갈어
            {eTransLanguageCode.nl, "nl"},                  //네덜란드어
            {eTransLanguageCode.id, "id"},                  //인도네시아어
            {eTransLanguageCode.ms, "ms"},                  //말레이시아어
            {eTransLanguageCode.sv, "sv"},                  //스웨덴어
            {eTransLanguageCode.no, "no"},                  //노르웨이어
            {eTransLanguageCode.da, "da"},                  //덴마크어
            {eTransLanguageCode.pl, "pl"},                  //폴란드어
            {eTransLanguageCode.uk, "uk"},                  //우크라이나어
            {eTransLanguageCode.fi, "fi"},                  //핀란드어
            {eTransLanguageCode.vi, "vi"},                  //베트남어
            {eTransLanguageCode.cs, "cs"},                  //체코어
            {eTransLanguageCode.el, "el"},                  //그리스어
            {eTransLanguageCode.hu, "hu"},                  //헝가리어
            {eTransLanguageCode.ro, "ro"},                  //루마니아어
            {eTransLanguageCode.sl, "sl"},                  //슬로베니아어
            {eTransLanguageCode.he, "he"},                  //히브리어
            {eTransLanguageCode.ca, "ca"}                   //카탈로니아어
        };

        m_listAutoTranslation = new List<bool>();

        m_language = string.Empty;

        LoadLanguage();

        for (int i = 0; i < 30; ++i)
        {
            m_listAutoTranslation.Add(false);
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, so a caller that changes it changes the stored flags.
    /// </summary>
    public List<bool> AutoTranslationList
    {
        get { return m_listAutoTranslation; }
    }

    /// <summary>
    /// OL 쪽에서 사용하고있는 기본 언어를 번역서버의 언어코드로 반환해줍니다.
    /// </summary>
    public string GetTranslationCode_BaseLanguage()
    {
        if (User.IsChina())
            return "zh-CHS";

        string retString = "en";

        short userLangIndex = NrTSingleton<Language>.Instance.GetLanguageCode();

        Datas.LanguageInfoData data = Datas.LanguageInfo.Find(userLangIndex);

        // A table row wins even when its TransCode is empty; the result is then "en", and the
        // switch below is not consulted.
        if (data != null)
        {
            if (!string.IsNullOrEmpty(data.TransCode))
                retString = data.TransCode;

            return retString;
        }


        // Reached only when the table has no row for the code; for example, code 5 gives "zh-CHT".
        switch (userLangIndex)
        {
            case 2: { retString = "en"; } break;
            case 4: { retString = "ja"; } break;
            case 1: { retString = "ko"; } break;
            case 5: { retString = "zh-CHT"; } break;
            case 3: { retString = "zh-CHS"; } break;

            default:
                {
                    if (User.IsChina())
                        retString = "zh-CHS";
                    else
                        retString = "en";
                }break;
        }

        return retString;
    }

    public short GetLanguageCode()
    {
        if (User.IsChina())
            return 3;

        // A table result of 0 counts as not found, so for any name it knows the table overrides
        // the fixed codes below.
        short code = Datas.LanguageInfo.GetLanguageCode(m_language);

        if (code != 0)
        {
            return code;
        }

        // For example, m_language "jpn" with no table entry returns 4, and an unknown name falls
        // back to 2, the code for "eng".
        switch (m_language)
        {
            case "eng":
                return 2;
            case "kor":
                return 1;
            case "zho":
                return 3;
            case "jpn":
                return 4;
            case "nan":
                return 5;
            default:
                {
                    if (User.IsChina())
                        return 3;
                    else
                        return 2;
                }
        }
    }


    public LanguageType GetDradevoLanguageType()
    {
        if (User.IsChina())
        {
            return LanguageType.GAME_LANG_CN;
        }

        switch (m_language)
        {
            case "eng":
                return LanguageType.GAME_LANG_EN;
            case "kor":
                return LanguageType.GAME_LANG_KO;
            case "zho":
                return LanguageType.GAME_LANG_CN;
            case "jpn":
                return LanguageType.GAME_LANG_JA;
            case "nan":
                return LanguageType.GAME_LANG_TW;
            default:
                {
                    if (User.IsChina())
                        return LanguageType.GAME_LANG_CN;
                    else
                        return LanguageType.GAME_LANG_EN;
                }
        }
    }

    /// <summary>
    /// Candidates are applied in rising priority: "eng", then the device language among the five
    /// built-in ones, then the table's name for the device language, and last any saved PlayerPrefs
    /// value. For example, a Japanese device with no table entry and nothing saved ends with "jpn".
    /// When User.IsChina() is true the saved value is ignored and "zho" is used.
    /// </summary>
    public void LoadLanguage()
    {
        if (User.IsChina())
        {
            string language = "zho";
            m_language = language;
        }
        else
        {
            string language = "eng";
            if (User.IsChina())
                language = "zho";

            if (Application.systemLanguage == SystemLanguage.English)
                language = "eng";
            else if (Application.systemLanguage == SystemLanguage.Korean)
                language = "kor";
            else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
                language = "zho";
            else if(Application.systemLanguage == SystemLanguage.ChineseTraditional)
                language = "nan";
            else if (Application.systemLanguage == SystemLanguage.Japanese)
                language = "jpn";

            string strSystemLang = Datas.LanguageInfo.GetSystemLanguage(Application.systemLanguage);
            if (!string.IsNullOrEmpty(strSystemLang))
                language = strSystemLang;

            m_language = PlayerPrefs.GetString(PLAYERPREFS_KEY_NAME, language);
        }

        // Lowercased and trimmed so the value matches the dictionary keys and switch labels, which
        // are all lowercase.
        m_language = m_language.ToLower();
        m_language = m_language.Trim();
    }

    /// <summary>
    /// Lookup order: the "zho" folder when User.IsChina() is true, the "eng" folder for an empty
    /// code, then the table's folder, then the built-in folder, then the device language.
    /// </summary>
    public string GetLanguageFolder()
    {
        if (User.IsChina())
        {
            return m_languageFolders["zho"];
        }

        if (string.IsNullOrEmpty(m_language))
        {
            return m_languageFolders["eng"];
        }

        string folderName = Datas.LanguageInfo.GetLanguageFolder(m_language);
        if (string.IsNullOrEmpty(folderName))
        {
            if(m_languageFolders.ContainsKey(m_language))
            {
                return m_languageFolders[m_language];
            }
        }
        else
        {
            return folderName;
        }

        if (m_languageFolders.ContainsKey(m_language))
        {
            return m_languageFolders[m_language];
        }

        // Reached when neither the table nor the built-in list knows m_language. For example, a
        // saved "fra" with no table row on a Korean device returns "language/kor/", and any
        // unlisted device language gets the English folder.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                return m_languageFolders["kor"];
            case SystemLanguage.Japanese:
                return m_languageFolders["jpn"];
            case SystemLanguage.ChineseSimplified:
                return m_languageFolders["zho"];
            case SystemLanguage.ChineseTraditional:
                return m_languageFolders["nan"];
            case SystemLanguage.English:
                return m_languageFolders["eng"];
            default:
                return m_languageFolders["eng"];
        }
    }

    private string GetDradevoLanguageText(eLANGUAGE_CODE code)
    {
        switch (code)
        {
            case eLANGUAGE_CODE.ENG: return "en";
            case eLANGUAGE_CODE.KOR: return "ko";
            case eLANGUAGE_CODE.JPN: return "ja";
            default: return "en";
        }
    }

    public string GetLanguage()
    {
        return m_language;
    }

    /// <summary>
    /// Resolves a numeric code to a name. A table row with Use != 0 and a non-empty Name passes
    /// that name and its Kind on, so the private overload accepts it even without a built-in
    /// folder. Otherwise codes 1 to 5 map to the built-in names with kind 0, and any other code
    /// falls back to the device language.
    /// </summary>
    public void SetLanguage(short languageCode, bool bSendServer = true, bool bUpdateOption = true)
    {
        Datas.LanguageInfoData data = Datas.LanguageInfo.Find(languageCode);

        HttpRequest.GChangeLandCode = true;     // OL 용 값(HTTP 통신 시 OLAuth.AddCustomHead에 헤더를 추가해줍니다.)

        if (data != null )
        {
            Dradevo.Common.SetDradevoLanguage(data.TransCode); //무조건 data가 null이 아닐 때 실행해야한다.
        }

        if (data != null && data.Use != 0 && !string.IsNullOrEmpty(data.Name))
        {
            SetLanguage(data.Name.ToLower(), bSendServer, bUpdateOption, data.Kind);
        }
        else
        {
            switch (languageCode)
            {
                case 2: { SetLanguage("eng",bSendServer, bUpdateOption, 0); } break;
                case 4: { SetLanguage("jpn", bSendServer, bUpdateOption, 0); } break;
                case 1: { SetLanguage("kor", bSendServer, bUpdateOption, 0); } break;
                case 5: { SetLanguage("nan", bSendServer, bUpdateOption, 0); } break;
                case 3: { SetLanguage("zho", bSendServer, bUpdateOption, 0); } break;
                default:
                    {

                        if (User.IsChina())
                        {
                            SetLanguage("zho", bSendServer, bUpdateOption, 0);
                        }
                        else
                        {
                            // Starts empty, unlike LoadLanguage, so a device language unknown to
                            // both the five checks and the table stays empty. The private overload
                            // then replaces that unknown name through its own fallback, giving
                            // "eng" on a French device when the table has nothing.
                            string language = string.Empty;

                            if (Application.systemLanguage == SystemLanguage.English)
                                language = "eng";
                            else if (Application.systemLanguage == SystemLanguage.Korean)
                                language = "kor";
                            else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
                                language = "zho";
                            else if(Application.systemLanguage == SystemLanguage.ChineseTraditional)
                                language = "nan";
                            else if(Application.systemLanguage == SystemLanguage.Japanese)
                                language = "jpn";
                            
                            string strSystemLang = Datas.LanguageInfo.GetSystemLanguage(Application.systemLanguage);
                            if (!string.IsNullOrEmpty(strSystemLang))
                                language = strSystemLang;

                            // m_language is assigned here before the private overload runs, and
                            // that overload assigns it again only when it accepts a language.
                            m_language = language;
                            m_language = m_language.Trim();
                            m_language = m_language.ToLower();

                            short lang_code = Datas.LanguageInfo.GetLanguageCode(m_language);

                            SetLanguage(m_language, bSendServer, bUpdateOption, lang_code);
                        }
                    }break;
            }
        }
    }

    /// <summary>
    /// Returns false only when the chosen fallback is not a built-in key, and then leaves
    /// m_language and the saved value unchanged. Otherwise it saves the code, reloads the text
    /// tables, broadcasts OnLocalize and runs the optional refresh and server update.
    /// </summary>
    private bool SetLanguage(string language, bool bSendServer = true, bool bUpdateOption = true, short langkind = 0)
    {
        HttpRequest.GChangeLandCode = true;     // OL 용 값(HTTP 통신 시 OLAuth.AddCustomHead에 헤더를 추가해줍니다.)

        language = language.Trim();
        language = language.ToLower();

        bool bServerData = false;
        if (User.IsChina())
        {
            language = "zho";
        }
        else
        {
            // A non-zero kind whose table row is in use marks the name as server data, which skips
            // the built-in folder check below.
            if (langkind != 0)
            {
                Datas.LanguageInfoData data = Datas.LanguageInfo.Find(langkind);
                if (data != null && data.Use != 0)
                {
                    bServerData = true;
                }
            }

            // An unknown name is replaced by the device language; for example, "fra" with kind 0
            // on an English device becomes "eng".
            if (!bServerData && !m_languageFolders.ContainsKey(language))
            {
                if (User.IsChina())
                {
                    language = "zho";
                }
                else if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    language = "kor";
                }
                else if(Application.systemLanguage == SystemLanguage.ChineseSimplified)
                {
                    //언어가 존재하지 않는다면 범용적으로 되는 간체
                    language = "zho";
                }
                else if(Application.systemLanguage == SystemLanguage.ChineseTraditional)
                {
                    language = "nan";
                }
                else if(Application.systemLanguage == SystemLanguage.Japanese)
                {
                    language = "jpn";
                }
                else
                {
                    language = "eng";
                }



                if (!m_languageFolders.ContainsKey(language))    // under proctection code if user language is not defined like nan
                {
                    return false;
                }
            }
        }

        // The value is saved at once, so the next LoadLanguage reads it from PlayerPrefs.
        m_language = language;
        PlayerPrefs.SetString(PLAYERPREFS_KEY_NAME, m_language);
        PlayerPrefs.Save();

        // The text tables are reloaded before OnLocalize is broadcast, so its handlers run after
        // the reload.
        TableTextLoader.LoadTextList();
        UIRoot.Broadcast("OnLocalize");

        // Refreshes content already built in the old language: the story script for the SELECT
        // camp's build level, the guild and personal logs, each of the three field maps that
        // exists, and the territory banners. Every step except the story script is skipped when
        // its target is null.
        if (bUpdateOption)
        {
            // 스토리 재활성화 (이미 착수중일 경우)
            NrTSingleton<StoryScriptManager>.Instance.OpenNewScript(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind((int)eCampType.SELECT), true);

            // 길드 로그를 변경합니다.
            if (NrTSingleton<GuildManager>.Instance != null && NrTSingleton<GuildManager>.Instance.GetGuild() != null)
            {
                NrTSingleton<GuildManager>.Instance.GetGuild().SetLanguage_GuildLog();
            }

            // 개인 로그 번역 언어를 변경합니다.
            if (NrTSingleton<User>.Instance != null && NrTSingleton<User>.Instance.GetProtectionLogList() != null)
            {
                NrTSingleton<User>.Instance.SetLanguage_GuildLog();
            }

            // 자이언트보스SO 언어 갱신. 인게임 중에 언어설정이 바뀔 경우 대비.
            FieldMapMono bigMap1 = FieldMapManager.Get(GameLogic.Field.FieldType.LIFEMAP);
            if (null != bigMap1)
            {                
                bigMap1.fManager.UpdateLanguage();
            }

            FieldMapMono bigMap2 = FieldMapManager.Get(GameLogic.Field.FieldType.STUDYMAP);
            if (null != bigMap2)
            {
                bigMap2.fManager.UpdateLanguage();
            }

            FieldMapMono bigMap3 = FieldMapManager.Get(GameLogic.Field.FieldType.GUILDMAP);
            if (null != bigMap3)
            {
                bigMap3.fManager.UpdateLanguage();
            }

            if (NrTSingleton<Territory>.Instance != null)
            {
                //  실종된 함건 배너 다시 띄우게 해준다
                NrTSingleton<Territory>.Instance.FieldWorkStateShowUI(false);
            }
        }

        if (bSendServer)
        {
            NrTSingleton<User>.Instance.SendGS_OptionUpdate_Req();
        }

        return true;
    }

    //외부에서 번역해야 할 언어 셋팅... ( 서버에서 받아온 번역옵션 저장 )
    public void SetAutoTranslationLanguages(long bitFlag)
    {
        for (int i = 0; i < 64; ++i)
        {
            if (i == m_listAutoTranslation.Count)
            {
                break;
            }

            // The long cast is needed, because an int 1 << i uses only the low five bits of i and
            // so could not reach bits 32 and up.
            long index = (long)1 << i;
            bool bChek = ((bitFlag & index) != 0 ? true : false);
            m_listAutoTranslation[i] = bChek;
        }
    }

}
