/*
 * Popup listing the rewards of a quest record. Init takes the grid control, sets up a hidden row
 * template with GridItem_GetItemFirstKill and initialises the grid, so it must run before
 * Set_RewardItems. Set_RewardItems empties the grid, turns each reward pair into a row info and
 * scrolls to the first row. Both buttons only play a click and close.
 */
using PROTOCOL;
using ValtaNix;
using UnityEngine;
using System.Collections.Generic;

public class GetItemFirstKillDlg : UIForm
{
    #region Member Variables
    private ScrollGrid.InfinityGrid _gridRewardList;
    private List<object> _listRewardListItem = new List<object>();
    #endregion

    public enum Components
    {
        Button_x,
        Label_Title,
        Button_Confirm,
        Label_Confirm,
        Grid_ResourcePackage
    }

    #region Override Method

    public GetItemFirstKillDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Confirm, OnClick_Confirm);
        BindEvent<UIButton>(Components.Button_x, OnClick_Close);
    }

    public override void Init()
    {
        base.Init();

        // The grid is fetched here rather than in BindUIControls. Its template item is renamed,
        // given the row component and hidden before the grid uses it.
        _gridRewardList = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_ResourcePackage);
        _listRewardListItem.Clear();
        _gridRewardList._serializeInfo.item.name = "GridItem_FirstKillListItem";
        _gridRewardList._serializeInfo.item.AddComponent<GridItem_GetItemFirstKill>();
        _gridRewardList._serializeInfo.item.SetActive(false);
        _gridRewardList.Init(_listRewardListItem, _gridRewardList._serializeInfo.item);

		SetText(Components.Label_Confirm, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
    }

    public override void Open()
    {
		name = GetType().Name;
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }
    #endregion

    #region Event

    private void OnClick_Confirm()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
    }
    
    private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
    }
    #endregion

    #region Reward Method

    /// <summary>
    /// Rebuilds the grid from RewardItem1 of data. Earlier rows are removed first, so repeated
    /// calls replace the list rather than add to it.
    /// </summary>
    public void Set_RewardItems(Datas.QuestInfoData data)
    {
        _listRewardListItem.Clear();
        _gridRewardList.RemoveRange(0, _gridRewardList._dataManager._TotalDataCount);

        List<object> rewardGoods = new List<object>();

        // With no reward pairs the grid stays empty, and the jump runs only if rows remain.
        if (data.RewardItem1Length <= 0)
        {
            _gridRewardList.InsertRange(0, rewardGoods);

            if (0 < _gridRewardList._dataManager._TotalDataCount)
            {
                _gridRewardList.JumpOnTarget(0,true,true);
            }
            return;
        }
        for (int i = 0; i < data.RewardItem1Length; i++)
        {
            // Null pairs are skipped; each pair's key and value go to the row info in that order.
            Datas.IntPair ip = data.GetRewardItem1(i);
            if (null == ip)
                continue;

            rewardGoods.Add(new GridItem_GetItemFirstKillInfo(ip.Key, ip.Value));
        }

        _gridRewardList.InsertRange(0, rewardGoods);

        // Scrolls to the first row when there is at least one.
        if (0 < _gridRewardList._dataManager._TotalDataCount)
        {
            _gridRewardList.JumpOnTarget(0, true, true);
        }
    }
    #endregion
}
