using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Dialog that lists the units on each side of a mail battle or recon report. Every unit gets an
/// expandable group of grid items, and the group's rows are shown or hidden by the selected tab.
/// </summary>
public class Mail_BattleDetailDlg : UIForm
{
    /// <summary>
    /// Each entry is bound by name through BindControl, so an entry name must match its control in
    /// the form's prefab.
    /// </summary>
    public enum Components
    {
        Button_Exit,
        ScrollView_BattleDetailInfo,
        Grid_BattleDetailInfo,
        Back_Collider,
    }

    /// <summary>
    /// Comes from the same ScrollView_BattleDetailInfo control as scrollView.
    /// </summary>
    private UIPanel firstPanel;
    private UIScrollViewJC scrollView;
    private JCUIGrid uiGrid;

    /// <summary>
    /// Holds the prefabs for every row type, loaded again at the start of each SetReconDetail or
    /// SetBattleDetail call.
    /// </summary>
    private SAssetAttackOrgan sasset;

    /// <summary>
    /// Every grid item built by the last Set call, in the order it is handed to
    /// uiGrid.ResetPosition. ClearItems destroys these objects before the next build.
    /// </summary>
    private List<JCGridItem> itemList = new List<JCGridItem>();

    public Mail_BattleDetailDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        firstPanel = GetControl<UIPanel>(Components.ScrollView_BattleDetailInfo);
        scrollView = GetControl<UIScrollViewJC>(Components.ScrollView_BattleDetailInfo);
        uiGrid = GetControl<JCUIGrid>(Components.Grid_BattleDetailInfo);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // The exit button and the background collider both close the dialog.
        BindEvent<UIButton>(Components.Button_Exit, Close);
        BindEvent<UIButton>(Components.Back_Collider, Close);
    }

    public override void Open()
    {
        base.Open();

        // Item data receives the current value of these events when CreateGrid builds it.
        // Delegates are immutable, so grids built before Open hold no handler and their tab and
        // ship clicks reach nothing here.
        ButtonClick += OnClick_DetailTab;
        OnClickShipEvent += OnClick_Ship;
    }

    public override void Close()
    {
        base.Close();

        // Unsubscribing here keeps a closed dialog from handling clicks and lets the next Open
        // subscribe again without adding a second handler.
        ButtonClick -= OnClick_DetailTab;
        OnClickShipEvent -= OnClick_Ship;
    }
    #region Recon
    internal void SetReconDetail(MailContents_Recon data, bool isAttacker)
    {
        // The order is fixed: load the prefabs, clear the old items and groups, build the new
        // ones, then lay out the grid and scroll back to the start.
        sasset = SAssetAttackOrgan.Load();
        
        ClearItems();
        itemList.AddRange(CreateGrid(data, data.IsAttacker(), data.GetDiffLevel()));
        
        uiGrid.ResetPosition(itemList);
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Builds rows only for the enemy base, so friend stays false for the title and every unit. If
    /// EnemyBase is null, the result is empty. If it is an empty list, only the title row is built.
    /// </summary>
    private List<JCGridItem> CreateGrid(MailContents_Recon data, bool isAttacker, int diffLevel)
    {
        List<JCGridItem> grid = new List<JCGridItem>();

        var baseData = data.reconInfo.EnemyBase;
        var friend = false;

        if(baseData != null)
        {
            {
                var titleData = new GridItem_MailBattleDetailTitle.Data(friend);
                grid.Add(GetBattleDetailItem<GridItem_MailBattleDetailTitle>(sasset.MailBattleDetail_Title, titleData));
            }
            for( int i = 0; i < baseData.Count; ++i )
            {
                var battle = baseData[i];
                var ID = battle.ID;

                // Only the title and this main button start active. Tab, description and content
                // rows are created hidden and become visible when the group is opened.
                var mainData = new GridItem_MailBattleDetailButton.GridData(ID, friend, battle, OnMainButton);
                var mainGrid = GetBattleDetailItem<GridItem_MailBattleDetailButton>(sasset.MailBattleDetail_Button, mainData);

                var tabData = new GridItem_MailBattleDetailTab.GridData(ID, battle, ButtonClick);
                var tabGrid = GetBattleDetailItem<GridItem_MailBattleDetailTab>(sasset.MailBattleDetail_Tab, tabData, -1, false);

                var descData = new GridItem_MailBattleDetailDesc.GridData(ID, friend, battle);
                var descGrid = GetBattleDetailItem<GridItem_MailBattleDetailDesc>(sasset.MailBattleDetail_Desc, descData, -1, false);

                List<GridItem_MailBattleDetailShip> shipList = new List<GridItem_MailBattleDetailShip>();
                if (battle.Ships.Count > 0)
                {
                    // Content is split into rows of four. For 9 ships, (9 - 1) / 4 = 2, so k runs
                    // 0..2 and gives the ranges [0,4), [4,8) and [8,12). The end of the last range
                    // can pass the count.
                    for (int k = 0; k <= (battle.Ships.Count - 1) / 4; ++k)
                    {
                        var shipData = new GridItem_MailBattleDetailShip.GridData(ID, battle, k * 4, k * 4 + 4, OnClickShipEvent);
                        var shipGrid = GetBattleDetailItem<GridItem_MailBattleDetailShip>(sasset.MailBattleDetail_Ship, shipData, -1, false);
                        shipList.Add(shipGrid);
                    }
                }

                List<GridItem_MailBattleDetailAir> airList = new List<GridItem_MailBattleDetailAir>();
                if (battle.Squadrons.Count > 0)
                {
                    for (int k = 0; k <= (battle.Squadrons.Count - 1) / 4; ++k)
                    {
                        // The air rows built for a recon report get true and the report's
                        // difficulty level, while the battle path passes false and 0.
                        var airData = new GridItem_MailBattleDetailAir.GridData(ID, battle.Squadrons, k * 4, k * 4 + 4, true, data.GetDiffLevel());
                        var airGrid = GetBattleDetailItem<GridItem_MailBattleDetailAir>(sasset.MailBattleDetail_Air, airData, -1, false);
                        airList.Add(airGrid);
                    }
                }

                List<GridItem_MailBattleDetailArmy> armyList = new List<GridItem_MailBattleDetailArmy>();
                if (battle.Units.Count > 0)
                {
                    for (int k = 0; k <= (battle.Units.Count - 1) / 4; ++k)
                    {
                        var armyData = new GridItem_MailBattleDetailArmy.GridData(ID, battle.Units, k * 4, k * 4 + 4, true);
                        var armyGrid = GetBattleDetailItem<GridItem_MailBattleDetailArmy>(sasset.MailBattleDetail_Army, armyData, -1, false);
                        armyList.Add(armyGrid);
                    }
                }

                List<GridItem_MailBattleDetailMissile> missileList = new List<GridItem_MailBattleDetailMissile>();
                if (battle.Missiles.Count > 0)
                {
                    for (int k = 0; k <= (battle.Missiles.Count - 1) / 4; ++k)
                    {
                        var missileData = new GridItem_MailBattleDetailMissile.GridData(ID, battle.Missiles, k * 4, k * 4 + 4, true);
                        var missileGrid = GetBattleDetailItem<GridItem_MailBattleDetailMissile>(sasset.MailBattleDetail_Missile, missileData, -1, false);
                        missileList.Add(missileGrid);
                    }
                }
                // One upgrade item is built even when the unit has no ships. SetTab keeps it
                // hidden in that case.
                var upgradeData = new GridItem_MailBattleDetailUpgrade.GridData(ID, battle, friend);
                var upgradeGrid = GetBattleDetailItem<GridItem_MailBattleDetailUpgrade>(sasset.MailBattleDetail_Upgrade, upgradeData, -1, false);

                GridItemGroup gridItemGroup = new GridItemGroup();
                gridItemGroup.IsOpen = false;
                gridItemGroup.button = mainGrid;
                gridItemGroup.tab = tabGrid;
                gridItemGroup.desc = descGrid;
                gridItemGroup.shipList = shipList;
                gridItemGroup.airList = airList;
                gridItemGroup.armyList = armyList;
                gridItemGroup.missileList = missileList;
                gridItemGroup.shipUpgrade = upgradeGrid;

                // Dictionary.Add throws if the ID is already present, so unit IDs must be unique
                // within one build. ClearItems empties the dictionary before each build.
                dicGroup.Add(ID, gridItemGroup);

                grid.AddRange(gridItemGroup.GetGridList());
            }
        }
        return grid;
    }

    #endregion

    #region Revenge

    /// <summary>
    /// The side given by isAttacker is listed first and marked friendly. With isAttacker true,
    /// attackers come first as friends and defenders follow as enemies. The two sides share one
    /// dicGroup, so their IDs must not overlap.
    /// </summary>
    public void SetBattleDetail(MailContents_Battle data, bool isAttacker, bool isBattleGap = false)
    {
        sasset = SAssetAttackOrgan.Load();

        ClearItems();
        var listA = isAttacker ? data.battleInfo.Attackers : data.battleInfo.Defenders;
        var listD = isAttacker ? data.battleInfo.Defenders : data.battleInfo.Attackers;
        itemList.AddRange(CreateGrid(listA, true, isBattleGap));
        itemList.AddRange(CreateGrid(listD, false, isBattleGap));

        uiGrid.ResetPosition(itemList);
        scrollView.ResetPosition();
    }

    private void ClearItems()
    {
        // Skips null entries, then destroys each remaining object. Clearing both collections keeps
        // itemList and dicGroup in step with the objects that still exist.
        foreach (var item in itemList)
        {
            if (item != null)
            {
                GameObject.Destroy(item.gameObject);
            }
        }
        itemList.Clear();
        dicGroup.Clear();
    }

    /// <summary>
    /// Does the same job as the recon builder but for one side of a battle. An empty list yields no
    /// rows at all, not even a title. Note that ship rows read battle.Ship here, not Ships.
    /// </summary>
    private List<JCGridItem> CreateGrid(List<JsonBattle.BATTLE_RESULT> battleList, bool friend, bool isBattleGap = false)
    {
        List<JCGridItem> grid = new List<JCGridItem>();

        if (battleList.Count > 0)
        {
            {
                var titleData = new GridItem_MailBattleDetailTitle.Data(friend);
                grid.Add(GetBattleDetailItem<GridItem_MailBattleDetailTitle>(sasset.MailBattleDetail_Title, titleData));
            }
            for (int i = 0; i < battleList.Count; ++i)
            {
                var battle = battleList[i];
                var ID = battle.ID;

                // This overload also passes isBattleGap, which the recon path never supplies.
                var mainData = new GridItem_MailBattleDetailButton.GridData(ID, friend, isBattleGap, battle, OnMainButton);
                var mainGrid = GetBattleDetailItem<GridItem_MailBattleDetailButton>(sasset.MailBattleDetail_Button, mainData);

                var tabData = new GridItem_MailBattleDetailTab.GridData(ID, battle, ButtonClick);
                var tabGrid = GetBattleDetailItem<GridItem_MailBattleDetailTab>(sasset.MailBattleDetail_Tab, tabData, -1, false);

                var descData = new GridItem_MailBattleDetailDesc.GridData(ID, friend, battle);
                var descGrid = GetBattleDetailItem<GridItem_MailBattleDetailDesc>(sasset.MailBattleDetail_Desc, descData, -1, false);

                List<GridItem_MailBattleDetailShip> shipList = new List<GridItem_MailBattleDetailShip>();
                if (battle.Ship.Count > 0)
                {
                    for(int k=0; k <= (battle.Ship.Count - 1) / 4; ++k)
                    {
                        var shipData = new GridItem_MailBattleDetailShip.GridData(ID, battle, k * 4, k * 4 + 4, OnClickShipEvent);
                        var shipGrid = GetBattleDetailItem<GridItem_MailBattleDetailShip>(sasset.MailBattleDetail_Ship, shipData, -1, false);
                        shipList.Add(shipGrid);
                    }
                }

                List<GridItem_MailBattleDetailAir> airList = new List<GridItem_MailBattleDetailAir>();
                if (battle.Squadrons.Count > 0)
                {
                    for (int k = 0; k <= (battle.Squadrons.Count - 1) / 4; ++k)
                    {
                        var airData = new GridItem_MailBattleDetailAir.GridData(ID, battle.Squadrons, k * 4, k * 4 + 4, false, 0);
                        var airGrid = GetBattleDetailItem<GridItem_MailBattleDetailAir>(sasset.MailBattleDetail_Air, airData, -1, false);
                        airList.Add(airGrid);
                    }
                }

                List<GridItem_MailBattleDetailArmy> armyList = new List<GridItem_MailBattleDetailArmy>();
                if (battle.Units.Count > 0)
                {
                    for (int k = 0; k <= (battle.Units.Count - 1) / 4; ++k)
                    {
                        var armyData = new GridItem_MailBattleDetailArmy.GridData(ID, battle.Units, k * 4, k * 4 + 4, false);
                        var armyGrid = GetBattleDetailItem<GridItem_MailBattleDetailArmy>(sasset.MailBattleDetail_Army, armyData, -1, false);
                        armyList.Add(armyGrid);
                    }
                }

                List<GridItem_MailBattleDetailMissile> missileList = new List<GridItem_MailBattleDetailMissile>();
                if (battle.Missiles.Count > 0)
                {
                    for (int k = 0; k <= (battle.Missiles.Count - 1) / 4; ++k)
                    {
                        var missileData = new GridItem_MailBattleDetailMissile.GridData(ID, battle.Missiles, k * 4, k * 4 + 4, false);
                        var missileGrid = GetBattleDetailItem<GridItem_MailBattleDetailMissile>(sasset.MailBattleDetail_Missile, missileData, -1, false);
                        missileList.Add(missileGrid);
                    }
                }
                var upgradeData = new GridItem_MailBattleDetailUpgrade.GridData(ID, battle, friend);
                var upgradeGrid = GetBattleDetailItem<GridItem_MailBattleDetailUpgrade>(sasset.MailBattleDetail_Upgrade, upgradeData, -1, false);

                GridItemGroup gridItemGroup = new GridItemGroup();
                gridItemGroup.IsOpen = false;
                gridItemGroup.button = mainGrid;
                gridItemGroup.tab = tabGrid;
                gridItemGroup.desc = descGrid;
                gridItemGroup.shipList = shipList;
                gridItemGroup.airList = airList;
                gridItemGroup.armyList = armyList;
                gridItemGroup.missileList = missileList;
                gridItemGroup.shipUpgrade = upgradeGrid;

                dicGroup.Add(ID, gridItemGroup);

                grid.AddRange(gridItemGroup.GetGridList());
            }
        }
        return grid;
    }

    #endregion

    /// <summary>
    /// Clones the prefab under the grid and adds T at runtime, so the prefab need not carry that
    /// component. SetActive runs before SetData, so hidden rows receive their data while inactive.
    /// </summary>
    public T GetBattleDetailItem<T>(GameObject prefab, GridItemData data, int index = -1, bool enable = true) where T : GridItem_MailBattleDetailBase
    {
        GameObject itemObject = GameObject.Instantiate(prefab, uiGrid.transform);
        T grid = itemObject.AddComponent<T>();
        grid.gameObject.SetActive(enable);
        grid.SetData(data);
        // The default of -1 leaves the clone at the end of the sibling order. Every call in this
        // class uses that default.
        if (index >= 0)
        {
            itemObject.transform.SetSiblingIndex(index);
        }
        return grid;
    }

    public delegate void DetailTabHandler(long uid, eTabType tabType);
    /// <summary>
    /// Passed to each tab item and handled by OnClick_DetailTab while the dialog is open.
    /// </summary>
    private event DetailTabHandler ButtonClick;

    public enum eTabType
    {
        Ship,
        Air,
        Army,
        Missile,
    }

    /// <summary>
    /// Maps a unit's ID to its group. Main button, tab and ship clicks find their group by this
    /// key.
    /// </summary>
    Dictionary<long, GridItemGroup> dicGroup = new Dictionary<long, GridItemGroup>();

    /// <summary>
    /// Holds every grid item of one unit and handles opening, closing and tab switching for them.
    /// tabType starts as Ship, the enum's zero value.
    /// </summary>
    private class GridItemGroup
    {
        public bool IsOpen = false;
        public bool IsRecon = false;

        public eTabType tabType;

        public GridItem_MailBattleDetailButton button;
        public GridItem_MailBattleDetailTab tab;
        public GridItem_MailBattleDetailDesc desc;
        public List<GridItem_MailBattleDetailShip> shipList;
        public List<GridItem_MailBattleDetailAir> airList;
        public List<GridItem_MailBattleDetailArmy> armyList;
        public List<GridItem_MailBattleDetailMissile> missileList;
        public GridItem_MailBattleDetailUpgrade shipUpgrade;

        /// <summary>
        /// Sets the layout order: button, tab, description, ship rows, upgrade, then air, army and
        /// missile rows. Changing this order changes the order of rows on screen.
        /// </summary>
        internal IEnumerable<JCGridItem> GetGridList()
        {
            List<JCGridItem> gridList = new List<JCGridItem>();
            gridList.Add(button);
            gridList.Add(tab);
            gridList.Add(desc);
            gridList.AddRange(shipList.ToArray());
            gridList.Add(shipUpgrade);
            gridList.AddRange(airList.ToArray());
            gridList.AddRange(armyList.ToArray());
            gridList.AddRange(missileList.ToArray());
            return gridList;
        }

        /// <summary>
        /// Records the tab before calling SetTab, which reads tabType to pick which rows stay
        /// visible.
        /// </summary>
        internal void OnClick_Tab(eTabType tabType)
        {
            this.tabType = tabType;

            desc.SetTab(tabType);

            SetTab(true);
        }

        /// <summary>
        /// Each call flips the open state. Closing hides the tab, the description and every content
        /// row.
        /// </summary>
        internal void OnButton()
        {
            IsOpen = !IsOpen;

            tab.gameObject.SetActive(IsOpen);
            desc.gameObject.SetActive(IsOpen);
            // This runs with the previous tabType, before the code below picks a new tab on
            // opening.
            SetTab(IsOpen);

            button.SetOpen(IsOpen);
            // On opening, the first category with content is chosen in the order ships, air, army,
            // missile. With ships, ship 0 is selected in the first row and its info and upgrade
            // are shown. If every list is empty, no tab is chosen.
            if(IsOpen == true)
            {
                if (shipList.Count > 0)
                {
                    tab.OnClick_Ship();
                    desc.SetShipInfo(0);
                    shipList[0].SelectShip(0);
                    shipUpgrade.ShowShipUpgradeInof(0);
                }
                else if (airList.Count > 0)
                {
                    tab.OnClick_Air();
                }
                else if (armyList.Count > 0)
                {
                    tab.OnClick_Army();
                }
                else if (missileList.Count > 0)
                {
                    tab.OnClick_Missile();
                }
            }
        }

        /// <summary>
        /// Shows only the rows of the current tab, and only when enable is true. It also sums the
        /// heights of that tab's rows to size the description background. With 6 ships on the Ship
        /// tab there are 2 rows, so the height is 2 × GridHeight.
        /// </summary>
        private void SetTab( bool enable )
        {
            float height = 0.0f;
            shipList.ForEach(x =>
            {
                bool active = tabType == eTabType.Ship;
                x.gameObject.SetActive(enable && active);
                // The height counts the rows of the active tab even when enable is false, so
                // closing still passes that sum to SetBgHeight.
                if (active == true)
                {
                    height += x.GridHeight;
                }
            });
            // Shown only on the Ship tab, and only when the unit has ships.
            shipUpgrade.gameObject.SetActive(enable && tabType == eTabType.Ship && shipList.Count > 0);
            airList.ForEach(x =>
            {
                bool active = tabType == eTabType.Air;
                x.gameObject.SetActive(enable && active);
                if (active == true)
                {
                    height += x.GridHeight;
                }
            });
            armyList.ForEach(x =>
            {
                bool active = tabType == eTabType.Army;
                x.gameObject.SetActive(enable && active);
                if (active == true)
                {
                    height += x.GridHeight;
                }
            });
            missileList.ForEach(x =>
            {
                bool active = tabType == eTabType.Missile;
                x.gameObject.SetActive(enable && active);
                if (active == true)
                {
                    height += x.GridHeight;
                }
            });

            desc.SetBgHeight(height);
        }

        /// <summary>
        /// shipIndex counts across all rows. Index 6 maps to row 6 / 4 = 1 and column 6 % 4 = 2. An
        /// index of shipList.Count × 4 or more makes the list indexer throw.
        /// </summary>
        internal void OnClick_Ship(int shipIndex)
        {
            // Clearing every row first leaves exactly one ship selected across the whole group.
            foreach (var e in shipList)
            {
                e.ClearSelect();
            }

            int row = shipIndex / 4;
            shipList[row].SelectShip(shipIndex%4);

            desc.SetShipInfo(shipIndex);
            shipUpgrade.ShowShipUpgradeInof(shipIndex);
        }
    }

    public delegate void JsonShipSelectHandler(long uid, int shipIndex);
    private event JsonShipSelectHandler OnClickShipEvent;

    /// <summary>
    /// Switching tabs changes which rows are visible. The grid is laid out again, and the saved
    /// world position of the scroll view is restored so the view does not jump.
    /// </summary>
    private void OnClick_DetailTab(long uid, eTabType tabType)
    {
        var pos = scrollView.transform.position;

        // An unknown uid is logged and ignored, so the layout is left untouched.
        if(dicGroup.ContainsKey(uid) == false)
        {
            Debug.LogError("Tab " + uid);
            return;
        }

        dicGroup[uid].OnClick_Tab(tabType);

        uiGrid.ResetPosition(itemList);
        scrollView.UpdatePosition();

        scrollView.transform.position = pos;
    }

    /// <summary>
    /// Receives the clicked button's GameObject. If that object lacks a
    /// GridItem_MailBattleDetailButton, the click is ignored.
    /// </summary>
    private void OnMainButton(GameObject button)
    {
        GridItem_MailBattleDetailButton detailButton = button.GetComponent<GridItem_MailBattleDetailButton>();
        if(detailButton)
        {
            var pos = scrollView.transform.position;

            long uid = detailButton.UID();
            // The indexer throws KeyNotFoundException if the UID has no group, because there is no
            // ContainsKey check as in OnClick_DetailTab.
            dicGroup[uid].OnButton();

            // Opening or closing changes the content height, so the grid is laid out again and the
            // scroll position is restored, as in OnClick_DetailTab.
            uiGrid.ResetPosition(itemList);
            scrollView.UpdatePosition();

            scrollView.transform.position = pos;
        }
    }

    /// <summary>
    /// Only the selection and the shown info change here, and no row changes visibility, so no new
    /// layout is needed. The uid must be present in dicGroup or the indexer throws.
    /// </summary>
    private void OnClick_Ship(long uid, int index)
    {
        dicGroup[uid].OnClick_Ship(index);
    }
}
