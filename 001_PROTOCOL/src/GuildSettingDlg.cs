/*
 * Shows the guild settings list in an infinite scroll grid. Init names the grid template, gives it
 * a GridItem_GuildSetting component and starts the grid empty; it also sets up the top resource
 * bar. Each Open adds one row for each setting that the user's guild rank may edit, and
 * CloseProcess removes every row, so the next Open starts from an empty grid. The gold box effect
 * is acquired in Open and released in Close_End. The two Refresh methods pass a refresh to each
 * row object the grid has built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GuildSettingDlg : UIForm
{

    /// <summary>
    /// Each member is cast to int to look up its control, so the order of the members matters.
    /// </summary>
    public enum Components
    {
        Button_Return,
        Button_Gold,
        Sprite_Goldbox,
        Grid_GuildSettingList,
        ScrollView_GuildSettingList,
    }

    ScrollGrid.InfinityGrid _grid = null;
    TopResourceBar _topResourceBar;
    GameObject _goldBoxEffect;
    UIPanel _panel;
    UIScrollView _scrollView;

    /// <summary>
    /// Paired with the Remove in OnDisable, so the top bar gets resource changes only while this
    /// dialog is enabled.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>((int)Components.Grid_GuildSettingList);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
    }

    public override void Init()
    {
        base.Init();

        List<object> listGridInfo = new List<object>();

        // The template is named and given its row component before _grid.Init, so the row objects
        // built from it carry GridItem_GuildSetting.
        _grid._serializeInfo.item.name = "GridItem";
        _grid._serializeInfo.item.AddComponent<GridItem_GuildSetting>();

        // Starts the grid with no data. Open inserts the rows later.
        _grid.Init(listGridInfo, _grid._serializeInfo.item);

        _panel = GetControl<UIPanel>((int)Components.ScrollView_GuildSettingList);
        _scrollView = GetControl<UIScrollView>((int)Components.ScrollView_GuildSettingList);
        
        _panel.Update();
        _scrollView.ResetPosition();

        // Reuses a TopResourceBar that is already attached instead of adding a second one.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();

        _topResourceBar.Init(gameObject);
    }

    public override void Open()
    {
        base.Open();

        // The list is rebuilt on every Open, so a change of rank between opens is reflected.
        List<object> listGridInfo = new List<object>();

        // Each row is added only if CheckAuthorization allows that editor right for the user's
        // GuildMemberRank. Ids 0 to 4 keep a fixed order, and rights that are not granted leave
        // gaps. For example, a rank allowed only the slogan and language gets two rows, with ids 1
        // and 3. A rank with no rights gets an empty grid.
        if (NrTSingleton<GuildManager>.Instance.CheckAuthorization(DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.EDITOR_NAME, NrTSingleton<User>.Instance.GuildMemberRank) == true)
        {
            listGridInfo.Add(new GridItem_GuildSettingInfo(0, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_NAME_AND_ABBREVIATION"), GridItem_GuildSettingInfo.GridSettingItemType.Name));
        }

        if (NrTSingleton<GuildManager>.Instance.CheckAuthorization(DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.EDITOR_STATE_MESSAGE, NrTSingleton<User>.Instance.GuildMemberRank) == true)
        {
            listGridInfo.Add(new GridItem_GuildSettingInfo(1, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_SLOGAN"), GridItem_GuildSettingInfo.GridSettingItemType.Declare));
        }

        if (NrTSingleton<GuildManager>.Instance.CheckAuthorization(DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.EDITOR_FIND_CONDITION, NrTSingleton<User>.Instance.GuildMemberRank) == true)
        {
            listGridInfo.Add(new GridItem_GuildSettingInfo(2, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_JOIN_CONDITION"), GridItem_GuildSettingInfo.GridSettingItemType.Recruit));
        }

        if (NrTSingleton<GuildManager>.Instance.CheckAuthorization(DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.EDITOR_FIND_LANGUAGE, NrTSingleton<User>.Instance.GuildMemberRank) == true)
        {
            listGridInfo.Add(new GridItem_GuildSettingInfo(3, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_USING_LANGUAGE"), GridItem_GuildSettingInfo.GridSettingItemType.Language));
        }

        if (NrTSingleton<GuildManager>.Instance.CheckAuthorization(DEFINE.GameDefine.eGUILD_RANK_AUTHORITH.EDITOR_POWER, NrTSingleton<User>.Instance.GuildMemberRank) == true)
        {
            listGridInfo.Add(new GridItem_GuildSettingInfo(4, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ADMINISTRATOR_FIRST_GOVERNOR_NATIONALFLAG"), GridItem_GuildSettingInfo.GridSettingItemType.NationalFlag));
        }

        // Inserted at index 0. This relies on CloseProcess having emptied the grid; otherwise the
        // rows would appear twice.
        _grid.InsertRange(0, listGridInfo);

        // The gold box effect is acquired only if none is held. Close_End returns it and sets the
        // field to null.
        if (null == _goldBoxEffect)
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_COMMON_TALISMAN, GetControl<UISprite>((int)Components.Sprite_Goldbox).gameObject);

        _topResourceBar.UpdateResource();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        // The gold box effect is released before the base close handling runs.
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_COMMON_TALISMAN, _goldBoxEffect);
            _goldBoxEffect = null;
        }

        base.Close_End();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        // Removes every data row by using the total count, so the next Open starts from zero rows.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Looks up an index in the grid's row object list, not in the data list. It returns null if
    /// the manager is missing, the index is past the end, or the entry or its object is null.
    /// </summary>
    public GridItem_GuildSetting GetGridItem(int i_index)
    {
        if (_grid._rollingObjManager == null)
        {
            return null;
        }

        if (i_index >= _grid._rollingObjManager.RollingObjList.Count)
        {
            return null;
        }

        if (_grid._rollingObjManager.RollingObjList[i_index] == null)
        {
            return null;
        }

        if (null == _grid._rollingObjManager.RollingObjList[i_index]._obj)
        {
            return null;
        }

        return _grid._rollingObjManager.RollingObjList[i_index]._obj.GetComponent<GridItem_GuildSetting>();
    }

    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // The manage dialog is opened first, and then this dialog is closed.
        UIFormManager.Instance.OpenUIForm<GuildManageDlg>("GuildManageDlg", "UI Root", true);
        UIFormManager.Instance.CloseUIForm<GuildSettingDlg>("GuildSettingDlg");
    }

    void OnClick_GoldBox()
    {
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    public void Recruit_Refresh()
    {
        // Calls Recruit_Refresh on every row object that has a GridItem_GuildSetting component and
        // skips the others.
        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; ++i)
        {
            GridItem_GuildSetting item = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_GuildSetting>();
            if (item == null)
            {
                continue;
            }

            item.Recruit_Refresh();
        }
    }

    public void NationalFlag_Refresh()
    {
        // Works the same way as Recruit_Refresh, but calls each row's national flag grid refresh.
        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; ++i)
        {
            GridItem_GuildSetting item = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_GuildSetting>();
            if (item == null)
            {
                continue;
            }

            item.RefreshNaitonalFlagGrid();
        }
    }
}
