/*
 * Drives one row of the trade city list in a scrolling grid. SetGridData stores the row's
 * WareHouseCityGridItemInfo, and UpdateData fills the labels, distance and sailing sprite from it
 * together with the User and Territory singletons. Clicking the row toggles an extension window
 * that lists the city's trade items. The search button moves the field view to the city, and the
 * sailing button runs a chain of checks before opening the freight dialog. bShowExtensionWindow is
 * the open/closed flag shared by the row click and UpdateData.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL.COMMON;
using System;
using System.Collections.Generic;
using UnityEngine;
using static TutorialStep;

public class GridItem_WareHouseCity : InfinityGridItem
{
    public enum Components
    {
        Label_Cityname = 0,
        Label_Distance,
        Label_Time,
        Button_Search,
        Label_Search,
        Button_Sailing,
        Sprite_Sailing,
        Sprite_Off,
        Sprite_On,
    }

    /// <summary>
    /// Holds Int32.MaxValue until UpdateData stores the computed distance.
    /// </summary>
    public int _Distance = Int32.MaxValue;

    public WareHouseCityGridItemInfo _cityGridItemInfo;

    bool bShowExtensionWindow = false;

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        BindEvent<UIButton>(Components.Button_Search, MoveTradeCity);
        BindEvent<UIButton>(Components.Button_Sailing, OnClick_SailingTradeCity);

        // The handler sits on the row's own GameObject, so a click anywhere on the row toggles the
        // trade item list.
        UIEventListener.Get(gameObject).onClick = UpdateTradeItemInfoList;

        CallBack_CloseExtensionWindow = (object[] pParams) => { CloseExtension(); };
    }

    void CloseExtension()
    {

    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // Index 1 of the grid data carries the city info. The as cast yields null for any other
        // type, and UpdateData then returns early.
        _cityGridItemInfo = obj[1] as WareHouseCityGridItemInfo;

        UpdateData();
    }

    /// <summary>
    /// Euclidean distance truncated to int: (0,0) to (3,4) gives 5, and (0,0) to (1,1), about 1.41,
    /// gives 1.
    /// </summary>
    public int CalcDistance(Vector2 startPosition, Vector2 endPosition)
    {
        return (int)Vector2.Distance(endPosition, startPosition);
    }

    void MoveTradeCity()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        GuideArrowDlg cGuideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
        if (cGuideArrowDlg != null)
            cGuideArrowDlg.Click(GuideArrowDlg.CloseCondition.CLICK_CONVERT);

        // The guide arrow and tutorial are notified before the position check, so they advance
        // even when the city has no position.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.TRADECITY, gameObject.name, "Button_Search");

        // A city position of (0, 0) is taken as no position, and nothing moves.
        if (_cityGridItemInfo.cityPosition.x == 0 && _cityGridItemInfo.cityPosition.y == 0)
            return;

        UIFormManager.Instance.Pop_UI_All();

        // The 2D city position maps to x and z on the field, with y held at 0.
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(_cityGridItemInfo.cityPosition.x, 0, _cityGridItemInfo.cityPosition.y));
    }

    //행성지 정보
    protected override void UpdateExtWindowItem()
    {
        base.UpdateExtWindowItem();

        // Counts non-null entries so the window is sized to the number of items fpQueryInfoList
        // builds below. A null array gives 0, and [a, null, b] gives 2 in both places.
        Func<object[], int> fpItemsCount = (array) =>
        {
            int count = 0;
            if (array == null) return count;

            for (int n = 0; n < array.Length; ++n)
                if (array[n] != null) count++;

            return count;
        };

        InitExtensionWindow<ExtWindowItem_WareHouseCityItem>(fpItemsCount(_cityGridItemInfo.TradeItemInfo));

        var items = _cityGridItemInfo.TradeItemInfo;

        Func<QUOTES_TRADEITEM_INFO[], List<object>> fpQueryInfoList = (array) =>
        {
            List<object> itemInfoList = new List<object>();
            if (array == null) return itemInfoList;

            ExtWindowItem_WareHouseCityItemInfo itemInfo = null;

            for (int n = 0; n < array.Length; ++n)
            {
                if (array[n] == null) continue;

                itemInfo = new ExtWindowItem_WareHouseCityItemInfo(array[n]);

                // Every item copies the row's serverQuetes flag and is given the row's
                // TradeCityKind as its CityKind.
                itemInfo.serverQuetes = _cityGridItemInfo.serverQuetes;
                itemInfo.TradeItemInfo.CityKind = _cityGridItemInfo.TradeCityKind;

                itemInfoList.Add(itemInfo);
            }

            return itemInfoList;
        };

        SetExtesionWindowItemInfo(fpQueryInfoList(items));
    }

    //거래품목 정보 바꾸기
    void UpdateTradeItemInfoList(GameObject pSender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        // Flips the open state. The item list is rebuilt only when the window opens, not when it
        // closes.
        if (bShowExtensionWindow == false)
        {
            bShowExtensionWindow = true;
        }
        else
        {
            bShowExtensionWindow = false;
        }

        SetExtensionWindow(bShowExtensionWindow);

        if (bShowExtensionWindow == false) return;

        UpdateExtWindowItem();
    }

    public WareHouseCityGridItemInfo GetInfo()
    {
        if (_cityGridItemInfo == null)
            return null;

        return _cityGridItemInfo;
    }

    public GameObject GetSearchContol()
    {
        return GetControl<UIButton>(Components.Button_Search).gameObject;
    }

    void OnClick_SailingTradeCity()
    {
        // 사운드 추가
        PublicSoundMethod.PlayClickCommon();

        int iTargetCityKind = 0;

        // The three checks below return silently with no message: no info, sailing blocked, or a
        // negative city kind.
        if (_cityGridItemInfo is null)
        {
            return;
        }

        // 항해 제한
        if (_cityGridItemInfo.blockSailing)
        {
            return;
        }

        if (_cityGridItemInfo.TradeCityKind < 0)
        {
            return;
        }
        iTargetCityKind = _cityGridItemInfo.TradeCityKind;

        // 거래 커밋 중 항해 시도
        if (false == PublicMethod.Check_MyFieldWork_GotoOccupancy_TradeCity(iTargetCityKind))
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_CITY"));
            return;
        }

        // 무역도시 연합전 중일 때
        TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(iTargetCityKind);
        // A city with no TradeCity record passes. A city whose occupation state is anything other
        // than NONE or OCCUPATION_STEP0 is refused with the city war message.
        if ((tradeCity != null) &&
                      (tradeCity.eOccupationState != GameDefine.eTRADECITY_OCCUPATION.NONE) &&
                      (tradeCity.eOccupationState != GameDefine.eTRADECITY_OCCUPATION.OCCUPATION_STEP0))
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_TRADE_ANNOUNCE_CITY_WAR"));
            return;
        }

        // The dialog learns its target through selectCityKind, which is set before Open is called.
        TradeCityFreightDlg dialog = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg", "UI Root");
        if (null != dialog)
        {
            dialog.selectCityKind = iTargetCityKind;
            dialog.Open();
        }
    }

    public void UpdateData()
    {
        if (_cityGridItemInfo == null)
            return;

        // Resets the flag so the next row click opens the list.
        bShowExtensionWindow = false;

        var dicTradecityinfo = Datas.TradecityInfo.Find(_cityGridItemInfo.TradeCityKind);

        // With serverQuetes set, the kind number is appended, so kind 12 shows as "Name(12)".
        // Otherwise only the localized name is shown.
        if (_cityGridItemInfo.serverQuetes)
        {
            SetText(Components.Label_Cityname, string.Format("{0}({1})", NTextManager.Instance.GetText(dicTradecityinfo.Name), _cityGridItemInfo.TradeCityKind));
        }
        else
        {
            SetText(Components.Label_Cityname, string.Format("{0}", NTextManager.Instance.GetText(dicTradecityinfo.Name)));
        }

        SetText(Components.Label_Search, string.Format("{0},{1}", _cityGridItemInfo.cityPosition.x, _cityGridItemInfo.cityPosition.y));

        bool state = true;

        // Label_Time shows the anchor text when Territory reports a troop at this city, and "--"
        // otherwise.
        if (NrTSingleton<Territory>.Instance.IsTradeCityTroop(_cityGridItemInfo.TradeCityKind) == true)
        {
            SetText(Components.Label_Time, NTextManager.Instance.GetText("UI_TRADE_CITY_BUTTON_ANCHOR"));
        }
        else
        {
            SetText(Components.Label_Time, string.Format("--"));
            state = true;
        }

        // Distance runs from the player's field position for the current field type to the city
        // position, and is shown with the kilometer suffix.
        _Distance = CalcDistance(new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type)), _cityGridItemInfo.cityPosition);

        SetText(Components.Label_Distance, string.Format("{0}{1}", _Distance, PublicUIMethod.GetKilometerString()));

        SetActive(Components.Sprite_On, state);

        SetActive(Components.Sprite_Off, !state);

        UISprite sprite = GetControl<UISprite>(Components.Sprite_Sailing);
        if(null != sprite)
        {
            // Grays the sailing sprite when sailing is blocked, matching the silent return in
            // OnClick_SailingTradeCity.
            if(_cityGridItemInfo.blockSailing == true)
            {
                sprite.gray = true;
            }
            else
            {
                sprite.gray = false;
            }
        }
    }
}
