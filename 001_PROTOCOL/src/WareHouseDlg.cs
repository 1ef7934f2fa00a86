/*
 * Shows a popup listing the goods left in a trade city's warehouse, together with the occupying
 * guild's flag and name, the port coordinates, the distance and the sail time, plus buttons to
 * send a fleet or jump the field view there. OpenWareHouseDlg is the entry point: it checks the
 * city, opens the form, stores selectCityId and calls SetComponent. SetComponent fills the grid
 * through AddItem, sets the labels, sends a sail-time request and then shows the cached time via
 * RefreshShipGroupSailTime. Init prepares the infinite grid once over the shared listGridItem, and
 * both close handlers empty that grid before closing. GetMaxAmount and GetCurAmount are static
 * storage helpers that need no open dialog.
 */
using GameLogic.BuffEx;
using GameLogic.Field;
using ValtaNix;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WareHouseDlg : UIForm
{
    /// <summary>
    /// Keys passed to BindControl, GetControl, BindEvent, SetText and SetActive to reach the form's
    /// child controls.
    /// </summary>
    public enum Components
    {
        Back_Collider,
        Button_x,
        Label_Title,
        ScrollView_TradeStorage,
        Grid_TradeStorage,
        Label_Alarm,
        Btn_Sailling,
        Label_Sailling,
        Sprite_Guild_Symbol,
        Sprite_GuildFlag,
        Label_GuildName,
        Button_CityCoordinate,
        Label_CityCoordinate,
        Label_Distance,
        Label_Time
    }

    /// <summary>
    /// Assigned in BindUIControls, so that binding must run before Init uses the grid.
    /// </summary>
    private InfinityGrid infinityGrid;

    /// <summary>
    /// Read by every handler here; OpenWareHouseDlg sets it, and a value of 0 or below leaves
    /// SetComponent doing nothing.
    /// </summary>
    public int selectCityId;

    /// <summary>
    /// Backing list handed to the grid in Init and rebuilt by AddItem.
    /// </summary>
    private List<object> listGridItem = new List<object>();

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        infinityGrid = GetControl<InfinityGrid>(Components.Grid_TradeStorage);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_x, OnClick_Close);
        BindEvent<UIButton>(Components.Btn_Sailling, OnClick_Sailing);
        BindEvent<UIButton>(Components.Button_CityCoordinate, MoveTradeCity);
    }

    public override void Init()
    {
        base.Init();
        // The template gets its WareHouseGridItem component before grid Init, so rows built from
        // it carry that component.
        infinityGrid._serializeInfo.item.name = "WareHouseGridItem";
        infinityGrid._serializeInfo.item.AddComponent<WareHouseGridItem>();
        infinityGrid._serializeInfo.item.SetActive(false);
        infinityGrid.Init(listGridItem, infinityGrid._serializeInfo.item);
    }

    public override void Open()
    {
        base.Open();
    }

    public override void SetControl()
    {
        base.SetControl();
    }

    private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon();
        // Removes every row, from index 0 up to the grid's total count, so a reopened dialog
        // starts empty.
        infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
        Close();
    }

    private void OnClick_EmptySpace()
    {
        infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
        Close();
    }

    private void SetComponent()
    {
        // Only a positive city id fills the dialog; AddItem runs even when the user holds no
        // TradeCity entry for it.
        if (selectCityId > 0)
        {
            AddItem();
            SetText(Components.Label_Alarm, NTextManager.Instance.GetText("UI_WAREHOUSE_MESSAGE_NO_GOODS"));
            SetText(Components.Label_Sailling, NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE"));
            TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityId);
            if (tradeCity != null)
            {
                GetGameObject(Components.Sprite_GuildFlag).SetActive(true);
                // Starts from the city's own flag background, but it is replaced with the user's
                // guild flag background when the user belongs to the occupying guild; that case
                // also adds the tax-free suffix to the title.
                short guildFlagBG = (short)tradeCity.OccupationGuildFlag;
                short occupationGuildFlagSymbol = tradeCity.OccupationGuildFlagSymbol;
                Datas.TradecityInfoData tradecityInfoData = Datas.TradecityInfo.Find(selectCityId);
                if (NrTSingleton<User>.Instance.IsInGuild(tradeCity.OccupationGuildID))
                {
                    guildFlagBG = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG();
                    if (tradecityInfoData != null)
                    {
                        // The city name is wrapped in a colour tag that [-] closes, and the
                        // localized tax-free text follows it.
                        SetText(Components.Label_Title, string.Format("[adb8cc]{0}[-] {1}", NTextManager.Instance.GetText(tradecityInfoData.Name), NTextManager.Instance.GetText("UI_TRADE_CITY_TAXFREE")));
                    }
                }
                else if (tradecityInfoData != null)
                {
                    SetText(Components.Label_Title, string.Format("[adb8cc]{0}[-]", NTextManager.Instance.GetText(tradecityInfoData.Name)));
                }
                // A missing flag entry hides the flag sprite, whereas a missing symbol entry
                // leaves the symbol sprite as it was.
                Datas.GuildFlagData guildFlagData = Datas.GuildFlag.Find(guildFlagBG);
                if (guildFlagData != null)
                {
                    SetSprite(Components.Sprite_GuildFlag, guildFlagData.SprName);
                }
                else
                {
                    GetGameObject(Components.Sprite_GuildFlag).SetActive(false);
                }
                Datas.GuildFlagSymbolData guildFlagSymbolData = Datas.GuildFlagSymbol.Find(occupationGuildFlagSymbol);
                if (guildFlagSymbolData != null)
                {
                    SetSprite(Components.Sprite_Guild_Symbol, guildFlagSymbolData.SprName);
                }
                // The guild label shows only for a positive guild id, as "[nickname]name".
                SetActive(Components.Label_GuildName, tradeCity.OccupationGuildID > 0);
                if (tradeCity.OccupationGuildID > 0)
                {
                    SetText(Components.Label_GuildName, string.Format("[{0}]{1}", tradeCity.OccupationGuildNickName, tradeCity.OccupationGuildName));
                }
                Vector2 tradePortPosition = FieldMapManager.Get(FieldType.FT_0_FIELD).fMap.GetTradePortPosition(selectCityId);
                SetText(Components.Label_CityCoordinate, string.Format("{0},{1}", Mathf.RoundToInt(tradePortPosition.x), Mathf.RoundToInt(tradePortPosition.y)));
                // Straight-line field distance times 6, rounded for the km label; for example,
                // from (100,100) to a port at (130,140) the distance is 50, shown as "300". The
                // format adds thousands separators, e.g. 1,234.
                float distanceKm = Vector2.Distance(new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type)), tradePortPosition) * 6;
                SetText(Components.Label_Distance, string.Format("{0:#,##0} {1}", Mathf.RoundToInt(distanceKm), NTextManager.Instance.GetText("UI_COMMON_KM")));
                Vector2 start_Position = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));
                // Asks for the sail time from the user's field position to this port, keyed by
                // city id, with ship group id 0. RefreshShipGroupSailTime then reads whatever goal
                // info is held for that start and city at this moment.
                RequestSailTimeInfo requestSailTimeInfo = new RequestSailTimeInfo(0L, start_Position, RequestSailTimeInfo.ePATH_KEY_TYPE.ePATH_KEY_TYPE_CITY_KIND);
                List<Vector2> paths = new List<Vector2>();
                paths.Add(tradePortPosition);
                requestSailTimeInfo.AddPaths(selectCityId, paths);
                requestSailTimeInfo.Request();
                RefreshShipGroupSailTime();
            }
        }
    }

    private void AddItem()
    {
        // Both the list and the grid are emptied first. If there is no quote info, or its
        // dictionary is empty, the grid stays empty.
        listGridItem.Clear();
        infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
        QuotesTradeCity quotesTradingCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(selectCityId);
        if (quotesTradingCityInfo != null && quotesTradingCityInfo.m_dicTradeItemInfo.Count > 0)
        {
            WareHouseGridItemInfo wareHouseGridItemInfo = null;
            foreach (KeyValuePair<int, QUOTES_TRADEITEM_INFO> tradeItemPair in quotesTradingCityInfo.m_dicTradeItemInfo)
            {
                // Items with no remaining amount get no row.
                if (tradeItemPair.Value.CurRemainAmount > 0)
                {
                    wareHouseGridItemInfo = new WareHouseGridItemInfo(tradeItemPair.Value);
                    listGridItem.Add(wareHouseGridItemInfo);
                }
            }
            // After inserting, the view jumps to the first row; the panel is updated before the
            // scroll view's position is reset.
            infinityGrid.InsertRange(0, listGridItem);
            infinityGrid.JumpOnTarget(0, false);
            UIPanel control = GetControl<UIPanel>(Components.ScrollView_TradeStorage);
            control.Update();
            UIScrollViewEx control2 = GetControl<UIScrollViewEx>(Components.ScrollView_TradeStorage);
            control2.ResetPosition();
        }
    }

    public static int GetMaxAmount()
    {
        // Reads the building info for kind 13 and returns 0 when there is none. Otherwise it takes
        // Value0 from that building's level row, passes it through the buff total for stat 3010
        // and then through REVISE_STORAGE, and casts the result to int.
        BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(13);
        if (buildInfo == null)
        {
            return 0;
        }
        return (int)PublicMethod.REVISE_STORAGE(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(3010, Datas.BuildingInfo.Find(13, buildInfo.i32Level).Value0, default(BuffCondition)));
    }

    public static int GetCurAmount()
    {
        // Sums count times unit volume over the warehouse items, clamping the running total back
        // to 0 whenever it falls to 0 or below. Example: 3 items of volume 2.5 plus 1 of volume
        // 0.4 gives 7.9, which truncates to 7.
        float totalVolume = 0f;
        for (int i = 0; i < NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count; i++)
        {
            Datas.TradeitemInfoData tradeitemInfoData = Datas.TradeitemInfo.Find(NrTSingleton<User>.Instance.ListWareHouseTradeItem[i].TradeItemKind);
            totalVolume += NrTSingleton<User>.Instance.ListWareHouseTradeItem[i].TradeItemCount * tradeitemInfoData.Volume;
            if (totalVolume <= 0f)
            {
                totalVolume = 0f;
            }
        }
        return (int)Math.Truncate(totalVolume);
    }

    public static WareHouseDlg OpenWareHouseDlg(int selectCityId)
    {
        Datas.TradecityInfoData tradecityInfoData = Datas.TradecityInfo.Find(selectCityId);
        // The form opens only for a positive id that has a data row with CaptureFlag 1; any other
        // input returns null without opening anything.
        if (selectCityId > 0 && tradecityInfoData != null && tradecityInfoData.CaptureFlag == 1)
        {
            PublicSoundMethod.Play_SelectIcon();
            WareHouseDlg wareHouseDlg = UIFormManager.Instance.OpenUIForm<WareHouseDlg>("WareHouseCityInfoPopupDlg", "UI Root");
            wareHouseDlg.selectCityId = selectCityId;
            // selectCityId must be stored before SetComponent runs, because SetComponent reads it.
            wareHouseDlg.SetComponent();
            return wareHouseDlg;
        }
        return null;
    }

    public void OnClick_Sailing(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon();
        if (selectCityId >= 0)
        {
            // Two gates come before the freight dialog. The field-work check must pass, and the
            // city's occupation state must be 0 or the success state; if the user holds no
            // TradeCity entry, the second gate is skipped.
            if (!PublicMethod.Check_MyFieldWork_GotoOccupancy_TradeCity(selectCityId))
            {
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_CITY"));
                return;
            }
            TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityId);
            if (tradeCity != null && tradeCity.eOccupationState != 0 && tradeCity.eOccupationState != DEFINE.GameDefine.eTRADECITY_OCCUPATION.TRADECITY_STATE_OCCUPATION_SUCCESS)
            {
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_TRADE_ANNOUNCE_CITY_WAR"));
                return;
            }
            TradeCityFreightDlg freightDlg = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg", "UI Root");
            if (null != freightDlg)
            {
                // The freight dialog receives the city id as selectCityKind and ship group id 0
                // before it opens.
                freightDlg.selectCityKind = selectCityId;
                freightDlg._tradeShipGroupID = 0L;
                freightDlg.Open();
            }
        }
    }

    private void MoveTradeCity()
    {
        // The port's y coordinate becomes the z of the field move and both values are rounded.
        // After the move, "Update" is sent to GameMain and every UI form is popped, this one
        // included.
        Vector2 tradePortPosition = FieldMapManager.Get(FieldType.FT_0_FIELD).fMap.GetTradePortPosition(selectCityId);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(Mathf.RoundToInt(tradePortPosition.x), 0f, Mathf.RoundToInt(tradePortPosition.y)));
        GameMain.Instance.SendMessage("Update");
        UIFormManager.Instance.Pop_UI_All();
    }

    public void RefreshShipGroupSailTime()
    {
        Vector2 start_Position = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));
        User.SailTimeGoalInfo shipGroupSailGoalInfo = NrTSingleton<User>.Instance.GetShipGroupSailGoalInfo(0L, start_Position, selectCityId);
        if (shipGroupSailGoalInfo != null)
        {
            // A negative sail time is clamped to 0 before formatting; when there is no goal info,
            // the label keeps its previous text.
            int sailSeconds = shipGroupSailGoalInfo.sailTime;
            if (sailSeconds < 0)
            {
                sailSeconds = 0;
            }
            SetText(Components.Label_Time, PublicMethod.TimeToString(sailSeconds));
        }
    }
}
