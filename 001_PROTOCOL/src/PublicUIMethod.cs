/*
 * Static helpers for the client's NGUI screens. They turn numbers, prices, times, buffs and stats
 * into display text, such as unit suffixes like K and M, NGUI color tags, Roman numerals and
 * per-language currency. They map game enums and table ids to localized text keys and sprite
 * names, and they open, show or hide shared dialogs: the main top and bottom bars, message boxes,
 * alarms and input blockers. Several checks read the User, Territory and Inventory singletons, for
 * example whether a running work can be sped up or whether a buff item may replace the active one.
 * Many formatters share one StringBuilder, so each copies its result out as a string before the
 * next such call. MainUI keeps a lock state across calls, CloseAllHeadUI records the dialogs it
 * hides so OpenAllHeadUI can show them again, and the field zoom-in and zoom-out helpers hand the
 * saved camera zoom between them through ref values.
 */
using UnityEngine;
using System.Text;
using ValtaNix;
using Assets.Scripts.Network.WAS;
using System.Collections.Generic;
using System;

/// <summary>
/// Being a static class lets it hold the ThousandSeparateString extensions for int and long, so
/// callers can write count.ThousandSeparateString() as well as calling them directly.
/// </summary>
public static class PublicUIMethod
{
    /// <summary>
    /// The atlas of the common icons and alarm frames.
    /// </summary>
    public const string ATLAS_COMMON = "Atlas_Common";

    /// <summary>
    /// The state MainUI stores between calls; how each value affects a call is traced in MainUI
    /// itself.
    /// </summary>
    public enum MAIN_UI_STATE
    {
        FREE,		//float
        FIX,		// fix
        RELEASE,	// release
    }
    /// <summary>
    /// One builder shared by many formatters here; each resets Length to zero, builds and returns
    /// ToString. GetPrintedStatString therefore copies its text out before calling
    /// GetNGUIColorString, which resets this same builder.
    /// </summary>
    private static StringBuilder localstr = new StringBuilder(128);

    /// <summary>
    /// The neutral, positive and negative colors tint a stat by its sign in GetPrintedStatString;
    /// HaveNeedCompareString also uses the negative one for a shortfall.
    /// </summary>
    public static readonly Color COLOR_STAT_NEUTRAL = new Color32(0x88, 0x88, 0x88, 255);
    public static readonly Color COLOR_STAT_POSITIVE = new Color32(149, 210, 62, 255);
    public static readonly Color COLOR_STAT_NEGATIVE = new Color32(225, 79, 79, 255);

    public static readonly Color COLOR_FIELD_RESOURCE_BONUS = new Color32(255, 216, 0, 255);
    /// <summary>
    /// Pads to three digits: index 7 becomes "GAMETIP_007", while 1234 keeps all its digits as
    /// "GAMETIP_1234".
    /// </summary>
    private static readonly string keyFormat = "GAMETIP_{0:000}";

    public static readonly Color COLOR_FIELD_RESOURCE_NORMAL = new Color32(255, 255, 255, 255);
    public static readonly Color TOP_RESOURCE_SAFE_COLOR = new Color32(210, 210, 210, 255);
    public static readonly Color TOP_RESOURCE_MAX_COLOR = new Color32(225, 79, 79, 255);
    public static readonly Color COLOR_CARRIER_LEVEL_MAX = new Color32(255, 210, 76, 255);
    public static readonly Color COLOR_CARRIER_LEVEL_NORMAL = Color.white;

    //텍스트 키포맷출력
    internal static string GetRandomTipTextKey()
    {
        // The tip index comes from the loading-tip table for the plain loading category, with the
        // headquarters level passed in; Mathf.Max keeps that level at 1 or more, so a saved level
        // of 0 is sent as 1.
        return string.Format(keyFormat
            , Datas.LoadingTipInfo.GetRandomIndex(Datas.ToolTipType.ToolTip_Loading
            , Mathf.Max(1, SavedConfig.Data.headquartersLevel)));
    }
    internal static string GetRandomFirstTipTextKey()
    {
        // Same as GetRandomTipTextKey but draws from the first-loading category; both share
        // keyFormat, so both produce keys of the GAMETIP_ form.
        return string.Format(keyFormat
            , Datas.LoadingTipInfo.GetRandomIndex(Datas.ToolTipType.ToolTip_FirstLoading
            , Mathf.Max(1, SavedConfig.Data.headquartersLevel)));
    }

    public static void UpdateResources()
    {
        // The top bar is fetched under "UI Root" and UpdateData is called on it directly, so it
        // must be obtainable here; the form manager then refreshes resources after the bar has its
        // data.
        MainTopDlg dlg = UIFormManager.Instance.GetUIForm<MainTopDlg>(
            "MainTopDlg", "UI Root"
        );
        dlg.UpdateData();

        UIFormManager.Instance.RefreshResources();
    }

    public static void UpdateResources(params UILabel[] userResources)
    {
        // Needs exactly five labels, in the order food, iron, oil, silver, gold; any other count
        // returns with every label left as it was.
        if (userResources.Length != 5)
        {
            return;
        }

        // Each amount goes through GetUnitizedString, so 1,500 food shows as "1.5K".
        userResources[0].text = GetUnitizedString(NrTSingleton<User>.Instance.Food);
        userResources[1].text = GetUnitizedString(NrTSingleton<User>.Instance.Iron);
        userResources[2].text = GetUnitizedString(NrTSingleton<User>.Instance.Oil);
        userResources[3].text = GetUnitizedString(NrTSingleton<User>.Instance.Silver);
        userResources[4].text = GetUnitizedString(NrTSingleton<User>.Instance.Gold);
    }

