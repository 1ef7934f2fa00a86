/*
 * Shows one monster house: its level range, reward items, portrait, the monsters inside it and a
 * countdown to its withdraw time, plus the lord's stamina with a button to buy more.
 * OnReceiveMonsterHouseInfo fills the shared fields from the server reply, rebuilds monsterList
 * sorted by Kind and pushes it into the infinity grid through RenewGrid. Later notifications are
 * matched against the stored PosX/PosY, then either patch monsterList or open a notice box whose
 * buttons close this dialog. UIUpdate polls the remaining time every frame and opens the same
 * notice once when it reaches zero.
 */
using UnityEngine;
using NDream;
using ValtaNix;
using System;
using System.Collections.Generic;
using System.Linq;

public class MonsterInfo_Dlg : UIForm
{
    private const string g_szMessageBoxPanel = "MessageBoxDlg";
    public enum Components
    {
        Button_Return,
        GridItem_AttackList,
        Portrait_Character,

        Item_Rewards01,
        Item_Rewards02,
        Item_Rewards03,
        Item_Rewards04,
        Item_icon01,
        Item_icon02,
        Item_icon03,
        Item_icon04,

        Label_Title,
        Label_Tier,
        Label_DetailInfo,
        Label_Remaining_Time,
        Label_TimeText,

        Label_Subtitle01,
        Btn_UseItem,
        Label_UseItem,
    }
    /// <summary>
    /// One monster row keyed by its server Index; IsBattle keeps the raw status byte, and
    /// UpdateGrid turns any nonzero value into true.
    /// </summary>
    class MonsterList
    {
        public int Index;
        public int Kind;
        public byte IsBattle;
        public MonsterList( int index, int kind, byte isBattle )
        {
            Index = index;
            Kind = kind;
            IsBattle = isBattle;
        }
    }
    /// <summary>
    /// Rebuilt wholesale on each info reply and patched in place by UpdateMonsterStatus; it is the
    /// only source UpdateGrid reads.
    /// </summary>
    Dictionary<int, MonsterList> monsterList = new Dictionary<int, MonsterList>();

    /// <summary>
    /// PosX and PosY identify which house this dialog shows, so notifications for other houses are
    /// ignored; Level stays -1 until the first info reply.
    /// </summary>
    short PosX = 0;
    short PosY = 0;
    short Level = -1;
    long WithdrawTime = 0;

    UILabel RemainTimeLabel = null;
    MessageBoxDlg WithdrawMessageBox = null;
    
    // Grid
    ScrollGrid.InfinityGrid monsterGrid = null;

    /// <summary>
    /// Latch that makes the time-over notice open at most once and stops further countdown updates
    /// after it does.
    /// </summary>
    bool bWithdraw = false;

    UILabel Label_UseItem = null;

    #region ????????
	public MonsterInfo_Dlg() : base()
	{
	}

	public override void Init()
	{
		base.Init();
        InitGrid();
        StaminaSetting();
	}

	public override void BindUIControls() 
	{
		base.BindUIControls();
		BindControl<Components>();

        RemainTimeLabel = GetControl<UILabel>(Components.Label_TimeText);

        monsterGrid = GetControl<ScrollGrid.InfinityGrid>(Components.GridItem_AttackList);
        // A missing grid is only logged here; InitGrid then skips setup, but ClearGrid, UpdateGrid
        // and Close use the grid without a null check.
        if (monsterGrid == null)
            WDebug.FLogErrorFormat("InfinityGrid does not exists : {0}", name);

        Label_UseItem = GetControl<UILabel>(Components.Label_UseItem);

        BindEvent(Components.Btn_UseItem, OnClick_AddUserItem);
    }

	public override void BindUIEvents() 
	{
		BindEvent(Components.Button_Return, Click_Return);
    }

	public override void Open ()
	{
		base.Open ();
	}

	public override void Close()
	{
		base.Close();
        // Drops all grid rows so a reopened dialog starts empty until the next info reply.
        monsterGrid.Clear();
    }

	public override void Refresh()
	{
		base.Refresh();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

        UpdateRemainTime();
    }

