/*
 * Shows a reward dialog with up to three medal icons and a grid of reward items in which items
 * with the same display name are merged into one entry. Callers queue items with SetReward and set
 * the medal count with SetTrophyData before Open. Open turns the queued items into grid entries
 * through SetData, then rebuilds the grid from them. Close restores the hidden render layers and
 * forces the main top menu to show again. UpdateRewardItem and AddRewardItem form a timed path
 * that reveals the merged entries one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//====================================================================================
// 설  명 : 격전 보상
//====================================================================================
public class FierceBattleDlg : UIForm
{
    public enum Components
    {
        Button_GetReward = 0,
        Button_Skip,

        Icon_FiecebattleMedal_01,
        Icon_FiecebattleMedal_02,
        Icon_FiecebattleMedal_03,

        Grid_RewardItem,

        RewardItem,
        RewardItemEffect,
        RewardBox,
    }

    private bool checkRewardTable;
    private int lastTableIndex = -1;

    /// <summary>
    /// Data list handed to the grid in Init; it holds the entries the grid currently displays.
    /// </summary>
    private List<object> _listGridItem = new List<object>();

    /// <summary>
    /// Every merged reward entry, one per distinct item name; SetData looks here for duplicates.
    /// </summary>
    private List<object> _listTemp = new List<object>();

    private ScrollGrid.InfinityGrid _grid;
    private GridItem_BattleScorelist gridItem;

    List<Item> _rewardList = new List<Item>();
    private bool _startAni;

    private int _itemCount = 0;

    List<Stock> _listRelese = new List<Stock>();

    /// <summary>
    /// Pair of pooled effect instances that ReleaseEffect returns to FXManager together.
    /// </summary>
    struct Stock
    {
        public GameObject _fx;
        public GameObject _fx2;
    }


    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_RewardItem);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent(Components.Button_GetReward, new EventDelegate.Callback(this.OnClick_Reward));
        BindEvent(Components.Button_Skip, new EventDelegate.Callback(this.OnClick_Skip));
    }

    public override void Init()
    {
        base.Init();

        _listGridItem.Clear();

        _grid._serializeInfo.item.name = "GridItem_Challengelist";
        _grid._serializeInfo.item.AddComponent<GridItem_FierceBattlelist>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(_listGridItem,
          _grid._serializeInfo.item
          );

        GetGameObject(Components.Button_Skip).GetComponent<BoxCollider>().enabled = false;

        _listGridItem.Clear();

        SetActive(Components.RewardBox, false);
    }

    /// <summary>
    /// Only values 0 to 3 map onto medal icons, because each icon is reached by counting forward
    /// from Icon_FiecebattleMedal_01 through the enum; for example, 2 shows medals 01 and 02 and
    /// leaves 03 hidden.
    /// </summary>
    public void SetTrophyData(int trophyReward)
    {
        SetActive(Components.Icon_FiecebattleMedal_01, false);
        SetActive(Components.Icon_FiecebattleMedal_02, false);
        SetActive(Components.Icon_FiecebattleMedal_03, false);

        for (int i = 0; i < trophyReward; i++)
        {
            SetActive((Components)((int)(Components.Icon_FiecebattleMedal_01 + i)), true);
        }
    }

    public void SetReward(Item item)
    {
        _rewardList.Add(item);
    }

    public override void Open()
    {
        base.Open();
        UIFormManager.Instance.HideDrawingByRenderLayer();

        // Each queued item is merged into the entry lists before the grid is refreshed, so
        // repeated kinds appear as one summed entry.
        foreach (var item in _rewardList)
        {
            SetData(item.kind, item.num);
        }

        // Empties the grid completely before inserting the full entry list, so entries are never
        // duplicated in the grid.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        _grid.InsertRange(0, _listGridItem);
    }

    public override void Close()
    {
        base.Close();
        UIFormManager.Instance.ShowDrawingByRenderLayer();

        MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
        if (mainTopDlg != null) mainTopDlg.ForceShowMenu();
    }

    private void OnClick_Reward()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void OnClick_Skip()
    {
    }

    /// <summary>
    /// Items whose kind has no ItemInfo row are dropped. Matching is by display Name rather than
    /// kind: adding count 3 and then count 2 for the same name leaves one entry with count 5. A new
    /// entry goes into both the merge list and the grid list.
    /// </summary>
    public void SetData(int i_kind, int count)
    {
        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(i_kind);

        if (itemInfoData == null)           return;

        for (int i = 0; i < _listTemp.Count; ++i)
        {
            FierceBattleItemInfo info = _listTemp[i] as FierceBattleItemInfo;

            if (info._name == itemInfoData.Name)
            {
                info._count += count;
                return;
            }
        }


        FierceBattleItemInfo newItemInfo = new FierceBattleItemInfo();
        newItemInfo._name = itemInfoData.Name;
        newItemInfo._image = itemInfoData.Icon;
        newItemInfo._atlas = itemInfoData.IconAtlas;
        newItemInfo._count = count;
        newItemInfo._kind = itemInfoData.Kind;

        _listTemp.Add(newItemInfo);
        _listGridItem.Add(newItemInfo);
    }

    /// <summary>
    /// Waits 1.5 s before marking the animation as started, then waits another 4 s. After that,
    /// while entries remain unshown, it schedules AddRewardItem 0.6 s ahead every 0.3 s.
    /// </summary>
    private IEnumerator UpdateRewardItem()
    {
        yield return YieldInstructionCache.WaitForSeconds(1.5f);

        _startAni = true;

        yield return YieldInstructionCache.WaitForSeconds(4f);

        while (_listTemp.Count > _listGridItem.Count)
        {
            Invoke("AddRewardItem", 0.6f);

            yield return YieldInstructionCache.WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Each call shows one more entry by rebuilding the grid from the first _itemCount merged
    /// entries; with _itemCount at 2, entries 0 and 1 are shown. When nothing is left to add, it
    /// ends the animation and scrolls the grid back to its first item.
    /// </summary>
    private void AddRewardItem()
    {
        if (_listTemp.Count > _listGridItem.Count)
        {
            _listGridItem.Clear();
            _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

            _itemCount++;

            for (int i = 0; i < _itemCount; i++)
                _listGridItem.Add(_listTemp[i]);

            _grid.InsertRange(0, _listGridItem);
        }
        else
        {
            _startAni = false;
            _grid.transform.localPosition = new Vector3(0f, 0f, 0f);
            _grid.JumpOnTarget(0, true);
        }
    }

    /// <summary>
    /// Returns both effects of every stored pair to the pool, then forgets the pairs so they are
    /// not released twice.
    /// </summary>
    private void ReleaseEffect()
    {
        for (int i = 0; i < _listRelese.Count; i++)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_GetTrophy_Glow_01, _listRelese[i]._fx);
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_GetTrophy_Trail_Medal_01, _listRelese[i]._fx2);
        }

        _listRelese.Clear();
    }
}