    public static string GetResourceBuildingStr(int resourceType)
    {
        // Resource types 1 to 4 map to the names of building kinds 2 to 5, one above the type; any
        // other type falls through to null, not an empty string.
        switch (resourceType )
        {
            case 1: return NTextManager.Instance.GetText("BUILDING_KIND_2_NAME");
            case 2: return NTextManager.Instance.GetText("BUILDING_KIND_3_NAME");
            case 3: return NTextManager.Instance.GetText("BUILDING_KIND_4_NAME");
            case 4: return NTextManager.Instance.GetText("BUILDING_KIND_5_NAME");
        }
        return null;
    }
    public static void UpdateResources(Datas.DepotInfoData info, params UILabel[] userResources)
    {
        // Same five-label contract as the overload above; a label count other than five leaves
        // every label unchanged.
        if (userResources.Length != 5)
        {
            return;
        }

        if (info == null)
        {
            userResources[0].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
            userResources[1].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
            userResources[2].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
            userResources[3].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);
            userResources[4].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Gold);
        }
        else
        {
            userResources[0].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
            userResources[1].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
            userResources[2].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
            userResources[3].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);
            userResources[4].text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Gold);
        }
    }

    public static bool IsBuildingUpgrade(long WorkID)
    {
        // ContainsKey guards the indexer below, which would throw KeyNotFoundException for an
        // unknown id; an unknown id reads as not an upgrade.
        if (!NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(WorkID))
            return false;

        PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.WorkDic[WorkID];
        if(workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_UPGRADE)
            return true;
        return false;
    }

    public static bool canGoldAccelerate(long WorkID)
    {
        // Ids of zero or below are rejected before any lookup.
        if (WorkID <= 0)
            return false;

        if (!NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(WorkID))
            return false;

        PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.WorkDic[WorkID];

        // True while the work still has time left by leftUTCDueDay; the user's gold is not looked
        // at here, unlike canAccelerate.
        return (PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) > 0);
    }

    /// <summary>
    /// Checks run in order: a valid id, a known work, time left, then gold. Any positive gold
    /// balance settles it, and only with no gold are acceleration items searched.
    /// </summary>
    public static bool canAccelerate(long WorkID)
    {
        if (WorkID <= 0)
            return false;

        if (!NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(WorkID))
            return false;

        PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.WorkDic[WorkID];

        if (PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) <= 0)
            return false;

        // Gold alone is enough, whatever the work type.
        if (NrTSingleton<User>.Instance.Gold > 0)
        {
            return true;
        }

        // Only items of the ACCEL type are searched. A Common item speeds any work; other items
        // only speed the work whose command type matches their use type.
        List<Item> accItems = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.ACCEL, false);

        for (int i = 0; i < accItems.Count; ++i)
        {
            Item item = accItems[i];
            Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(item.kind);
            if (itemInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.ACCEL)
            {
                // A Common item returns at once, before the command type is looked at.
                if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Common)
                {
                    return true;
                }

                // Each command type pairs with one use type, e.g. BUILDING_BUILD or
                // BUILDING_UPGRADE with Building, and EQUIPMENT_CRAFT or EQUIPMENT_ENHANCE with
                // CraftEquipment. A command type with no case here only accepts Common items, and
                // a mismatch moves on to the next item.
                switch ((DEFINE.GameDefine.eCOMMAND_TYPE)workInfo.COMMANDTYPE)
                {
                    case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_UPGRADE:
                    case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_BUILD:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Building)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.ARMY_FORMATION:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Army)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_FORMATION:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Ship)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.MISSILE_FORMATION:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Missile)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.EQUIPMENT_CRAFT:
                    case DEFINE.GameDefine.eCOMMAND_TYPE.EQUIPMENT_ENHANCE:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.CraftEquipment)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.RESEARCH_OPERATION:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Research)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.TRANING_HOSPITAL:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Heal)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.TRANING_REPAIR:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.Repair)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.JET_TRAINNING_REPAIR:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.JetRepair)
                            {
                                return true;
                            }
                        }
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.TRANING_SUPPLY:
                        {
                            if (itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_ACCEL_USETYPE.TSupply)
                            {
                                return true;
                            }
                        }
                        break;
                }
            }
        }
        // No gold and no matching item anywhere in the list.
        return false;
    }

    public static void ShowAndroidQuitPopup()
    {
        // Confirm exits the game through PublicMethod.GameExit; cancel runs an empty callback.
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(
            "MessageBoxDlg", "UI Root"
        );

        dlg.Set(NTextManager.Instance.GetText("UI_COMMON_INFO"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CLOSE_APPLICATION"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CLOSE"),
                () =>
                {
                    PublicMethod.GameExit();

                    return;
                }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL")
            , () =>
            {
                return;
            }
            , MessageBoxDlg.DlgTypeFlag.None);

        // Only when GameMain has no instance is the box given panel depth 5100; otherwise its
        // depth is left unchanged.
        if (null == GameMain.Instance)
        {
            dlg.SetPanelDepth(5100);
        }
    }

    internal static Color GetShipUpgradePassiveColor(Datas.ShipUpgradePassiveInfoData passiveInfo)
    {
        // Upgrade types 1 and 2 get fixed colors with alpha 210 and 200; any other type, 0
        // included, gets opaque white.
        switch (passiveInfo.UpgradeType)
        {
            case 1: return new Color32(255, 77, 77, 210);
            case 2: return new Color32(146, 195, 251, 200);
        }
        return Color.white;
    }

    public static void ShowConnectErrorQuitPopup(string  short_err_code)
    {
        // The message is the server-down text with the short code in parentheses on the next line,
        // so code 1001 ends the text with "(1001)".
        ImportantMessageBoxDlg.Builder b = new ImportantMessageBoxDlg.Builder();
        b.SetText(
            NTextManager.Instance.GetText("UI_ACCESS_ERROR_TITLE"),
            string.Format("{0}\n({1})"
                , NTextManager.Instance.GetText("LOGIN_ERROR_SERVER_DOWN")
                , short_err_code))
            .SetNegativeButtonText(NTextManager.Instance.GetText("UI_COMMON_COMMUNITY"))
            .SetPositiveButtonText(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CLOSE"))
            .SetButtonCB(
                (r) =>
                {
                    // The negative button opens the community link and leaves the game running;
                    // every other result, the positive button included, exits the game.
                    if (r == ImportantMessageBoxDlg.IMessageCB.eNegativeButton)
                        Application.OpenURL(SocialManager.Instance.GetCommunityLinkUrl());
                    else
                        PublicMethod.GameExit();
                });
        ImportantMessageBoxDlg.Show(b.Build());
    }

    public static string GetPrintedStatString(string format, double value, bool useBBCode)
    {
        // An empty or null format falls back to "0.#", one optional decimal: 12.34 prints "12.3"
        // and 5 prints "5".
        if (string.IsNullOrEmpty(format))
            format = "0.#";

        // The shared builder is reused here; its text is copied out at the end, before
        // GetNGUIColorString resets the same builder.
        localstr.Length = 0;
        localstr.Append(value.ToString(format));

        Color textColor = COLOR_STAT_NEUTRAL;
        // The sign decides color and prefix and is tested on the value, not on the formatted text.
        // 2.5 gives "+2.5" in the positive color, 0 gives "0" in the neutral color, and -2.5 gives
        // "-2.5" in the negative color, its minus sign coming from the format itself.
        if (Mathf.Abs((float)value) <= float.Epsilon)
        {
            textColor = COLOR_STAT_NEUTRAL;
        }
        else if (value > double.Epsilon)
        {
            textColor = COLOR_STAT_POSITIVE;
            localstr.Insert(0, '+');
        }
        else
        {
            textColor = COLOR_STAT_NEGATIVE;
        }

        // Without BBCode the caller gets the plain signed number, and the chosen color is dropped.
        if (useBBCode == false)
            return localstr.ToString();

        // s must be taken here, because GetNGUIColorString clears localstr before building its own
        // result.
        string s = localstr.ToString();
        return GetNGUIColorString(s, textColor);
    }

    public static string GetNGUIColorString(string text, Color32 c)
    {
        // Null or empty text returns empty, without color tags.
        if (string.IsNullOrEmpty(text))
            return string.Empty;

        // Packs red, green and blue into one int for the six-digit hex. The negative stat color
        // (225, 79, 79) gives E14F4F, so "x" becomes "[c][E14F4F]x[-][/c]".
        int hex = c.r << 16 | c.g << 8 | c.b;

        localstr.Length = 0;

        // A(255) 값은 앵간해선 무의미하니 빼는 포맷을 적용한다
        return localstr.AppendFormat("[c][{0:X6}]{1}[-][/c]", hex, text).ToString();
    }

    /// <summary>
    /// Returns NONE for a negative id, for an id not in WorkDic, or for a work whose time has run
    /// out; otherwise it returns the stored command type. An id of 0 is still looked up here,
    /// unlike in canAccelerate.
    /// </summary>
    public static DEFINE.GameDefine.eCOMMAND_TYPE _GetCurWorkType(long WorkID)
    {
        if (WorkID < 0)
        {
            return DEFINE.GameDefine.eCOMMAND_TYPE.NONE;
        }

        if (!NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(WorkID))
        {
            return DEFINE.GameDefine.eCOMMAND_TYPE.NONE;
        }

        PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.WorkDic[WorkID];

        if (PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) <= 0)
        {
            return DEFINE.GameDefine.eCOMMAND_TYPE.NONE;
        }

        return (DEFINE.GameDefine.eCOMMAND_TYPE)workInfo.COMMANDTYPE;
    }

    public static string GetSoldierTypeString(int type)
    {
        string result = string.Empty;
        // Types 1 to 3 map to army icon sprite names; any other type yields an empty string.
        switch (type)
        {
            case 1: result = "icon_army_armoredvehicle"; break;
            case 2: result = "icon_army_tank"; break;
            case 3: result = "icon_army_artillery"; break;
        }
        return result;
    }

    internal static Color GetColorAircraftGrade(short grade)
    {
        // Grades count from 1: grade 1 reads COLOR_INDEX.ARMY_LEVEL_1 and grade 3 reads the entry
        // two past it. The color indices must therefore stay consecutive in grade order.
        return Datas.CommonUiColorInfo.Find((Datas.COLOR_INDEX)((int)Datas.COLOR_INDEX.ARMY_LEVEL_1 + (grade - 1)));
    }

    public static string GetArmyTypeString_Common(DEFINE.GameDefine.eUNIT_CLASS_TYPE type)
    {
        string result = string.Empty;
        // Icon sprite names for the three unit classes; any other class returns empty, as do the
        // text and icon lookups below for an unlisted enum value.
        switch (type)
        {
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.GUN: result = "common_icon_army_tank"; break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.MISSILE: result = "common_icon_army_selfpropelledartillery"; break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.SPEAR: result = "common_icon_army_armoredvehicle"; break;
            default: break;
        }
        return result;
    }

    public static string GetArmyTypeString(DEFINE.GameDefine.eUNIT_CLASS_TYPE type)
    {
        string result = string.Empty;
        switch (type)
        {
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.GUN: result = NTextManager.Instance.GetText("UNIT_CLASS_ARMY_TANK"); break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.MISSILE: result = NTextManager.Instance.GetText("UNIT_CLASS_ARMY_SPG"); break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.SPEAR: result = NTextManager.Instance.GetText("UNIT_CLASS_ARMY_IFV"); break;
        }
        return result;
    }

    public static string GetShipTypeString(DEFINE.GameDefine.eSHIP_CLASS_TYPE type)
    {
        string result = string.Empty;
        // The three ship classes map to the same sprite names as GetShipUnitClassString and
        // GetShipTypeIconName_Common; the int overload compares against the enum values cast to
        // int.
        switch (type)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_DESTROYER: result = "common_icon_warship_destroyer"; break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_AMPHIBIOUS: result = "common_icon_warship_amphib"; break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_SUBMARINE: result = "common_icon_warship_submarine"; break;
        }
        return result;
    }
    public static string GetMissileTypeString(DEFINE.GameDefine.eMISSILE_TARGET_TYPE missileType)
    {
        string result = string.Empty;
        switch (missileType)
        {
            // Only the two target types F_CORPS and J_CORPS have a name; anything else returns
            // empty.
            case DEFINE.GameDefine.eMISSILE_TARGET_TYPE.F_CORPS: result = NTextManager.Instance.GetText("UNIT_CLASS_MISSILE_ATGM"); break;
            case DEFINE.GameDefine.eMISSILE_TARGET_TYPE.J_CORPS: result = NTextManager.Instance.GetText("UNIT_CLASS_MISSILE_SAM"); break;
        }
        return result;
    }

    public static string GetMissileTypeString_Common(DEFINE.GameDefine.eMISSILE_TARGET_TYPE type)
    {
        string result = string.Empty;
        switch (type)
        {
            case DEFINE.GameDefine.eMISSILE_TARGET_TYPE.J_CORPS: result = "common_icon_missile_air"; break;
            case DEFINE.GameDefine.eMISSILE_TARGET_TYPE.F_CORPS: result = "common_icon_missile_troop"; break;
        }
        return result;
    }
    public static string GetShipUnitClassString(int  unitClass)
    {
        string result = string.Empty;
        switch (unitClass)
        {
            case (int)DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_DESTROYER: result = "common_icon_warship_destroyer"; break;
            case (int)DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_AMPHIBIOUS: result = "common_icon_warship_amphib"; break;
            case (int)DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_SUBMARINE: result = "common_icon_warship_submarine"; break;
        }
        return result;
    }
    public static string GetShipTypeIconName_Common(DEFINE.GameDefine.eSHIP_CLASS_TYPE type)
    {
        string result = string.Empty;
        switch (type)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_DESTROYER: result = "common_icon_warship_destroyer"; break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_AMPHIBIOUS: result = "common_icon_warship_amphib"; break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_SUBMARINE: result = "common_icon_warship_submarine"; break;
        }
        return result;
    }

    public static string GetShipTypeString_Common(int type)
    {
        string result = string.Empty;
        // The int is cast to the class enum, so callers must pass the enum's own values; unknown
        // values give empty text. GetHelpString_ShipTitle and GetHelpString_ShipDesc follow the
        // same scheme with help keys.
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)type)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_DESTROYER: result = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_1"); break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_AMPHIBIOUS: result = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_2"); break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_SUBMARINE: result = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_3"); break;
        }
        return result;
    }

    public static string GetHelpString_ShipTitle(int type)
    {
        string result = string.Empty;
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)type)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_DESTROYER: result = NTextManager.Instance.GetText("UI_HELP_SHIP_CLASS_KIND_1"); break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_AMPHIBIOUS: result = NTextManager.Instance.GetText("UI_HELP_SHIP_CLASS_KIND_2"); break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_SUBMARINE: result = NTextManager.Instance.GetText("UI_HELP_SHIP_CLASS_KIND_3"); break;

        }
        return result;
    }
    public static string GetHelpString_ShipDesc(int type)
    {
        string result = string.Empty;
        switch ((DEFINE.GameDefine.eSHIP_CLASS_TYPE)type)
        {
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_DESTROYER: result = NTextManager.Instance.GetText("UI_HELP_SHIP_CLASS_KIND_1_DESC"); break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_AMPHIBIOUS: result = NTextManager.Instance.GetText("UI_HELP_SHIP_CLASS_KIND_2_DESC"); break;
            case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_SUBMARINE: result = NTextManager.Instance.GetText("UI_HELP_SHIP_CLASS_KIND_3_DESC"); break;

        }
        return result;
    }
    public static string GetAircraftTypeString(int type)
    {
        // Returns empty for every type.
        return string.Empty;
    }
    public static string GetTradeCityName(int type)
    {
        string result = string.Empty;
        // Unknown types return the four-letter text "null", not a null reference; the three
        // trade-city lookups below do the same.
        switch (type)
        {
            case 1: result = "India"; break;
            case 2: result = "Europe"; break;
            case 3: result = "Asia"; break;
            case 4: result = "SouthAmerica"; break;
            case 5: result = "America"; break;
            case 6: result = "Africa"; break;
            case 7: result = "Korea"; break;
            case 8: result = "Japan"; break;
            default: result = "null"; break;
        }
        return result;
    }
    public static string GetTradeCityBackgroundImage(int type)
    {
        string result = string.Empty;
        switch (type)
        {
            // Type 6 shares type 1's background sprite. Types 7 and 8, which have names above,
            // fall to the "null" text here and in the two spine lookups.
            case 1: result = "BG_Indo"; break;
            case 2: result = "BG_Europe"; break;
            case 3: result = "BG_China"; break;
            case 4: result = "BG_SouthAmerica"; break;
            case 5: result = "BG_America"; break;
            case 6: result = "BG_Indo"; break;
            default: result = "null"; break;
        }
        return result;
    }
    public static string GetTradeCitySpineCharacterData(int type)
    {
        string result = string.Empty;
        switch (type)
        {
            // The spine data and material names use the same per-type stem, so a new type needs an
            // entry in both lookups.
            case 1: result = "CA_Npc_India_SkeletonData"; break;
            case 2: result = "CA_Npc_Europe_SkeletonData"; break;
            case 3: result = "CA_Npc_Aisa_SkeletonData"; break;
            case 4: result = "CA_Npc_SouthAmerica_SkeletonData"; break;
            case 5: result = "CA_Npc_America_SkeletonData"; break;
            case 6: result = "CA_Npc_Africa_SkeletonData"; break;
            default: result = "null"; break;
        }
        return result;
    }

    public static string GetTradeCitySpineCharacterMaterial(int type)
    {
        string result = string.Empty;
        switch (type)
        {
            case 1: result = "CA_Npc_India_Material"; break;
            case 2: result = "CA_Npc_Europe_Material"; break;
            case 3: result = "CA_Npc_Aisa_Material"; break;
            case 4: result = "CA_Npc_SouthAmerica_Material"; break;
            case 5: result = "CA_Npc_America_Material"; break;
            case 6: result = "CA_Npc_Africa_Material"; break;
            default: result = "null"; break;
        }
        return result;
    }

    public static string GetTierString(int number)
    {
        // Builds a Roman numeral greedily by recursion: it emits the largest step not above the
        // number and recurses on the rest, with subtractive pairs as steps of their own. 1994
        // gives M + CM + XC + IV = "MCMXCIV"; 0 or any negative returns empty, which ends the
        // recursion.
        if (number >= 1000)
        {
            return "M" + GetTierString(number - 1000);

        }

        if (number >= 900)
        {
            return "CM" + GetTierString(number - 900);
        }

        if (number >= 500)
        {
            return "D" + GetTierString(number - 500);
        }

        if (number >= 400)
        {
            return "CD" + GetTierString(number - 400);
        }

        if (number >= 100)
        {
            return "C" + GetTierString(number - 100);
        }

        if (number >= 90)
        {
            return "XC" + GetTierString(number - 90);
        }

        if (number >= 50)
        {
            return "L" + GetTierString(number - 50);
        }


        if (number >= 40)
        {
            return "XL" + GetTierString(number - 40);
        }

        if (number >= 10)
        {
            return "X" + GetTierString(number - 10);
        }

        if (number >= 9)
        {
            return "IX" + GetTierString(number - 9);
        }

        if (number >= 5)
        {
            return "V" + GetTierString(number - 5);
        }

        if (number >= 4)
        {
            return "IV" + GetTierString(number - 4);
        }

        if (number >= 1)
        {
            return "I" + GetTierString(number - 1);
        }

        return string.Empty;
    }
    public static string GetEmpireFlagImage()
    {
        return "icon_Empire";
    }
    public static string GetEmpireBossImage()
    {
        return "Monster_pic_00";
    }
    /// <summary>
    /// Unit suffixes by power of 1000: index 0 is no suffix, 1 is K, and so on up to T at 4.
    /// GetUnitizedString's index into this list is the number of times it divided by 1000.
    /// </summary>
    static readonly List<string> STR_NUMERIC_SEPARATORS = new List<string>()
    {
        string.Empty, "K", "M", "B", "T"
    };

    private const long UNIT_NUMERIC_SEPARATE = 1000;

    public static void GetUnitizedString(long number, out string resultNumber, out string resultUnit)
    {
        // Fills resultNumber and resultUnit separately so callers can style the suffix; the
        // one-string overload below just joins them.
        localstr.Length = 0;

        // Fallback for an empty suffix list: the whole number with group separators and no unit.
        if (STR_NUMERIC_SEPARATORS.Count <= 0)
        {
            resultNumber = localstr.AppendFormat("{0:n0}", number).ToString();
            resultUnit = string.Empty;

            return;
        }

        bool showDetails = false;

        // 제일 처음에 만나야 하는 구분자
        long prev = 1;

        int index = 0;

        // 첫 구분자 부터 확인합니다.
        long divider = UNIT_NUMERIC_SEPARATE;
        // Steps up by factors of 1000 while number / divider is nonzero. For 1,500: 1,500 / 1,000
        // is 1, so prev becomes 1,000 and index 1; then 1,500 / 1,000,000 is 0, and the loop stops
        // with showDetails false. For 999 it stops at once with index 0.
        while (true)
        {
            showDetails = ((number / divider) != 0);

            // 검사한 구분자의 결과가 나오면 멈춥니다
            if (!showDetails)
            {
                break;
            }

            // On the last suffix the loop stops with showDetails still true: 5,000,000,000,000,000
            // ends at index 4 with prev 10^12 and prints as "5,000T" through the n0 format below.
            if (index + 1 >= STR_NUMERIC_SEPARATORS.Count)
            {
                // 관리되는 구분자의 끝까지 가버렸잖아!
                break;
            }

            // 이전 구분자를 갱신(검사에 필요)
            prev = divider;
            divider *= UNIT_NUMERIC_SEPARATE;
            index++;
        }

        double r = number;
        // Below 1,000 (index 0) the number prints whole through f0.
        string format = "{0:f0}";

        if (index > 0)
        {
            r = (double)number / prev;

            // Cut off after one decimal, toward zero, in decimal so a whole tenth stays itself:
            // 1.99M prints "1.9", not "2.0", and 10,000 prints "10.0".
            r = (double)(Math.Truncate((decimal)number * 10 / prev) / 10);

            // showDetails is true here only past the last suffix, and the value then prints whole
            // with separators; otherwise it prints one decimal, so 1,500 gives "1.5" with unit
            // "K".
            format = (showDetails ? "{0:n0}" : "{0:f1}");
        }

        resultNumber = localstr.AppendFormat(format, r).ToString();
        resultUnit = STR_NUMERIC_SEPARATORS[index];
    }

    public static string GetUnitizedString(long number)
    {
        string resultNumber = string.Empty;
        string resultUnit = string.Empty;
        GetUnitizedString(number, out resultNumber, out resultUnit);

        // E.g. 2,345,678 gives "2.3" and "M", joined as "2.3M".
        return (resultNumber + resultUnit);
    }

    public static string GetSpeedBuffString(int kind, GameLogic.BuffEx.BuffCondition condition = new GameLogic.BuffEx.BuffCondition())
    {
        double val;
        double time;
        // The default condition argument is a default-constructed BuffCondition struct, passed
        // through unchanged to the buff total.
        NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(kind, out val ,out time ,condition);
        // val is divided by 100 before formatting, so a total of 2,500 fills the text's
        // placeholder with 25. Zero or negative totals give empty text, and a non-empty result
        // starts with a space.
        return (val > 0) ? " " + GetTextFormat("UI_COMMON_TIME_SPEED_UP", val / 100) : string.Empty;
    }

    public static long GetRelativeTime(long time)
    {
        // Distance from PublicMethod.GetDueDay() in either direction, so past and future times
        // give the same positive span.
        return Math.Abs(PublicMethod.GetDueDay() - time);
    }

    /// <summary>
    /// Listed from the largest span down. GetTimeUnit and GetPressedTime stop at the first key the
    /// time is strictly greater than, so walking in this order picks the largest unit that fits.
    /// </summary>
    static readonly Dictionary<long, string> _timeTable = new Dictionary<long, string>
        {
            {86400, "MEASURE_DAY_COUNT"},
            {3600, "MEASURE_HOUR_COUNT"},
            {60, "MEASURE_MINUTE_COUNT"},
            {1, "MEASURE_SECOND_COUNT"},
        };

    /// <summary>
    /// Lock state for MainUI; it stays FIX until a call passes RELEASE.
    /// </summary>
    private static MAIN_UI_STATE _main_ui_state = MAIN_UI_STATE.FREE;
    /// <summary>
    /// Dialogs hidden by CloseAllHeadUI, kept until OpenAllHeadUI shows them again.
    /// </summary>
    private static List<N3DWorkInfoDlg> opend3dui = new List<N3DWorkInfoDlg>();

    public static string GetTimeUnit(long time)
    {
        // The comparison is strict: 90,000 seconds picks the day text, but exactly 60 picks the
        // second text, since 60 is not above 60. 0 and 1 fall through to the moment text.
        var enumer = _timeTable.GetEnumerator();
        while (enumer.MoveNext())
        {
            if (time > enumer.Current.Key)
                return NTextManager.Instance.GetText(enumer.Current.Value);
        }
        return NTextManager.Instance.GetText("UI_MAIL_MOMENT");
    }

    public static string GetRelativeTimeString(long currenttime)
    {
        // Number, then unit, both from the same relative span: 7,500 seconds gives "2" and the
        // hour text. A span of 0 or 1 gives an empty number before the moment text.
        return (GetRelativePressedTime(currenttime) + GetRelativeTimeUnit(currenttime));
    }

    public static string GetRelativeTimeUnit(long currenttime)
    {
        return GetTimeUnit(GetRelativeTime(currenttime));
    }

    public static string GetRelativePressedTime(long currenttime)
    {
        return GetPressedTime(GetRelativeTime(currenttime));
    }

    public static string GetPressedTime(long time)
    {
        var enumer = _timeTable.GetEnumerator();
        while (enumer.MoveNext())
        {
            // Integer division drops the remainder, so 7,500 seconds prints "2" for hours, not
            // 2.08.
            if (time > enumer.Current.Key)
                return string.Format("{0}", time / enumer.Current.Key);
        }
        return string.Empty;
    }
    
    public static string GetRelativeGameTimeString(long time)
    {
        // Elapsed count against the UTC clock with the "before" text appended; the raw difference
        // is shown without any unit conversion.
        long now = PublicMethod.GetUTCDueDay();
        long realTime = now - time; 
        return realTime + NTextManager.Instance.GetText("UI_MAIL_BEFORE");
    }

    public static string GetRemailTimeString(long time)
    {
        // Remaining count, time minus now, taken from the non-UTC PublicMethod.GetDueDay(); a time
        // already past gives a negative number in the text.
        long now = PublicMethod.GetDueDay();
        long realTime =  time - now;
        return realTime + NTextManager.Instance.GetText("UI_MAIL_AFTER_END");

    }

    public static void SetTerritoryBuildingName(TerritoryBuildingController ctrl, bool bOn)
    {
    }

    public static Color GetEquipmentGradeColor(int grade)
    {
        return Datas.TierColorInfo.GetColor(grade);
    }

    public static Recycler.KIND_OBJ GetEquipmentGradeEffect(int grade)
    {
        // The tier names its effect by the KIND_OBJ member's name; an empty name is no effect.
        Recycler.KIND_OBJ effectKind;
        // When parsing fails, TryParse leaves effectKind at the enum's default.
        // GetEquipmentEffectAcquire treats that as no effect, so an unknown name behaves like an
        // empty one.
        System.Enum.TryParse(Datas.TierColorInfo.GetEffect(grade), out effectKind);
        return effectKind;
    }

    public static void GetEquipmentEffectAcquire(GameObject parent, int grade, ref PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT effect)
    {
        // The effect travels by ref. It is created only when the grade has an effect, none is held
        // and a parent exists; it is released and set to null when the grade has none.
        Recycler.KIND_OBJ effectKind = GetEquipmentGradeEffect(grade);
        if (effectKind != default(Recycler.KIND_OBJ))
        {
            // An effect already held stays as it is, even if the grade now names another kind;
            // call ReleaseEquipmentEffect first to switch kinds.
            if (effect == null && parent != null)
            {
                effect = new PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT();
                effect.effect = FXManager.Instance.AcquireInstance(effectKind, parent, Vector3.zero, null, null, 0, true, 0f, -1, true);
                effect.effectKind = effectKind;
            }
        }
        else if (effect != null)
        {
            // Release needs the kind stored at acquire time, which is why the holder keeps
            // effectKind next to the instance.
            FXManager.Instance.ReleaseInstance(effect.effectKind, effect.effect);
            effect = null;
        }
    }

    public static void ReleaseEquipmentEffect(ref PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT effect)
    {
        if (effect != null)
        {
            // Nulls the caller's reference after release, so a second call does nothing.
            FXManager.Instance.ReleaseInstance(effect.effectKind, effect.effect);
            effect = null;
        }
    }

    public static void UpdateEquipAppearance(UISprite icon, UILabel name, PROTOCOL.COMMON.EQUIPMENT_INFO equipinfo)
    {
        // Equipment with no material kinds leaves icon and name untouched.
        if (equipinfo._optMaterialKind.Length == 0)
            return;

        Datas.ItemInfoData materialInfo = Datas.ItemInfo.GetFromCraftMaterialKind(equipinfo.GetMaterialKind());
        // A material kind with no item info counts as grade 1.
        UpdateEquipAppearance(icon, name, equipinfo._id, equipinfo._image, materialInfo == null ? 1 : materialInfo.Grade);
    }

    public static void UpdateEquipAppearance(UISprite icon, UILabel name, long equipID, int imageID, int materialGrade)
    {
        Datas.CraftEquipmentAppearanceInfoData appearanceInfo = Datas.CraftEquipmentAppearanceInfo.Find(imageID);
        // Missing appearance data logs an error and names the equipment "Equipment_<id>"; the icon
        // is left as it was.
        if (appearanceInfo == null)
        {
            NDream.WDebug.FLogError("appearanceInfo == null");
            if (name != null)
            {
                name.text = AddPrefixToEquipment(materialGrade, string.Format("Equipment_{0}", equipID));
            }
        }
        else
        {
            if (icon != null)
            {
                // The atlas is set first and the sprite name second, so the name is looked up in
                // the new atlas.
                icon.atlas = AtlasManager.Instance.Get(appearanceInfo.IconAtlas);
                icon.spriteName = appearanceInfo.Icon;
            }
            if (name != null)
            {
                name.text = AddPrefixToEquipment(materialGrade, NTextManager.Instance.GetText(appearanceInfo.Name));
            }
        }
    }

    public static string AddPrefixToEquipment(int materialGrade, string equipname)
    {
        // The prefix is empty, so the result is equipname unchanged for every grade.
        string prefix = string.Empty;
        return string.Format("{0}{1}", prefix, equipname);
    }

    public static string AddPrefixToEquipmentByMaterialKind(int materialKind, string equipname)
    {
        Datas.ItemInfoData materialInfo = Datas.ItemInfo.GetFromCraftMaterialKind(materialKind);
        return AddPrefixToEquipment(materialInfo == null ? 1 : materialInfo.Grade, equipname);
    }

    public static string GetEquipmentGradeColorForText(int grade)
    {
        return Datas.TierColorInfo.GetColorString(grade);
    }

    public static string MergeGuildAndLordName(string guildName, string lordName)
    {
        // A guild name gives "[b][Guild][/b]Lord", where the inner brackets are literal text
        // inside the bold tag; with no guild, only the lord name is returned.
        StringBuilder sb = new StringBuilder();
        if (!string.IsNullOrEmpty(guildName))
        {
            sb.AppendFormat("[b][{0}][/b]", guildName);
        }
        sb.Append(lordName);
        return sb.ToString();
    }

    public static int GetNeedMaterialCountToUpgrade(int materialgrade)
    {
        // Returns the same configured count for every grade.
        return Datas.ConstInfo.NormalMaterialCombineCount;
    }

    public static string ThousandSeparateString(this int value)
    {
        // N0 rounds to a whole number with group separators: 1234567 gives "1,234,567".
        return string.Format("{0:N0}", value);
    }

    public static string ThousandSeparateString(this long value)
    {
        return string.Format("{0:N0}", value);
    }

    public static string ThousandSeparateString(double value)
    {
        // Up to three decimals, with trailing zeros dropped: 1234.5678 gives "1,234.568" and 2.5
        // gives "2.5".
        return string.Format("{0:#,0.###}", value);
    }

    public static string ThousandSeparateString(string value)
    {
        return string.Format("{0:#,0.###}", Convert.ToDouble(value));
    }

    public static string TwoDecimalPlacesString(double value)
    {
        // Cuts to two decimals through float, rounding toward negative infinity: 3.456 becomes
        // 3.45 and -1.234 becomes -1.24. The format then always shows two decimals.
        value = Mathf.Floor((float)value * 100f) / 100f;
        return string.Format("{0:#,0.00}", value);
    }

    public static string TwoDecimalPlacesString(string value)
    {
        double result = Convert.ToDouble(value);
        result = Mathf.Floor((float)result * 100f) / 100f;
        return string.Format("{0:#,0.00}", result);
    }

    public static string HaveNeedCompareString(long iHave, long iNeed)
    {
        // Enough on hand prints plainly, e.g. "1,200/1,000". A shortfall prints the held amount in
        // the negative stat color, e.g. "800" wrapped in the E14F4F tag before "/1,000".
        if (iHave >= iNeed)
        {
            return string.Format("{0}/{1}", ThousandSeparateString(iHave), ThousandSeparateString(iNeed));
        }
        return string.Format("{0}/{1}", GetNGUIColorString(ThousandSeparateString(iHave), COLOR_STAT_NEGATIVE), ThousandSeparateString(iNeed));
    }

    public static void AddPopUpAlarmMsg(string message)
    {
        // Both alarm helpers open the shared PopUpAlarmDlg under "UI Root" with the round alarm
        // sprite from the common atlas. This one passes the message to Add; the next one passes it
        // to Set with ALARM_TYPE.NONE.
        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        dlg.Add(message, "Round_Alarm", "Atlas_Common", false);
    }

    public static void SetPopUpAlarmMsg(string message)
    {
        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        dlg.Set(message, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
    }

    public static MessageBoxDlg SetMessageBox(string title, string contents, string buttonYes, MessageBoxDlg.VoidDelegate onOK = null, string buttonNo = null, MessageBoxDlg.VoidDelegate onNo = null, MessageBoxDlg.DlgTypeFlag addFlag = MessageBoxDlg.DlgTypeFlag.None, MessageBoxDlg.VoidDelegate onExit = null)
    {
        // Returns whatever OpenUIForm gave, so callers must allow for null; the code here checks
        // for it before calling Set.
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        if (null != dlg)
        {
            dlg.Set(title, contents, buttonYes, onOK, buttonNo, onNo, addFlag, onExit);
        }
        return dlg;
    }

    public static void HideBackUI()
    {
        // Both helpers pass interfereMainBottomDlg true, so MainUI neither hides the bottom bar
        // nor calls its BaseShow. They also pass state FREE, so they are ignored while the UI is
        // fixed.
        MainUI(false, true, MAIN_UI_STATE.FREE);
    }

    public static void ShowBackUI()
    {
        MainUI(true, true, MAIN_UI_STATE.FREE);
    }

    public static void MainUI(bool enable, bool interfereMainBottomDlg = true, MAIN_UI_STATE main_ui_state = MAIN_UI_STATE.FREE)
    {
        // While the form manager is closing, show requests are dropped; hide requests still run.
        if (UIFormManager.isClosing && enable)
            return;

        // RELEASE clears a stored FIX, and the call then continues as FREE, so the same call that
        // unlocks also shows or hides.
        if (main_ui_state == MAIN_UI_STATE.RELEASE)
        {
            _main_ui_state = MAIN_UI_STATE.FREE;
            main_ui_state = _main_ui_state;
        }

        // With FIX stored, every call, show or hide, returns here until one passes RELEASE.
        if (_main_ui_state == MAIN_UI_STATE.FIX)
            return;

        // The new state is stored before anything is shown, so a call passing FIX still takes
        // effect and then locks later calls. E.g. MainUI(false, true, FIX) hides the bars;
        // ShowBackUI afterwards does nothing; MainUI(true, true, RELEASE) shows them again.
        _main_ui_state = main_ui_state;

        // A bar that was only loaded (TerritoryStage gets it closed) or was closed is opened to show it.
        MainTopDlg topDlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
        if (topDlg == null || (enable && !topDlg.gameObject.activeSelf))
        {
            topDlg = UIFormManager.Instance.OpenUIForm<MainTopDlg>("MainTopDlg", "UI Root", true);
        }

        MainBottomDlg bottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
        if (bottomDlg == null || (enable && !bottomDlg.gameObject.activeSelf))
        {
            bottomDlg = UIFormManager.Instance.OpenUIForm<MainBottomDlg>("MainBottomDlg", "UI Root", true);
        }
        bottomDlg.Refresh();

        MainWorkerDlg workerDlg = MainWorkerDlg.GetMainWorkerDlg();
        FieldNavi fieldNavi = UIFormManager.Instance.GetUIForm<FieldNavi>("FieldNavi", "UI Root");
        MainBmButtonDlg bmButtonDlg = UIFormManager.Instance.FindUIForm<MainBmButtonDlg>("MainBmButtonDlg");
        // Like the bars, a button dialog that was closed (the relogin closes all) is opened again.
        if (bmButtonDlg != null && (!bmButtonDlg.IsOpenInitialize || (enable && !bmButtonDlg.gameObject.activeSelf)))
        {
            bmButtonDlg.Open();
        }
        // Expanded child buttons are collapsed on every call, before the show or hide.
        if (null != bmButtonDlg && bmButtonDlg.IsShowChildButtonAll())
        {
            bmButtonDlg.CloseChildButtonAll();
        }

        // The worker dialog is shown only on the territory stage of the top bar, but every hide
        // call hides it whatever the stage.
        bool isDefaultStage = topDlg.GetMainTopStage() == MainTopDlg.eMAINTOP_STAGE.eMAINTOP_STAGE_TERRITORY;

        if (enable)
        {
            topDlg.Show();
            // Only with interfereMainBottomDlg false does MainUI show or hide the bottom bar; with
            // true, the bar gets only the Refresh above.
            if (!interfereMainBottomDlg)
            {
                bottomDlg.BaseShow();
            }
            topDlg.HideShipLauncherEffect();
            fieldNavi.gameObject.SetActive(true);
            if (isDefaultStage)
            {
                workerDlg.Show();
            }
            if (null != bmButtonDlg)
            {
                bmButtonDlg.Show();
            }
            // After Show, forms whose component is disabled are switched on with SetActive; the
            // worker dialog is also switched on when it is inactive in the hierarchy.
            if (!topDlg.enabled)
            {
                topDlg.SetActive(true);
            }
            if (!bottomDlg.enabled)
            {
                bottomDlg.SetActive(true);
            }
            if (!workerDlg.enabled || !workerDlg.gameObject.activeInHierarchy)
            {
                workerDlg.SetActive(true);
            }
        }
        else
        {
            // Hiding mirrors the show branch but leaves the enabled flags alone.
            topDlg.Hide();
            if (!interfereMainBottomDlg)
            {
                bottomDlg.Hide();
            }
            workerDlg.Hide();
            fieldNavi.gameObject.SetActive(false);
            if (null != bmButtonDlg)
            {
                bmButtonDlg.Hide();
            }
        }
    }

    public static void MainUI_SetStateHIDE()
    {
        MainTopDlg topDlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
        if (topDlg == null)
        {
            // Opens the top bar if it is not loaded yet, so HideMenu always has a form to act on.
            topDlg = UIFormManager.Instance.OpenUIForm<MainTopDlg>("MainTopDlg", "UI Root", true);
        }
        topDlg.HideMenu();
    }

    public static int SliderCountFrom1(float ratio, int maxCount)
    {
        if (maxCount > 0)
        {
            // Maps a ratio to a count from 1 to maxCount as floor(1 + ratio × maxCount). With
            // maxCount 10, ratio 0.35 gives 4, ratio 0 gives 1, and ratio 1 gives 11, clamped to
            // 10. A maxCount of 0 or less returns 0.
            return Mathf.Clamp((int)Mathf.Floor((1f / maxCount + ratio) * maxCount), 1, maxCount);
        }
        return 0;
    }

    public static float SliderValueFrom1(long count, long maxCount)
    {
        if (maxCount > 1)
        {
            // Inverse of SliderCountFrom1, placing the value in the middle of the count's band at
            // (count − 0.5) / maxCount. Count 4 of 10 gives 0.35, which SliderCountFrom1 maps back
            // to 4. Counts below 1 snap to 0, and counts at or above maxCount snap to 1.
            float value = count / (float)maxCount - 0.5f / maxCount;
            if (count < 1)
            {
                value = 0f;
            }
            else if (count >= maxCount)
            {
                value = 1f;
            }
            return Mathf.Clamp(value, 0f, 1f);
        }
        // A maxCount of 1 or less fills the slider.
        return 1f;
    }

    public static int SliderCountFrom0(float ratio, int maxCount)
    {
        if (maxCount > 0)
        {
            // Floor of maxCount × ratio, clamped to 0..maxCount: 10 and 0.37 give 3. A maxCount of
            // 0 or less is returned as is, negative values included.
            float count = Mathf.Floor(maxCount * ratio);
            return Mathf.Clamp((int)count, 0, maxCount);
        }
        return maxCount;
    }

    public static int SliderCountFrom0ForItemCombineDlg(float ratio, int maxCount)
    {
        if (maxCount > 0)
        {
            // Rounds instead of flooring, so 10 and 0.37 give 4; a non-positive maxCount gives 0.
            float count = Mathf.Round(maxCount * ratio);
            return Mathf.Clamp((int)count, 0, maxCount);
        }
        return 0;
    }

    public static float SliderValueFrom0(long count, long maxCount)
    {
        if (maxCount > 0)
        {
            // Plain ratio, so count 3 of 10 gives 0.3; a non-positive maxCount gives 0.
            return count / (float)maxCount;
        }
        return 0f;
    }

    public static void SliderLimitedCount(long needRes, long haveRes, ref int limiteCount, int minCount = 0)
    {
        // A needRes of 0 puts no limit from this resource and keeps the division below from
        // dividing by zero.
        if (needRes == 0)
            return;

        int count = 0;
        if (haveRes > 0)
        {
            // Counts how many times the need fits into what is held: 1,000 held and 300 needed
            // give 3, which caps limiteCount if that is lower. Holding nothing gives 0, which is
            // then raised to minCount.
            count = (int)(haveRes / needRes);
        }
        count = count < minCount ? minCount : count;
        limiteCount = Math.Min(limiteCount, count);
    }

    public static void SliderButtonPlus1(UISlider slider, int maxCount, int CurCount)
    {
        // Steps the 1-based slider up by one through SliderCountFrom1's mapping. With maxCount 10
        // and value 0.35 the count is 4; the new value 4/9 ≈ 0.444 maps to floor(1 + 4.44) = 5.
        int count = SliderCountFrom1(slider.value, maxCount);
        slider.value = 1f / (maxCount - 1) * count;
    }

    public static void SliderButtonMinus1(UISlider slider, int maxCount, int CurCount)
    {
        int count = SliderCountFrom1(slider.value, maxCount);
        // Steps down one the same way: count 4 gives (4 − 2)/9 ≈ 0.222, which maps to floor(1 +
        // 2.22) = 3.
        slider.value = 1f / (maxCount - 1) * (count - 2);
    }

    public static void SliderButtonPlus0(UISlider slider, int maxCount, int CurCount)
    {
        // Lands in the middle of the next count's band for SliderCountFrom0: current 3 of 10 gives
        // 0.45, which floors to 4.
        slider.value = (CurCount + 1.5f) * (1f / maxCount);
    }

    public static void SliderButtonMinus0(UISlider slider, int maxCount, int CurCount)
    {
        // Lands in the middle of the previous band: current 3 of 10 gives 0.25, which floors to 2.
        // At 1 or below, the value is set to 0.
        slider.value = (CurCount - 0.5f) * (1f / maxCount);
        if (CurCount <= 1)
        {
            slider.value = 0f;
        }
    }

    public static string GetShipSpriteName(int tier)
    {
        localstr.Length = 0;
        // Pads the tier with zeros: 7 gives "Ship_007". GetTierSpriteName pads to two digits
        // ("07"), and the unit and missile names below pad to three.
        return localstr.Append("Ship_").Append(tier.ToString("d3")).ToString();
    }

    public static string GetTierSpriteName(int tier)
    {
        localstr.Length = 0;
        return localstr.Append(tier.ToString("d2")).ToString();
    }

    public static string GetUnitSpriteName(int tier)
    {
        localstr.Length = 0;
        return localstr.Append("Tier_").Append(tier.ToString("d3")).ToString();
    }

    public static string GetEquipTierName(int tier)
    {
        localstr.Length = 0;
        // No padding here: tier 7 gives "Tier 7".
        return localstr.Append("Tier ").Append(tier).ToString();
    }

    public static string GetMissileSpriteName(int tier)
    {
        localstr.Length = 0;
        return localstr.Append("Missile_").Append(tier.ToString("d3")).ToString();
    }

    public static string GetWeaponSpriteName(int tier)
    {
        // 7 gives "forge_Simple_007"; the cannon name below pads to two digits, "icon_Canon07".
        return string.Format("forge_Simple_{0:D3}", tier);
    }

    public static string GetCannonSpriteName(int tier)
    {
        return string.Format("icon_Canon{0:D2}", tier);
    }

    public static string GetForgeAtalsName(MainForge2Dlg.ForgeType weaponType, int tier)
    {
        string atlasName = "Atlas_Forge";
        // Weapons from tier 10 and cannons from tier 12 use the second forge atlas; every other
        // forge type always uses the first.
        switch (weaponType)
        {
            case MainForge2Dlg.ForgeType.Weapon:
                if (tier >= 10)
                    atlasName = "Atlas_Forge2";
                break;
            case MainForge2Dlg.ForgeType.Cannon:
                if (tier >= 12)
                    atlasName = "Atlas_Forge2";
                break;
        }
        return atlasName;
    }

    public static string GetLevelString(int level)
    {
        localstr.Length = 0;
        // Level label and number with no space between them.
        return localstr.Append(GetLevelString()).Append(level.ToString()).ToString();
    }

    public static string GetText(string key)
    {
        return NTextManager.Instance.GetText(key);
    }

    public static string GetTextFormat(string key, object arg)
    {
        // The localized text serves as the format string, so its placeholders must match the
        // arguments given.
        return string.Format(NTextManager.Instance.GetText(key), arg);
    }

    public static string GetTextFormat(string key, params object[] args)
    {
        return string.Format(NTextManager.Instance.GetText(key), args);
    }

    public static string GetTextKey_UnitClassType(DEFINE.GameDefine.eUNIT_CLASS_TYPE val)
    {
        // Maps SPEAR, GUN and MISSILE to barrack detail keys ending SPEAR, SWORD and GUN, in that
        // order; any other class returns empty.
        switch (val)
        {
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.SPEAR: return "UI_BARRACK_DETAIL_SPEAR";
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.GUN: return "UI_BARRACK_DETAIL_SWORD";
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.MISSILE: return "UI_BARRACK_DETAIL_GUN";
        }
        return string.Empty;
    }

    public static string GetTextKey_ShipClassType(DEFINE.GameDefine.eSHIP_CLASS_TYPE val)
    {
        localstr.Length = 0;
        // Uses the enum's numeric value, so a class whose value is 2 gives "UI_SHIP_CLASS_KIND_2".
        return localstr.AppendFormat("UI_SHIP_CLASS_KIND_{0}", (int)val).ToString();
    }

    public static string ToStaminaFormat(Datas.ItemInfoData itemInfo, int appendCount)
    {
        string result = string.Empty;
        // Compares stamina after adding appendCount with the maximum: 80 held, 30 added and a
        // maximum of 100 give 110 over 100, so the max-limit format shows "110" and "100".
        bool isOver = NrTSingleton<User>.Instance.LORD.GetStamina() + appendCount > NrTSingleton<User>.Instance.LORD.GetMaxStamina();
        int afterCount = NrTSingleton<User>.Instance.LORD.GetStamina() + appendCount;
        int maxCount = NrTSingleton<User>.Instance.LORD.GetMaxStamina();
        if (isOver)
        {
            result = string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_MAX_LIMIT_FORMAT"), ThousandSeparateString(afterCount), ThousandSeparateString(maxCount));
        }
        else
        {
            result = string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_FORMAT"), ThousandSeparateString(afterCount), ThousandSeparateString(maxCount));
        }
        return result;
    }

    public static string ToGambleFreeItemFormat(int appendCount)
    {
        string result = string.Empty;
        Datas.GamblinghouseData gambleInfo = Datas.Gamblinghouse.Find(1);
        // The limit is the plays left, MaxPlayCount of gamble entry 1 minus plays already made:
        // with 10 and 4 that is 6. 2 free plays plus 5 added give 7, which is over the limit.
        bool isOver = appendCount + NrTSingleton<User>.Instance.GambleData.DiceFreeCount > gambleInfo.MaxPlayCount - NrTSingleton<User>.Instance.GambleData.DicePlayCount;
        int afterCount = appendCount + NrTSingleton<User>.Instance.GambleData.DiceFreeCount;
        int maxCount = gambleInfo.MaxPlayCount - NrTSingleton<User>.Instance.GambleData.DicePlayCount;
        if (isOver)
        {
            result = string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_MAX_LIMIT_FORMAT"), ThousandSeparateString(afterCount), ThousandSeparateString(maxCount));
        }
        else
        {
            result = string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_FORMAT"), ThousandSeparateString(afterCount), ThousandSeparateString(maxCount));
        }
        return result;
    }

    public static string ToChallengeGateFormat(int appendCount)
    {
        string result = string.Empty;
        // Here the over-limit decision comes from ChallengeGateInfo.IsOver, not from comparing the
        // two numbers shown.
        bool isOver = NrTSingleton<User>.Instance.ChallengeGateInfo.IsOver(appendCount);
        int afterCount = appendCount + NrTSingleton<User>.Instance.ChallengeGateInfo.AvailableCount;
        int maxCount = NrTSingleton<User>.Instance.ChallengeGateInfo.CharableCount();
        if (isOver)
        {
            result = string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_MAX_LIMIT_FORMAT"), ThousandSeparateString(afterCount), ThousandSeparateString(maxCount));
        }
        else
        {
            result = string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_FORMAT"), ThousandSeparateString(afterCount), ThousandSeparateString(maxCount));
        }
        return result;
    }

    public static void SetNeedResourceString(UILabel label, long needRes, long haveRes)
    {
        // "[-]" ends a color in NGUI, so with enough held the number keeps the surrounding color.
        // A shortfall tags it FF6A4C: 500 needed with 200 held gives "[FF6A4C]500[-]". A need of 0
        // never gets the tag.
        string colorTag = "[-]";
        if (needRes > 0)
        {
            if (haveRes <= 0 || haveRes < needRes)
            {
                colorTag = "[FF6A4C]";
            }
        }
        label.text = string.Format("{0}{1}[-]", colorTag, ThousandSeparateString(needRes));
    }

    public static void UpdateItemGrade(int itemkind, UISprite gradeSprite, UILabel volumeLabel, UISprite backSprite)
    {
        Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(itemkind);
        if (itemInfo == null)
            return;

        if (volumeLabel != null)
        {
            // The volume label and its backing sprite are shown only when the item has volume
            // text.
            volumeLabel.text = itemInfo.GetItemVolumnText();
            volumeLabel.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Volume));
        }
        if (backSprite != null)
        {
            backSprite.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Volume));
        }
    }

    public static void UpdateSumItemGrade(int itemkind, UISprite gradeSprite, UILabel volumeLabel, UISprite backSprite, long VolumeCount)
    {
        Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(itemkind);
        if (itemInfo == null)
            return;

        if (volumeLabel != null)
        {
            // The sum variant shows the given count, unitized, and only toggles the backing
            // sprite; the label's own active state is left alone.
            volumeLabel.text = GetUnitizedString(VolumeCount);
        }
        if (backSprite != null)
        {
            backSprite.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Volume));
        }
    }

    public static void UpdateGradeColor(int grade, UISprite gradeSprite)
    {
        if (gradeSprite != null)
        {
            gradeSprite.color = GetEquipmentGradeColor(grade);
        }
    }

    public static string GetGuildWorkText(DEFINE.GameDefine.eCOMMAND_TYPE workType, int workKind)
    {
        string result = string.Empty;
        // Each command type reads its target's name from the matching table and fills it into a
        // guild support text; build and upgrade share one text. Types with no case return empty.
        switch (workType)
        {
            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_BUILD:
                {
                    Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(workKind);
                    result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_BUILDING"), NTextManager.Instance.GetText(buildingInfo.Name));
                }
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_UPGRADE:
                {
                    Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(workKind);
                    result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_BUILDING"), NTextManager.Instance.GetText(buildingInfo.Name));
                }
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.ARMY_FORMATION:
                {
                    Datas.ArmyInfoData armyInfo = Datas.ArmyInfo.Find(workKind);
                    result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_BARRACK"), NTextManager.Instance.GetText(armyInfo.Name));
                }
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_FORMATION:
                {
                    Datas.ShipInfoData shipInfo = Datas.ShipInfo.Find(workKind);
                    result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_SHIPYARD"), NTextManager.Instance.GetText(shipInfo.Name));
                }
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.FORGE_CRAFT:
                {
                    Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(workKind);
                    result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_FORGE"), NTextManager.Instance.GetText(itemInfo.Name));
                }
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.CANNON_CRAFT:
                {
                    Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(workKind);
                    result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_CANNON"), NTextManager.Instance.GetText(itemInfo.Name));
                }
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.RESEARCH_OPERATION:
                result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_ROYALSOCIETY"), NTextManager.Instance.GetText(Datas.RoyalsocietyUiInfo.Find(workKind).Name));
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.EQUIPMENT_CRAFT:
            case DEFINE.GameDefine.eCOMMAND_TYPE.EQUIPMENT_ENHANCE:
                // For equipment work, workKind is read as an equipment part, 1 to 6 as
                // GetEquipPartName maps them.
                result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_EQUIPMENT"), GetEquipPartName(workKind));
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.POW_TRAINING:
                {
                    Datas.ArmyInfoData armyInfo = Datas.ArmyInfo.Find(workKind);
                    result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_POW"), NTextManager.Instance.GetText(armyInfo.Name));
                }
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.TRANING_HOSPITAL:
                result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_CURE"));
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.RAMPART_REPAIR:
                result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_RAMPART"));
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.TRANING_REPAIR:
                result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_SHIP_REPAIR"));
                break;
            case DEFINE.GameDefine.eCOMMAND_TYPE.JET_TRAINNING_REPAIR:
                result = string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPORT_TYPE_JET_REPAIR"));
                break;
        }
        return result;
    }

    public static void Active_HeadUpIcon(bool isActive)
    {
        // Shows or hides all head-up icons through the form manager and records the same state in
        // HeadupDlg.
        if (isActive)
        {
            UIFormManager.Instance.HeadUpIcon_All_Show();
            HeadupDlg.SetHeadupAllState(true);
        }
        else
        {
            UIFormManager.Instance.HeadUpIcon_All_Hide();
            HeadupDlg.SetHeadupAllState(false);
        }
    }

    public static void Active_AllIcon(bool isActive)
    {
        if (isActive)
        {
            UIFormManager.Instance.HeadUpIcon_All_Show();
            UIFormManager.Instance.CastleIInfo_Label_Show();
        }
        else
        {
            UIFormManager.Instance.HeadUpIcon_All_Hide();
            UIFormManager.Instance.CastleIInfo_Label_Hide();
            // Hiding everything also closes the building selection dialog if one is loaded.
            MainBuildSelectDlg selectDlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>();
            if (selectDlg != null)
            {
                UIFormManager.Instance.CloseUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
            }
        }
    }

    public static void ShowLoadingSpin(bool bShow)
    {
        if (bShow)
        {
            UIFormManager.Instance.OpenUIForm<LoadingMarkDlg>("LoadingMarkDlg", "UI Root", true);
        }
        else
        {
            UIFormManager.Instance.CloseUIForm<LoadingMarkDlg>(string.Empty);
        }
    }

    public static string ToString_BuildGuild(int kind)
    {
        string result = string.Empty;
        // Three guild building kinds have names; any other kind returns empty.
        switch (kind)
        {
            case 1401: result = NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILDFORTRESS"); break;
            case 1421: result = NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILDCANNONTOWER"); break;
            case 1411: result = NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILDDEPOT"); break;
        }
        return result;
    }

    public static void CloseAllHeadUI()
    {
        // Starts a fresh record, so OpenAllHeadUI shows only the dialogs this call hid.
        opend3dui.Clear();

        List<UIForm> list3D = UIFormManager.Instance.Get3DUIList();
        for (int i = 0; i < list3D.Count; i++)
        {
            N3DWorkInfoDlg dlg = list3D[i] as N3DWorkInfoDlg;
            if (dlg != null)
            {
                dlg.SmoothHide();
                opend3dui.Add(dlg);
            }
        }

        // Open forms are scanned as well, and each N3DWorkInfoDlg found there is faded out and
        // recorded.
        UIForm[] openList = UIFormManager.Instance.GetOpenList();
        for (int i = 0; i < openList.Length; i++)
        {
            N3DWorkInfoDlg dlg = openList[i] as N3DWorkInfoDlg;
            if (dlg != null)
            {
                dlg.SmoothHide();
                opend3dui.Add(dlg);
            }
        }
    }

    public static void OpenAllHeadUI()
    {
        for (int i = 0; i < opend3dui.Count; i++)
        {
            // Entries that compare equal to null are skipped. The list is cleared afterwards, so a
            // second call shows nothing.
            if (null != opend3dui[i])
            {
                opend3dui[i].SmoothShow();
            }
        }
        opend3dui.Clear();
    }

    public static void HideMainSelectDlg()
    {
        UIFormManager.Instance.CloseUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    public static string GetPercentString()
    {
        return "%";
    }

    public static string ApplyPercentString(float value, string percent)
    {
        // Default float text followed by the sign: 12.5 with "%" gives "12.5%".
        return value + percent;
    }

    public static string ApplyPercentString(string value)
    {
        string percent = GetPercentString();
        return value + percent;
    }

    public static string GetTradeCityPriceString(int price, int profit)
    {
        // The sign of profit picks the up, down or flat text, and the absolute profit with a
        // percent sign fills the second placeholder. Price 100 with profit -15 gives the down text
        // with 100 and "15%".
        if (profit > 0)
        {
            return string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE_UP"), price, ApplyPercentString(Math.Abs(profit).ToString()));
        }
        if (profit < 0)
        {
            return string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE_DOWN"), price, ApplyPercentString(Math.Abs(profit).ToString()));
        }
        return string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE"), price);
    }

    public static string GetTradeCityTaxString(int tax, bool isTaxFree, bool beginSpacing = false)
    {
        // Tax-free takes precedence over any tax. A positive tax shows the tax text; otherwise the
        // result is empty, leading space included.
        string format = "[ADB8CC]{0}[-]";
        if (beginSpacing)
        {
            format = " " + format;
        }
        if (isTaxFree)
        {
            return string.Format(format, NTextManager.Instance.GetText("UI_TRADE_CITY_TAXFREE"));
        }
        if (tax > 0)
        {
            return string.Format(format, string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_TAX"), tax));
        }
        return string.Empty;
    }

    public static string GetLevelString()
    {
        return NTextManager.Instance.GetText("UI_COMMON_LEVEL");
    }

    public static string GetKilometerString()
    {
        return NTextManager.Instance.GetText("UI_COMMON_KM");
    }

    public static double GetPriceUSD(int PriceType, out bool success)
    {
        // success reports whether price info exists for the kind; when it does not, the price
        // stays 0.
        double price = 0d;
        Assets.Scripts.Network.WAS.PriceInfo priceInfo = NrTSingleton<User>.Instance.GetPriceInfoByKind(PriceType);
        if (priceInfo != null)
        {
            price = Convert.ToDouble(priceInfo.COMMOMUSD);
            success = true;
        }
        else
        {
            success = false;
        }
        return price;
    }

    public static string GetPriceInfo(int BasePrice)
    {
        string result = string.Empty;
        Assets.Scripts.Network.WAS.PriceInfo priceInfo = NrTSingleton<User>.Instance.GetPriceInfoByPriceBase(BasePrice);
        if (priceInfo == null)
            return string.Empty;

        // The language picks the price field and its format. Chinese shows CNY and English shows
        // USD, both with two floored decimals; Japanese shows JPY, and Korean and every other
        // language show KRW, as grouped whole numbers.
        Language.LanguageType langType = NrTSingleton<Language>.Instance.GetDradevoLanguageType();
        if (langType == Language.LanguageType.GAME_LANG_ZH)
        {
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), TwoDecimalPlacesString(priceInfo.AOSCNY));
        }
        else if (langType == Language.LanguageType.GAME_LANG_EN)
        {
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), TwoDecimalPlacesString(priceInfo.COMMOMUSD));
        }
        else if (langType == Language.LanguageType.GAME_LANG_KO)
        {
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), ThousandSeparateString(priceInfo.AOSKRW));
        }
        else if (langType == Language.LanguageType.GAME_LANG_JA)
        {
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), ThousandSeparateString(priceInfo.AOSJPY));
        }
        else
        {
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), ThousandSeparateString(priceInfo.AOSKRW));
        }
        return result;
    }

    public static string GetOriginPriceInfo(int BasePrice, int percent, bool isSalePercent = false)
    {
        string result = string.Empty;
        Assets.Scripts.Network.WAS.PriceInfo priceInfo = NrTSingleton<User>.Instance.GetPriceInfoByPriceBase(BasePrice);
        if (priceInfo == null)
            return string.Empty;

        double rate = 0d;
        // With isSalePercent, percent is a discount and the rate undoes it: 20 gives 1 / 0.8 =
        // 1.25, so a sale price of 8.00 shows 10.00. A discount of 100 or more returns empty,
        // since the rate would divide by zero or turn negative. Otherwise percent scales the price
        // directly, so 150 gives 1.5 times.
        if (isSalePercent)
        {
            if (percent >= 100)
                return string.Empty;
            rate = 1d / (1d - percent / 100d);
        }
        else
        {
            rate = percent / 100d;
        }

        Language.LanguageType langType = NrTSingleton<Language>.Instance.GetDradevoLanguageType();
        if (langType == Language.LanguageType.GAME_LANG_ZH)
        {
            double price = Convert.ToDouble(priceInfo.AOSCNY) * rate;
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), TwoDecimalPlacesString(price));
        }
        else if (langType == Language.LanguageType.GAME_LANG_EN)
        {
            double price = Convert.ToDouble(priceInfo.COMMOMUSD) * rate;
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), TwoDecimalPlacesString(price));
        }
        else if (langType == Language.LanguageType.GAME_LANG_KO)
        {
            // Whole-number currencies are truncated to int before grouping.
            int price = (int)(Convert.ToDouble(priceInfo.AOSKRW) * rate);
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), ThousandSeparateString(price));
        }
        else if (langType == Language.LanguageType.GAME_LANG_JA)
        {
            int price = (int)(Convert.ToDouble(priceInfo.AOSJPY) * rate);
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), ThousandSeparateString(price));
        }
        else
        {
            int price = (int)(Convert.ToDouble(priceInfo.AOSKRW) * rate);
            result = string.Format(NTextManager.Instance.GetText("UI_COMMON_PRICE"), ThousandSeparateString(price));
        }
        return result;
    }

    public static string GetPriceInfo(double Price, string currency)
    {
        string result = string.Empty;
        // KRW and JPY print as truncated whole numbers with separators; any other code prints with
        // two floored decimals.
        if (currency == "KRW" || currency == "JPY")
        {
            result = ThousandSeparateString((int)Price);
        }
        else
        {
            result = TwoDecimalPlacesString(Price);
        }
        return result;
    }

    public static string GetCurrenySimbol(string price, string simbol, string currency)
    {
        // The symbol, a space, then the price.
        return simbol + " " + price;
    }

    public static string GetOriginPriceInfo(int percent, double Price, string currency, bool isSalePercent = false)
    {
        string result = string.Empty;
        double rate = 0d;
        // Same rate rules as the table-based overload: a discount of 50 gives a rate of 2, so 4.50
        // shows "9.00" and 9,900 KRW shows "19,800".
        if (isSalePercent)
        {
            if (percent >= 100)
                return string.Empty;
            rate = 1d / (1d - percent / 100d);
        }
        else
        {
            rate = percent / 100d;
        }

        if (currency == "KRW" || currency == "JPY")
        {
            int price = (int)(Price * rate);
            result = ThousandSeparateString(price);
        }
        else
        {
            double price = Price * rate;
            result = TwoDecimalPlacesString(price);
        }
        return result;
    }

    public static string GetEquipPartName(int equippart)
    {
        string result = string.Empty;
        // Equipment parts 1 to 6; any other value gives empty text.
        switch (equippart)
        {
            case 1: result = NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_HEAD"); break;
            case 2: result = NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_BODY"); break;
            case 3: result = NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_HAND"); break;
            case 4: result = NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_FOOT"); break;
            case 5: result = NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_WEAPON"); break;
            case 6: result = NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_ACCESSORY"); break;
        }
        return result;
    }

    public static void BlockInput(bool block)
    {
        // Two separate blocker dialogs, so the primary and the secondary block can be raised and
        // lowered independently.
        if (block)
        {
            UIFormManager.Instance.OpenUIForm<InputBlockDlg>("InputBlockDlg", "UI Root", true);
        }
        else
        {
            UIFormManager.Instance.CloseUIForm<InputBlockDlg>("InputBlockDlg");
        }
    }

    public static void BlockInputSecondary(bool block)
    {
        if (block)
        {
            UIFormManager.Instance.OpenUIForm<InputBlockDlg2>("InputBlockDlg2", "UI Root", true);
        }
        else
        {
            UIFormManager.Instance.CloseUIForm<InputBlockDlg2>("InputBlockDlg2");
        }
    }

    public static void ShowHideUIForm(UIForm form, bool bShow)
    {
        if (null == form)
            return;

        // Forms that have not completed their open setup are left alone.
        if (!form.IsOpenInitialize)
            return;

        if (bShow)
            form.Show();
        else
            form.Hide();
    }

    public static void CheckShowMainUI(UIForm form)
    {
        if (!UIFormManager.IsPrevUIFormOpen(form))
        {
            ShowBackUI();
        }
    }

    public static string GetBuffString(double value, string unit)
    {
        // Up to four decimals with the unit appended directly: 1.23456 and "%" give "1.2346%".
        return string.Format("{0:0.####}{1}", value, unit);
    }

    public static string GetBuffString(int buffUid, int level, bool useBBCode = true)
    {
        Datas.BuffInfoData buff = Datas.BuffInfo.Find(buffUid);
        // An unknown buff id returns null, not empty text.
        if (buff == null)
            return null;

        return GetBuffString(buff, level, useBBCode);
    }

    public static string GetBuffString(Datas.BuffInfoData buff, int level, bool useBBCode = true)
    {
        if (buff == null)
            return null;

        Datas.BuffInfo.LVDATA levelData = buff.GetLevelData(level);
        string result = string.Empty;
        // The '%' in the formats is quoted, so it prints as a literal and the value is not
        // multiplied by 100. PERMYRIAD scales by 0.01 first, so 1250 gives "+12.5%"; PERCENT
        // prints the quantity as is; any other data type gives empty text.
        switch (buff.StatDataType)
        {
            case Datas.DATA_TYPE.VALUE:
                result = GetPrintedStatString("#,0.##", levelData.quantity, useBBCode);
                break;
            case Datas.DATA_TYPE.PERMYRIAD:
                result = GetPrintedStatString("#,0.##'%'", levelData.quantity * 0.01, useBBCode);
                break;
            case Datas.DATA_TYPE.PERCENT:
                result = GetPrintedStatString("#,0.##'%'", levelData.quantity, useBBCode);
                break;
        }
        return result;
    }

    public static void SetActiveFieldNavi(bool bActive)
    {
        // Opens the field navigation if it is not loaded, so even a hide request creates it when
        // absent.
        FieldNavi fieldNavi = UIFormManager.Instance.FindUIForm<FieldNavi>("FieldNavi");
        if (fieldNavi == null)
        {
            fieldNavi = UIFormManager.Instance.OpenUIForm<FieldNavi>("FieldNavi", "UI Root", true);
        }
        if (null != fieldNavi)
        {
            fieldNavi.gameObject.SetActive(bActive);
        }
    }

    public static void SetCamZoomIn_ForFieldIsle(FieldObject fldObject, Vector3 pos, Vector3 offSet, float zoomValue, ref float zoomMin, ref float zoomCurrent)
    {
        // Without a field camera component nothing changes, the ref values included, so a later
        // SetCamZoomOut_ForFieldIsle would restore whatever the caller held.
        DCamComponent camComponent = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Field);
        if (camComponent == null)
            return;

        // Saves the current minimum zoom and target zoom into the caller's variables;
        // SetCamZoomOut_ForFieldIsle takes them back, along with the same offset, to undo this
        // call.
        zoomMin = camComponent.ControllStock._ZOOM_MIN;
        zoomCurrent = GameCameraController.Instance.TARGET_ZOOM;

        Vector3 targetPos = pos + offSet;
        GameCameraController.Instance.CamGroundPosition = targetPos;
        camComponent.SetZoomMin(zoomValue);
        GameCameraController.Instance.SetMinZoom();
        GameCameraController.Instance.SetTargetPos(targetPos, true, true);
        // The camera is locked only after it has been sent to the target.
        GameCameraController.Instance.LOCK = true;
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C4, false);

        if (null != fldObject)
        {
            fldObject.DisplayFlag = false;
        }
        SetActiveFieldNavi(false);
    }

    public static void WarningEnoughGold()
    {
        // Yes requests the gold shop list, tagged with the warning-popup entry route; No has no
        // handler.
        MessageBoxDlg.VoidDelegate onOK = () =>
        {
            NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.WARRING_GOLD_POPUP);
        };
        string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
        string contents = string.Format(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH_CONFIRM"));
        string buttonYes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
        string buttonNo = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        dlg.Set(title, contents, buttonYes, onOK, buttonNo, null, MessageBoxDlg.DlgTypeFlag.None, null);
    }

    public static void SetCamZoomOut_ForFieldIsle(FieldObject fldObject, Vector3 offSet, float prevZoomMin, float prevZoom)
    {
        // Subtracts the offset added at zoom-in, so the same offSet must be passed; the lock is
        // lifted before the camera is moved.
        Vector3 targetPos = GameCameraController.Instance.GetTargetPos() - offSet;
        GameCameraController.Instance.LOCK = false;
        GameCameraController.Instance.SetTargetPos(targetPos, true, true);

        DCamComponent camComponent = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Field);
        if (camComponent != null)
        {
            camComponent.SetZoomMin(prevZoomMin);
        }
        GameCameraController.Instance.TARGET_ZOOM = prevZoom;
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C4, true);

        if (null != fldObject)
        {
            fldObject.DisplayFlag = true;
        }
        SetActiveFieldNavi(true);
    }

    public static void ToggleSliderButton(UISlider slider, bool bOption, bool bAnimation = true, float fAniTime = 0.2f)
    {
        if (null == slider)
            return;

        // bOption true moves the slider to 1 and false to 0. With animation a TweenSlider runs
        // over fAniTime seconds; without it, the value is set at once.
        float duration = bAnimation ? fAniTime : 0f;
        float value = 0f;
        if (bOption)
        {
            value = 1f;
        }

        if (bAnimation)
        {
            TweenSlider.Begin(slider.gameObject, duration, value);
        }
        else
        {
            slider.value = value;
        }
    }

    public static void UpdateShopUI(DEFINE.GameDefine.eSHOP_TYPE startShopType, bool isSameList)
    {
        // Whether the store was open is read before OpenStorePackage, so the start log is sent
        // only when this call newly opened it.
        bool wasOpened = false;
        StoreApackageDlg_2 storeDlg = UIFormManager.Instance.FindUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");
        if (storeDlg != null)
        {
            wasOpened = true;
        }

        UIFormManager.Instance.CloseUIForm<StoreLoginPackageDlg>("StoreLoginPackageDlg");
        StoreApackageDlg_2.OpenStorePackage(startShopType, isSameList);

        if (!wasOpened)
        {
            StoreApackageDlg_2 openedDlg = UIFormManager.Instance.FindUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");
            if (openedDlg != null)
            {
                openedDlg.SendStartLog();
            }
        }
    }

    public static string GetGuildMessage(string guildMsg, string guildNickname)
    {
        string message = guildMsg;
        // A null or empty guild message is replaced by the default text with the guild nickname
        // filled in.
        if (string.IsNullOrEmpty(message))
        {
            message = string.Format(NTextManager.Instance.GetText("UI_MAIL_GUILD_DESC_DEFAULT"), guildNickname);
        }
        return message;
    }

    public static bool CheckTimeAndLevel(int buffKind, long duration, int itemBufflevel, int itemKind)
    {
        int curBuffLevel = 0;
        long maxLeftTime = 0;
        List<PROTOCOL.COMMON.WORK_INFO> works = null;

        // buffKind 100 takes the peace path: the peace and peace-event works are merged, and only
        // their longest remaining time matters. Every other kind takes the city path below.
        if (buffKind == 100)
        {
            works = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(DEFINE.GameDefine.eCOMMAND_TYPE.ITEM_BUFF_PEACE);
            List<PROTOCOL.COMMON.WORK_INFO> extraWorks = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(DEFINE.GameDefine.eCOMMAND_TYPE.ITEM_BUFF_PEACE_EVENT);
            if (extraWorks.Count > 0)
            {
                works.AddRange(extraWorks);
            }

            for (int i = 0; i < works.Count; i++)
            {
                PROTOCOL.COMMON.WORK_INFO work = works[i];
                if (work == null)
                    continue;

                long leftTime = PublicMethod.leftUTCDueDay(work.COMPLETETIME);
                if (leftTime > maxLeftTime)
                {
                    maxLeftTime = leftTime;
                }
            }
        }
        else
        {
            // On the city path, an item with no city buff entry is refused without an alarm.
            Datas.CityBuffInfoData cityBuff = Datas.CityBuffInfo.GetCityBuffKindByItemKind(itemKind);
            if (cityBuff == null)
                return false;

            works = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(DEFINE.GameDefine.eCOMMAND_TYPE.ITEM_BUFF_CITY);
            for (int i = 0; i < works.Count; i++)
            {
                PROTOCOL.COMMON.WORK_INFO work = works[i];
                if (work == null)
                    continue;

                // Among city-buff works in the same position as this buff, the one with the
                // longest remaining time sets both maxLeftTime and the current level, read from
                // that item's Value7.
                if (Datas.CityBuffInfo.GetHasCityBuffPosition(cityBuff.Kind, work.KIND))
                {
                    long leftTime = PublicMethod.leftUTCDueDay(work.COMPLETETIME);
                    if (leftTime > maxLeftTime)
                    {
                        maxLeftTime = leftTime;
                        Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(work.KIND);
                        if (itemInfo != null)
                        {
                            curBuffLevel = itemInfo.Value7;
                        }
                    }
                }
            }
        }

        if (buffKind != 100)
        {
            // A higher level always passes, and an equal level needs a longer duration. E.g. with
            // level 2 running and 3,600 left, a level 3 item passes and a level 2 item of 7,200
            // passes, while a level 2 item of 1,800 or a level 1 item shows the low-stat alarm.
            // With no matching work both values stay 0, so any positive level passes.
            if (curBuffLevel < itemBufflevel)
                return true;

            if (curBuffLevel == itemBufflevel && duration > maxLeftTime)
                return true;

            PopUpAlarmDlg levelAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            levelAlarm.Set(NTextManager.Instance.GetText("ERROR_BUFF_CANT_USE_LOW_STAT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return false;
        }

        // On the peace path, the new duration must exceed the longest remaining peace time, or the
        // time alarm shows.
        if (duration > maxLeftTime)
            return true;

        PopUpAlarmDlg timeAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        timeAlarm.Set(NTextManager.Instance.GetText("ERROR_BUFF_CANT_USE_TIME"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        return false;
    }

    public static Rect GUIRectWithObject(Vector3 center, Vector3 size, Camera cam)
    {
        Vector3 c = center;
        Vector3 e = size;
        // size acts as half extents: each corner is the center plus or minus size on every axis,
        // so center 0 and size 1 span a cube from -1 to 1. All eight corners are projected, and
        // the rectangle is their bounding box in GUI coordinates.
        Vector2[] points = new Vector2[]
        {
            WorldToGUIPoint(new Vector3(c.x - e.x, c.y - e.y, c.z - e.z), cam),
            WorldToGUIPoint(new Vector3(c.x + e.x, c.y - e.y, c.z - e.z), cam),
            WorldToGUIPoint(new Vector3(c.x - e.x, c.y - e.y, c.z + e.z), cam),
            WorldToGUIPoint(new Vector3(c.x + e.x, c.y - e.y, c.z + e.z), cam),
            WorldToGUIPoint(new Vector3(c.x - e.x, c.y + e.y, c.z - e.z), cam),
            WorldToGUIPoint(new Vector3(c.x + e.x, c.y + e.y, c.z - e.z), cam),
            WorldToGUIPoint(new Vector3(c.x - e.x, c.y + e.y, c.z + e.z), cam),
            WorldToGUIPoint(new Vector3(c.x + e.x, c.y + e.y, c.z + e.z), cam),
        };

        Vector2 min = points[0];
        Vector2 max = points[0];
        foreach (Vector2 point in points)
        {
            min = Vector2.Min(min, point);
            max = Vector2.Max(max, point);
        }
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }

    public static Vector2 WorldToGUIPoint(Vector3 world, Camera cam)
    {
        // Unity screen coordinates start at the bottom left and GUI coordinates at the top left,
        // so y is flipped against Screen.height; the depth component is dropped in the conversion
        // to Vector2.
        Vector2 screenPoint = cam.WorldToScreenPoint(world);
        screenPoint.y = Screen.height - screenPoint.y;
        return screenPoint;
    }

    public static void ShowPurchaseErrMsg(int code, string msg)
    {
        // Positive codes return without a message; 0 and negative codes fall through.
        if (code > 0)
            return;

        // Code -3202 shows a short alarm instead of the message box.
        if (code == -3202)
        {
            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarm.Set(NTextManager.Instance.GetText("UI_PURCHASE_CANCLE_CONFIRM_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return;
        }

        string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
        string format = string.Empty;
        if (code == -7)
        {
            format = NTextManager.Instance.GetText("UI_PURCHASE_ERROR_VERSION_CONFIRM_MESSAGE");
        }
        else if (code == -105)
        {
            format = NTextManager.Instance.GetText("UI_PURCHASE_ERROR_BLOCK_CONFIRM_MESSAGE");
        }
        else if (code == -110)
        {
            format = NTextManager.Instance.GetText("UI_PURCHASE_ERROR_NO_INFO_CONFIRM_MESSAGE");
        }
        else if (code == -111)
        {
            format = NTextManager.Instance.GetText("UI_PURCHASE_ERROR_ALREADY_APPROVAL_CONFIRM_MESSAGE");
        }
        else
        {
            format = NTextManager.Instance.GetText("UI_PURCHASE_ERROR_CONFIRM_MESSAGE");
        }

        // Every message format gets the customer center text as {0} and the code as {1}.
        string contents = string.Format(format, NTextManager.Instance.GetText("UI_PURCHASE_ERROR_CUSTOMERCENTER"), code);
        ImportantMessageBoxDlg.Builder b = new ImportantMessageBoxDlg.Builder();
        b.SetText(title, contents).SetOneBtton();
        ImportantMessageBoxDlg.Show(b.Build());
    }

    public static bool CheckLongText_ForUI()
    {
        short languageCode = NrTSingleton<Language>.Instance.GetLanguageCode();
        // Japanese, Korean and Traditional Chinese codes return false; every other language
        // returns true.
        if (languageCode == (short)LangCode.ja_JP ||
            languageCode == (short)LangCode.ko_KR ||
            languageCode == (short)LangCode.zh_TW)
        {
            return false;
        }

        return true;
    }
    public static string Replace_NewLineTexts(string text)
    {
        try
        {
            // Replaces the brace-wrapped escapes written out in the text, and the order matters.
            // "{\r\n}" contains "\n", so replacing "\n" first would leave "{\r", a newline and
            // "}". "{\t}" becomes a backslash and a t, not a tab.
            string tempText = text.Replace("{\\r\\n}", "\r\n").Replace("{\\t}", "\\t").Replace("\\n", "\n");
            return tempText;
        }
        catch (Exception)
        {
        }
        // Reached only when a replace throws, for example on null text.
        return "(Exception)";
    }

    public static string Remove_BBCode(string text)
    {
        try
        {
            // Deletes every bracketed run, whether or not it is a tag: "[b]Hi[/b]" gives "Hi", and
            // a bracketed guild name is removed too. Null text throws inside and returns empty.
            string replacedContents = System.Text.RegularExpressions.Regex.Replace(text, @"\[[^]]+\]", string.Empty);
            return replacedContents;
        }
        catch (Exception)
        {
        }
        return string.Empty;
    }

    public static void GetEquipmentInfoString(ref StringBuilder stringbuilder , PROTOCOL.COMMON.EQUIPMENT_INFO equip)
    {
        // Appends without clearing the builder: type, grade and image, each followed by "&", then
        // material kinds, option values and option percentages, each group joined by ":". The
        // first two groups end with "&" and the last with nothing, so 1, 3, 50, kinds 7 and 8,
        // values 10 and 20 and percentage 5 give "1&3&50&7:8&10:20&5". An empty group writes
        // nothing, not even its "&".
        stringbuilder.AppendFormat("{0}&", equip._type);
        stringbuilder.AppendFormat("{0}&", equip._grade);
        stringbuilder.AppendFormat("{0}&", equip._image);
        for (int i = 0; i < equip._optMaterialKind.Length; i++)
        {
            stringbuilder.AppendFormat("{0}", equip._optMaterialKind[i]);
            if (i == equip._optMaterialKind.Length - 1)
            {
                stringbuilder.Append("&");
            }
            else
            {
                stringbuilder.Append(":");
            }
        }
        for (int i = 0; i < equip._optValue.Length; i++)
        {
            stringbuilder.AppendFormat("{0}", equip._optValue[i]);
            if (i == equip._optValue.Length - 1)
            {
                stringbuilder.Append("&");
            }
            else
            {
                stringbuilder.Append(":");
            }
        }
        for (int i = 0; i < equip._optPercentage.Length; i++)
        {
            stringbuilder.AppendFormat("{0}", equip._optPercentage[i]);
            if (i != equip._optPercentage.Length - 1)
            {
                stringbuilder.Append(":");
            }
        }
    }

    public static void Check_Scroll(bool isPlus, ref UISlider slider, ref UIInput label, ref int curItemCount, int minItemCount, int maxItemCount)
    {
        int prevItemCount = curItemCount;
        if (isPlus)
        {
            // UISlider and UIInput are Unity objects, so the implicit bool test is false for a
            // missing or destroyed one.
            if (slider)
            {
                PublicUIMethod.SliderButtonPlus0(
                    slider, maxItemCount, curItemCount);
            }

            // curItemCount is a ref, so it changes here only if moving the slider updated the
            // caller's variable. A jump of more than one is undone, and no change at all is made
            // up by stepping one below.
            if (curItemCount - prevItemCount > 1)
                curItemCount = prevItemCount;

            // Never steps past maxItemCount, and the input text is updated to match.
            if (prevItemCount == curItemCount && prevItemCount != maxItemCount)
            {
                curItemCount = curItemCount + 1;
                if (curItemCount > maxItemCount) {
                    curItemCount = maxItemCount;
                }

                if (label) {
                    label.value = string.Format("{0}", curItemCount);
                }
            }
        }
        else
        {
            if (slider)
            {
                PublicUIMethod.SliderButtonMinus0(
                    slider, maxItemCount, curItemCount);
            }

            if (prevItemCount - curItemCount > 1)
                curItemCount = prevItemCount;

            // Mirror of the plus case: never steps below 0.
            if (prevItemCount == curItemCount && prevItemCount != 0)
            {
                curItemCount = curItemCount - 1;
                if (curItemCount < 0) {
                    curItemCount = 0;
                }

                if (label)
                {
                    label.value = string.Format("{0}", curItemCount);
                }
            }
        }
    }

    public static string GetAircraftRankSpriteName(int iRank)
    {
        // Unknown grades fall back to the normal rank sprite; GetSquadronGradeStringKey and
        // GetAircraftGrade below fall back to NORMAL in the same way.
        switch ((DEFINE.GameDefine.eAIRCRAFT_GRADE)iRank)
        {
            case DEFINE.GameDefine.eAIRCRAFT_GRADE.NORMAL:
                return "icon_rank_normal";

            case DEFINE.GameDefine.eAIRCRAFT_GRADE.RARE:
                return "icon_rank_rare";
            case DEFINE.GameDefine.eAIRCRAFT_GRADE.EPIC:
                return "icon_rank_epic";
            case DEFINE.GameDefine.eAIRCRAFT_GRADE.LEGENDARY:
                return "icon_rank_legendary";
        }
        return "icon_rank_normal";
    }

    public static string GetSquadronGradeStringKey(int iGrade)
    {
        switch ((DEFINE.GameDefine.eMAKE_GRADE_TYPE)iGrade)
        {
            case DEFINE.GameDefine.eMAKE_GRADE_TYPE.NORMAL: return "NORMAL";
            case DEFINE.GameDefine.eMAKE_GRADE_TYPE.RARE: return "RARE";
            case DEFINE.GameDefine.eMAKE_GRADE_TYPE.EPIC: return "EPIC";
            case DEFINE.GameDefine.eMAKE_GRADE_TYPE.LEGENDARY: return "LEGENDARY";
        }
        return "NORMAL";
    }

    public static string GetAircraftGrade(int grade)
    {
        string result = string.Empty;
        switch ((DEFINE.GameDefine.eAIRCRAFT_GRADE)grade)
        {
            case DEFINE.GameDefine.eAIRCRAFT_GRADE.NORMAL: result = NTextManager.Instance.GetText("UI_AIRCRAFT_RARITY_01_NORMAL"); break;
            case DEFINE.GameDefine.eAIRCRAFT_GRADE.RARE: result = NTextManager.Instance.GetText("UI_AIRCRAFT_RARITY_02_RARE"); break;
            case DEFINE.GameDefine.eAIRCRAFT_GRADE.EPIC: result = NTextManager.Instance.GetText("UI_AIRCRAFT_RARITY_03_EPIC"); break;
            case DEFINE.GameDefine.eAIRCRAFT_GRADE.LEGENDARY: result = NTextManager.Instance.GetText("UI_AIRCRAFT_RARITY_04_LEGENDARY"); break;
            default: result = NTextManager.Instance.GetText("UI_AIRCRAFT_RARITY_01_NORMAL"); break;
        }
        return result;
    }

    /// <summary>
    /// Itemtable의 description을 return
    /// </summary>
    /// <param name="itemInfo">인벤토리 아이템 테이블</param>
    /// <returns> 인스트럭션 인포 문자열 </returns>
    public static string GetDescKeyString(Datas.ItemInfoData itemInfo)
    {
         string _instructionInfo = string.Empty;

       // Cash package items, Kind 1,000,000 and up with an instruction starting
       // "CASHPACKAGE_KIND", use the "_01" variant key. The exception is outside China on a device
       // whose MCC is "450", which keeps the base key. Every other item returns its instruction as
       // is.
       if(itemInfo.Kind >= 1000000 && itemInfo.Instruction.StartsWith("CASHPACKAGE_KIND"))
           {
               if(User.IsChina())
               {
                   _instructionInfo = itemInfo.Instruction + "_01";
               }
               else
               {
                   if(Dradevo.Common.GetDeviceMCC() == "450")
                   {
                       _instructionInfo = itemInfo.Instruction;
                   }
                   else
                   {
                       _instructionInfo = itemInfo.Instruction + "_01";
                   }
               }
           }
        else
           {
               _instructionInfo = itemInfo.Instruction;
           }
        
        return _instructionInfo;
    }

    public static string GetAircraftClassSpriteName(int iClass)
    {
        switch ((DEFINE.GameDefine.eAIRCRAFT_CLASS_TYPE)iClass)
        {
            // Unknown class values fall back to the ship-plane sprite.
            case DEFINE.GameDefine.eAIRCRAFT_CLASS_TYPE.SHIP_PLANE:
                return "icon_type_shipplane";

            case DEFINE.GameDefine.eAIRCRAFT_CLASS_TYPE.NOT_SHIP_PLANE:
                return "icon_type_notshipplane";
        }
        return "icon_type_shipplane";
    }
    public static Color GetColor(string strColor)
    {
        Color temp;
        // Accepts what ColorUtility.TryParseHtmlString accepts, such as "#RRGGBB" or "#RRGGBBAA";
        // anything else gives white.
        if (ColorUtility.TryParseHtmlString(strColor, out temp))
        {
            return temp;
        }

        return Color.white;
    }
    public static string ConvertRomanNum(int num)
    {
        localstr.Clear();

        // The number is narrowed to a byte first, so this works on 0 to 255; 0 gives an empty
        // string.
        byte val = (byte)num;

        int curVal;
        // First builds an additive numeral, with hundreds as C, one L, tens as X, one V and ones
        // as I, then rewrites the runs of four into subtractive pairs.
        int count = Math.DivRem(val, 100, out curVal);
        if (count > 0)
            localstr.Append(new string('C', count));

        val = (byte)curVal;
        count = Math.DivRem(val, 50, out curVal);
        if (count == 1)
            localstr.Append('L');

        val = (byte)curVal;
        count = Math.DivRem(val, 10, out curVal);
        if (count > 0)
            localstr.Append(new string('X', count));

        val = (byte)curVal;
        count = Math.DivRem(val, 5, out curVal);
        if (count > 0)
            localstr.Append('V');

        val = (byte)curVal;
        if (curVal > 0)
            localstr.Append(new string('I', curVal));

        string s = localstr.ToString();
        int idx = -1;
        
        // Four X right after L means 90: 94 builds "LXXXXIIII" and becomes "XCIIII". Without the
        // L, "XXXX" means 40 and becomes "XL".
        idx = s.IndexOf("XXXX");
        if (idx >= 0)
        {
            int idx2 = s.IndexOf("L");
            if (idx2 >= 0 && idx2 == (idx - 1))
                s = s.Replace("LXXXX", "XC");
            else
                s = s.Replace("XXXX", "XL");
        }

        idx = s.IndexOf("IIII");
        if (idx >= 0)
        {
            if (s.IndexOf("V") >= 0)
                s = s.Replace("VIIII", "IX");
            else
                s = s.Replace("IIII", "IV");
        }

        return s;
    }

    public static string GetSpriteNameUIButton(bool isEnabled)
    {
        return isEnabled ? "Button_Bule_04" : "Button_Bule_01";
    }

    public static string GetShipStatusValueString(DEFINE.GameDefine.eSHIP_STATUS_TYPE eStatusType, Ship ship, Datas.ShipInfoData shipDataInfo,bool isShipYard = false)
    {

        int _basicValue = 0;
        int _upgradeValue = 0;

        string _outputValue = string.Empty;
        // Every stat but SHIP_STATUS_TYPE pairs a base value with an upgrade amount for
        // GetUpgradeString. Outside the shipyard the base is the ship's current value and the
        // upgrade its gain over the spec, so armor 130 against spec 100 gives 130 and 30. In the
        // shipyard the base is the spec and the upgrade stays 0.
        switch (eStatusType)
        {
            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE:
                // SHIP_STATUS_TYPE shows the class name and is the only case that reads ship in
                // shipyard mode; the others use shipDataInfo alone there.
                switch (ship.GetClass())
                {
                    case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_DESTROYER:
                        _outputValue = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_1");
                        break;

                    case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_AMPHIBIOUS:
                        _outputValue = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_2");
                        break;

                    case DEFINE.GameDefine.eSHIP_CLASS_TYPE.SHIP_CLASS_SUBMARINE:
                        _outputValue = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_3");
                        break;
                }
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_ATTACK_GUNPOWER_AIR:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurGunPowerToAircraft();
                    _upgradeValue = ship.GetCurGunPowerToAircraft() - shipDataInfo.SpecGunpowerToAircraft;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecGunpowerToAircraft;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_ATTACK_GUNPOWER_SEA:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurGunPowerToShip();
                    _upgradeValue = ship.GetCurGunPowerToShip() - shipDataInfo.SpecGunpowerToShip;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecGunpowerToShip;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_ATTACK_GUNPOWER_LAND:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurGunPowerToTroop();
                    _upgradeValue = ship.GetCurGunPowerToTroop() - shipDataInfo.SpecGunpowerToTroop;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecGunpowerToTroop;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_CRITICAL:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurCriticalRate();
                    _upgradeValue = ship.GetCurCriticalRate() - shipDataInfo.SpecCriticalAttackRate;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecCriticalAttackRate;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_DEFENCE:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurArmor();
                    _upgradeValue = ship.GetCurArmor() - shipDataInfo.SpecArmor;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecArmor;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE_ENDURE:
                if (!isShipYard)
                {
                    _basicValue = ship.GetMaxDurability();
                    _upgradeValue = ship.GetMaxDurability() - shipDataInfo.SpecDurability;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecDurability;
                }
                _outputValue = _basicValue.GetUpgradeString(_upgradeValue);
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE_REINFORCE:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurTurn();
                    _upgradeValue = ship.GetCurTurn() - shipDataInfo.SpecTurn;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecTurn;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE_ACCURACY:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurAccuracy();
                    _upgradeValue = ship.GetCurAccuracy() - shipDataInfo.SpecAccuracy;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecAccuracy;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE_BULLET:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurCapGunpowder();
                    _upgradeValue = ship.GetCurCapGunpowder() - shipDataInfo.SpecGunpowder;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecGunpowder;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE_SPEED:
                if (!isShipYard)
                {
                    // Speed is read with the ShipSpeed buff kind.
                    _basicValue = ship.GetCurSpeed(DEFINE.GameDefine.eBUFF_STAT_KIND.ShipSpeed);
                    _upgradeValue = ship.GetCurSpeed(DEFINE.GameDefine.eBUFF_STAT_KIND.ShipSpeed) - shipDataInfo.SpecSpeed;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecSpeed;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_AUTO_SKILL_GAUSE:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurAttackSkillGaugeRatio();
                    _upgradeValue = ship.GetCurAttackSkillGaugeRatio() - shipDataInfo.ShipAttackSkillGaugeRatio;
                }
                else
                {
                    _basicValue = shipDataInfo.ShipAttackSkillGaugeRatio;
                }
                    

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_AUTO_RECOVER:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurAutoRecoveryRate();
                    _upgradeValue = ship.GetCurAutoRecoveryRate() - shipDataInfo.SpecAutoRecoveryRate;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecAutoRecoveryRate;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE_CARGO:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurMaxLodage();
                    _upgradeValue = ship.GetCurMaxLodage() - shipDataInfo.SpecMaxloadge;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecMaxloadge;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;

            case DEFINE.GameDefine.eSHIP_STATUS_TYPE.SHIP_STATUS_TYPE_GATHERSPEED:
                if (!isShipYard)
                {
                    _basicValue = ship.GetCurGatherSpeed();
                    _upgradeValue = ship.GetCurGatherSpeed() - shipDataInfo.SpecGatherSpeed;
                }
                else
                {
                    _basicValue = shipDataInfo.SpecGatherSpeed;
                }

                _outputValue = string.Format("{0}", _basicValue.GetUpgradeString(_upgradeValue));
                break;
        }
        return _outputValue;
    }

    /// <summary>
    /// 아이템테이블 정보에 따른 공통 아이템정보 셋팅
    /// </summary>
    public static void SetCommonItemInfo(Datas.ItemInfoData itemInfo, UILabel _volumeLabel)
    {      
  
        // The label is switched on first; the branches below switch it off where the item shows no
        // volume.
        _volumeLabel.gameObject.SetActive( true );

        // Equipment designs color the label by item tier, and the label ends with the grade key
        // GetSquadronGradeStringKey gives for that tier.
        if (itemInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.EQUIP_DESIGN)
        {
            _volumeLabel.color = PublicUIMethod.GetEquipmentGradeColor(itemInfo.GetItemTier());
            _volumeLabel.text = PublicUIMethod.GetUnitSpriteName(itemInfo.GetItemTier()); 
            _volumeLabel.text = PublicUIMethod.GetSquadronGradeStringKey(itemInfo.GetItemTier());
        }
        else if ((itemInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.PF &&
                  itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_PF_USETYPE.Squadron) //비행단
                || (itemInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.COMBATPOWER
                && (itemInfo.UseType == (int)DEFINE.GameDefine.eWC_ItemSubClass.AircraftGrowthMaterial
                || itemInfo.UseType == (int)DEFINE.GameDefine.eWC_ItemSubClass.AircraftGrowthMaterial_All)))
        {
            // Squadron items and aircraft growth materials get the grade color and key by Grade,
            // but the label stays hidden.
            _volumeLabel.gameObject.SetActive(false);
            _volumeLabel.color = PublicUIMethod.GetEquipmentGradeColor(itemInfo.Grade);
            _volumeLabel.text = PublicUIMethod.GetSquadronGradeStringKey(itemInfo.Grade);
           
        }
        else if (itemInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.PF &&
                  itemInfo.UseType == (int)DEFINE.GameDefine.eITEM_PF_USETYPE.SquadronFunction) //비행단 선택상자
        {
            _volumeLabel.gameObject.SetActive(false);
            _volumeLabel.color = new Color32(238, 214, 144, 255);
            _volumeLabel.text = string.Empty;
        }
        else if (itemInfo.Volume == string.Empty)
            _volumeLabel.gameObject.SetActive( false );
        else
        {
            // Any other item with volume text shows it in the same fixed tint as the squadron
            // choice box; an item whose Volume is exactly empty has its label hidden instead.
            _volumeLabel.color = new Color32( 238, 214, 144, 255 );
            _volumeLabel.text = itemInfo.Volume;
        }
    }

    public static Texture GetCarrierTexturePath(Datas.CarrierInfoData carrierInfo)
    {
        // Loads the carrier's texture from a bundle path built from CarrierImage; the material
        // below uses the Materials subfolder and a .mat extension.
        string path_Texture = string.Format("Assets/Bundles/UI/Texture/Carrier_Tex/{0}.png", carrierInfo.CarrierImage);
        return Assets.Bundles.Load<Texture>(path_Texture);
    }

    public static Material GetCarrierMaterialPath(Datas.CarrierInfoData carrierInfo)
    {
        string path_Texture = string.Format("Assets/Bundles/UI/Texture/Carrier_Tex/Materials/{0}.mat", carrierInfo.CarrierImage);
        return Assets.Bundles.Load<Material>(path_Texture);
    }
}