    private void UpdateRemainTime()
    {
        // Once the notice has been shown, the label is left frozen at its last text.
        if( false != bWithdraw )
            return;

        long _totalseconds = PublicMethod.leftUTCDueDay(WithdrawTime);
        TimeSpan sp = TimeSpan.FromSeconds(_totalseconds);

        RemainTimeLabel.text = PublicMethod.leftGameTimeToUTCString(WithdrawTime);

        // Example: a WithdrawTime already in the past yields zero or negative seconds, so the
        // latch is set and the notice opens in this same frame.
        if (0 >= sp.TotalSeconds)
        {
            bWithdraw = true;

            // If OpenUIForm returns null, the existing message box form is fetched instead.
            WithdrawMessageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(g_szMessageBoxPanel, "UI Root", true);
            if (null == WithdrawMessageBox)
            {
                WithdrawMessageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>(g_szMessageBoxPanel, "UI Root");
            }

            WithdrawMessageBox.gameObject.SetActive(true);
            // Both the confirm callback and the final callback close this dialog, so dismissing
            // the notice either way leaves the house view.
            WithdrawMessageBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_MONSTER_HOUSE_TIMEOVER")
                , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () => { Close(); }
            , null, null, MessageBoxDlg.DlgTypeFlag.None, () => { Close(); });
        }
    }
    #region ?ݴ? ????
    #endregion

    #region ???? Ŭ???̺?Ʈ
    void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    #endregion

    #region ???? ???Źޱ?
    public void OnReceiveMonsterHouseInfo (PROTOCOL.FLATBUFFERS.GS_MONSTER_HOUSE_INFO_ACK ack)
    {
        Level = ack.Level;
        PosX = ack.PosX;
        PosY = ack.PosY;
        WithdrawTime = ack.WithdrawTime;
        
        SetText(Components.Label_Remaining_Time, NTextManager.Instance.GetText("UI_MONSTER_HOUSE_REMAINING_TIME"));
        SetText(Components.Label_Subtitle01, NTextManager.Instance.GetText("UI_MONSTER_HOUSE_REWARD_TITLE"));

        Datas.MonsterHouseInfoData monsterHouseInfo = Datas.MonsterHouseInfo.Find(Level);
        if (null != monsterHouseInfo)
        {
            SetText(Components.Label_Title, NTextManager.Instance.GetText("MONSTER_HOUSE_NAME"));
            // Produces the level prefix followed by the range, for example min 10 and max 20 give
            // prefix plus "10-20".
            SetText(Components.Label_Tier, string.Format("{0}{1}-{2}", PublicUIMethod.GetLevelString(), monsterHouseInfo.MonsterLevelMin, monsterHouseInfo.MonsterLevelMax));
            SetText(Components.Label_DetailInfo, NTextManager.Instance.GetText("MONSTER_HOUSE_NAME"));

            for (int i = 0; i < monsterHouseInfo.DropItemKindLength; ++i)
            {
                int ItemKind = monsterHouseInfo.GetDropItemKind(i);
                Datas.ItemInfoData ItemInfo = Datas.ItemInfo.Find(ItemKind);
                if (null != ItemInfo)
                {
                    // Enum arithmetic picks the slot for the i-th drop: i = 2 gives Item_icon03
                    // and, on failure, hides Item_Rewards03; a reward is hidden when its item data
                    // or tooltip is missing.
                    ItemToolTip tooltip = SetItemTooltip(Components.Item_icon01 + i, ItemInfo.Icon, ItemKind, new Vector2(), AtlasManager.Instance.Get(ItemInfo.IconAtlas));
                    if (null == tooltip)
                    {
                        SetActive(Components.Item_Rewards01 + i, false);
                    }
                }
                else
                {
                    SetActive(Components.Item_Rewards01 + i, false);
                }
            }

            // Portrait path comes from the house data's texture name field; this runs only when
            // the house data was found.
            Texture texture = Assets.Bundles.Load<Texture>( string.Format("Assets/Bundles/UI/Texture/Monster/{0}.png", monsterHouseInfo.TextuserName ) );
            GetControl<UITexture>( Components.Portrait_Character ).mainTexture = texture;
        }
        // Convert HashMap
        Dictionary<int, MonsterList> ConvertMonster = new Dictionary<int, MonsterList>();
        for (int i = 0; i < ack.MonsterLength; ++i)
        {
            // Keyed by monster Index, so a repeated Index in one reply makes Dictionary.Add throw.
            ConvertMonster.Add(ack.GetMonster(i).Index, new MonsterList(ack.GetMonster(i).Index, ack.GetMonster(i).Kind, Convert.ToByte(ack.GetMonster(i).Status)) );
        }

        //Data Sorting
        var monsterSorting = from entry in ConvertMonster
                             orderby entry.Value.Kind
                             select entry;

        // Cleared only after the new set is built, then refilled in ascending Kind order.
        monsterList.Clear();
        foreach (var result in monsterSorting)
        {
            monsterList.Add(result.Key, result.Value);
        }
        RenewGrid();
    }

    public void UpdateMonsterStatus(PROTOCOL.FLATBUFFERS.GS_MONSTER_HOUSE_INFO_NFY ack)
    {
        if (PosX == ack.PosX && PosY == ack.PosY)
        {
            // Status 2 removes the monster from the list; any other status overwrites its IsBattle
            // byte, which needs the Index to already be present or the indexer throws.
            if (ack.Status == 2)
            {
                monsterList.Remove(ack.Index);
            }
            else
            {
                monsterList[ack.Index].IsBattle = Convert.ToByte(ack.Status);
            }

        }

        // The grid is rebuilt after every notification, including ones for other positions.
        RenewGrid();
    }

    public void MonsterHouseDeleteNfy( short posX, short posY )
    {
        // Deleting a different house leaves this dialog untouched.
        if( PosX == posX && PosY == posY )
        {
            WithdrawMessageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(g_szMessageBoxPanel, "UI Root", true);
            if (null == WithdrawMessageBox)
            {
                WithdrawMessageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>(g_szMessageBoxPanel, "UI Root");
            }

            WithdrawMessageBox.gameObject.SetActive(true);
            WithdrawMessageBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_MONSTER_HOUSE_ALLCLEAR")
                , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () => { Close(); }
            , null, null, MessageBoxDlg.DlgTypeFlag.None, () => { Close(); });
        }
    }
    #endregion

    #region ???? ????
    // Grid Init
    private void InitGrid()
    {
        if (null == monsterGrid)
            return;

        // The template item gets the row component and is deactivated before the grid starts with
        // an empty data list; rows are added later by UpdateGrid.
        monsterGrid._serializeInfo.item.name = Components.GridItem_AttackList.ToString();
        monsterGrid._serializeInfo.item.AddComponent<GridItem_AttackList>();
        monsterGrid._serializeInfo.item.SetActive(false);

        monsterGrid.Init(new List<object>(), monsterGrid._serializeInfo.item);
    }

    //Grid Data Update
    private void RenewGrid()
    {
        // Full rebuild: every existing row is removed before all of monsterList is inserted again
        // at index 0.
        ClearGrid();
        UpdateGrid();
    }


    private void ClearGrid()
    {
        monsterGrid.RemoveRange(0, monsterGrid._dataManager._TotalDataCount);
    }

    private void UpdateGrid()
    {
        List<System.Object> monsteritemList = new List<System.Object>();

        foreach ( KeyValuePair<int, MonsterList> pair in monsterList)
        {                                          
            monsteritemList.Add(new GridItem_AttackList_Info( pair.Key, pair.Value.Kind, Convert.ToBoolean(pair.Value.IsBattle) )    );
        }

        monsterGrid.InsertRange(0, monsteritemList);
    }

    /// <summary>
    /// Searches only the row objects the grid has currently instantiated, looking each row's Kind
    /// up in monster data and returning the first whose monster Level equals the argument, or null
    /// when none matches.
    /// </summary>
    public GridItem_AttackList GetMonsterItem(int iMonsterLevel)
    {
        for (int i = 0; i < monsterGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (monsterGrid._rollingObjManager.RollingObjList[i] == null || null == monsterGrid._rollingObjManager.RollingObjList[i]._obj)
                continue;

            GridItem_AttackList itemMonster = monsterGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_AttackList>();
            if (null == itemMonster)
                continue;

            GridItem_AttackList_Info info = itemMonster.Info;
            if (null == info)
                continue;

            int monsterKind = info.Kind;
            Datas.MonsterInfoData monsterInfo = Datas.MonsterInfo.Find(monsterKind);
            if (null == monsterInfo)
                continue;

            if (iMonsterLevel == monsterInfo.Level)
            {
                return itemMonster;
            }
        }
        return null;
    }

    public override ScrollGrid.InfinityGrid GetInfinityGrid()
    {
        return monsterGrid;
    }

    /// <summary>
    /// Returns the position of the first data entry with the given Kind in the grid's full data
    /// list, paired with -1; a null grid or no match gives (-1, -1).
    /// </summary>
    public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(ScrollGrid.InfinityGrid infinityGrid, int itemKind)
    {
        if(null == infinityGrid)
            return new KeyValuePair<int, int>(-1, -1);

        for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_AttackList_Info itemData = infinityGrid._dataManager._TotalDataList[i] as GridItem_AttackList_Info;
            if (null == itemData)
                continue;

            if (itemData.Kind == itemKind)
            {
                return new KeyValuePair<int, int>(i, -1);
            }
        }

        return new KeyValuePair<int, int>(-1, -1);
    }

    #endregion

    #region ???°??˾???
    void StaminaSetting()
    {
        // Shows current and maximum lord stamina, for example "45/120".
        Label_UseItem.text = string.Format("{0}/{1}", NrTSingleton<User>.Instance.LORD.GetStamina(), NrTSingleton<User>.Instance.LORD.GetMaxStamina());
    }

    void OpenStaminaDlg()
    {
        // This dialog is hidden only when the purchase dialog opened; its close callback shows
        // this dialog again and rewrites the stamina label with the same format as StaminaSetting.
        PurchaseStaminaDlg dlg = UIFormManager.Instance.OpenUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root", true);
        if (dlg)
        {
            Hide();
            dlg._closeFunc += () => { Show(); Label_UseItem.text = string.Format("{0}/{1}", NrTSingleton<User>.Instance.LORD.GetStamina(), NrTSingleton<User>.Instance.LORD.GetMaxStamina()); };
        }
    }

    #endregion

    #region Event
    private void OnClick_AddUserItem()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        OpenStaminaDlg();
    }
    #endregion
    #endregion
}
