/*
 * Runs the carrier shipyard dialog. It lists every carrier recipe with MakeType 2 in a centering
 * infinity grid, and shows requirements, ownership and build state for whichever carrier sits in
 * the centre. Init turns the grid's serialized item and the first child of the need grid into
 * templates. Open loads the data for building kind 64 and fills the carrier grid. From then on
 * each centering event sets selectedCarrierData, and that field feeds CreateGridResources,
 * UpdateUI, CheckResources and the build request. The build button checks resources and whether a
 * carrier of the same group is already owned, then sends GS_CARRIER_SET_REQ expecting
 * GS_CARRIER_SET_ACK.
 */
using DG.Tweening;
using FlatBuffers;
using ValtaNix;
using ScrollGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

public class CarriersShipyardDlg : UIForm
{
    #region private && public object

    /// <summary>
    /// Each member names a child control that BindControl&lt;Components&gt;() binds. GetControl,
    /// SetActive, SetText and BindEvent then look controls up by these values.
    /// </summary>
    public enum Components
    {
        // Button
        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
        Button_Gold,
        Sprite_Goldbox,
        Sprite_Gold,
        Button_Built,
        Button_Return,
        Button_DetailInfo,
        Grid_Item,
        Grid_NeedCondiotion,
        DotIndicator,
        Label_Need,
        Label_Food,
        Label_Iron,
        Label_Oil,
        Label_Silver,
        Label_Name,
        Label_Built,
        DetailInfo,
        NeedCondition,
        Texture_Unit,
        Sprite_Built,
        Label_Grade,
        Label_Having1,
        Label_Having2,
        Scroll_NeedCondition,
        Texture_BG,
    }

    private UIScrollView ScrollView;
    private UIGrid gridNeed;
    private ScrollGrid.InfinityGrid gridCarrier;
    private UIPageGrid pageGrid;
    public GameObject carrierGridItemPrefab;
    public GameObject needGridItemPrefab;
    /// <summary>
    /// Holds the info row for the kind 64 building at its current level, loaded in Open. Its Name
    /// supplies the building name in the building-level requirement row.
    /// </summary>
    private Datas.BuildingInfoData _NrBuildingDataInfo = null;
    /// <summary>
    /// Holds the item component on the currently centred grid object and is set only in
    /// OnCenterCallback. UpdateUI, CheckResources and both click handlers read it, so it must be
    /// set before they run.
    /// </summary>
    private GridItem_CarrierCreateItem selectedCarrierData = null;
    /// <summary>
    /// Data source handed to the infinity grid. CreateGrid fills it with one
    /// GridItem_CarrierCreateItemInfo per buildable carrier.
    /// </summary>
    private List<object> listGridItem = new List<object>();
    private UILabel _Label_Food;
    private UILabel _Label_Iron;
    private UILabel _Label_Oil;
    private UILabel _Label_Silver;
    private UILabel label_grade;
    /// <summary>
    /// Holds the last centred grid object, whose TweenScale OnDragFinished replays.
    /// </summary>
    private GameObject _centerObject = null;
    private UISprite builtSprite;
    /// <summary>
    /// Requirement rows for the selected carrier, cleared and rebuilt by each CreateGridResources
    /// call.
    /// </summary>
    private List<GridItem_NeedResourceInfo> listresourcesItem = new List<GridItem_NeedResourceInfo>();
    /// <summary>
    /// Pool of requirement row components cloned from needGridItemPrefab. SetScrollView reuses them
    /// by index and only adds to the pool when more rows are needed than it holds.
    /// </summary>
    private List<GridItem_NeedResource> needResourcesItem = new List<GridItem_NeedResource>();
    private UITexture textureUnit;
    private TopResourceBar _topResourceBar;
    private UILabel labelBuilt;
    /// <summary>
    /// Reused builder for the building-level text, emptied by setting Length to 0 before each use.
    /// </summary>
    private StringBuilder needBuildText = new StringBuilder();
    #endregion
    #region system
    /// <summary>
    /// Relies on BindUIControls having bound the controls, since every GetControl call here reads
    /// them. InitGrid prepares the carrier template and data source. The top resource bar component
    /// is reused if the object already has one, and added only otherwise.
    /// </summary>
    public override void Init()
    {
        base.Init();
        gridCarrier = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Item);
        gridNeed = GetControl<UIGrid>(Components.Grid_NeedCondiotion);
        _Label_Food = GetControl<UILabel>(Components.Label_Food);
        _Label_Iron = GetControl<UILabel>(Components.Label_Iron);
        _Label_Oil = GetControl<UILabel>(Components.Label_Oil);
        _Label_Silver = GetControl<UILabel>(Components.Label_Silver);
        label_grade = GetControl<UILabel>(Components.Label_Grade);

        pageGrid = GetControl<UIPageGrid>(Components.DotIndicator);
        textureUnit = GetControl<UITexture>(Components.Texture_Unit);
        builtSprite = GetControl<UISprite>(Components.Sprite_Built);
        InitGrid();
        gridCarrier.AddOnCenterCallback(OnCenterCallback);
        // The first child of the need grid becomes the row template. Adding GridItem_NeedResource
        // here means every clone made in SetScrollView carries it. The template is deactivated so
        // it is not laid out as a row itself.
        needGridItemPrefab = gridNeed.GetChild(0).gameObject;
        needGridItemPrefab.AddComponent<GridItem_NeedResource>();
        needGridItemPrefab.SetActive(false);

        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        }
        _topResourceBar.Init(gameObject);
    }
    #endregion

    #region binding
    /// <summary>
    /// labelBuilt and ScrollView are fetched only after BindControl has registered the Components
    /// controls.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        labelBuilt = GetControl<UILabel>(Components.Label_Built);
        ScrollView = GetControl<UIScrollView>(Components.Scroll_NeedCondition);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Built, OnClick_MakeCarrier);
        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
        BindEvent<UIButton>(Components.Button_DetailInfo, OnClickCarrierDetail);
    }
    /// <summary>
    /// Builds a stand-alone Carrier for the selected kind, passing the CarrierInfo SpecDurability
    /// as both durability arguments, so the detail popup can preview a carrier the player does not
    /// own. It does nothing further when the popup fails to open.
    /// </summary>
    private void OnClickCarrierDetail()
    {
        Datas.CarrierInfoData data = Datas.CarrierInfo.Find(selectedCarrierData.info.carrierKind);
        Carrier carrier = new Carrier();
        carrier.SetCarrierInfo(0, selectedCarrierData.info.carrierKind, data.SpecDurability,data.SpecDurability,0,10000, 1);
        CarrierPopupDetailDlg dlg = UIFormManager.Instance.OpenUIForm<CarrierPopupDetailDlg>("CarrierPopupDetailDlg", "UI Root", true);
        if (dlg != null)
        {
            dlg.SetCarrier(carrier);
        }
    }
    private void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood();
    }

    private void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron();
    }

    private void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil();
    }

    private void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver();
    }


    private void OnClick_Return()
    {
        Close();
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

    public void ChangeMainTexture(Datas.CarrierInfoData data)
    {
        textureUnit.material = PublicUIMethod.GetCarrierMaterialPath(data);
    }

    /// <summary>
    /// Order of checks: the resource shortfall alarm comes first, then the ownership alarm. Only
    /// when both pass is the request sent. Ownership is judged by group, not kind: any owned
    /// carrier whose CarrierInfo Group equals the selected group blocks the build.
    /// </summary>
    public void OnClick_MakeCarrier(GameObject sender)
    {
        //자원 체크
        if (!CheckResources())
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            dlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return;
        }

        // 이미 제작한 캐리어
        Dictionary<long, Carrier> carrierList = NrTSingleton<User>.Instance.GetCarrierList();
        Dictionary<long, Carrier>.Enumerator iter = carrierList.GetEnumerator();
        while (iter.MoveNext())
        {
            Carrier carrier = iter.Current.Value;
            Datas.CarrierInfoData dat = Datas.CarrierInfo.Find(carrier.m_iCarrierKind); // 캐리어 정보.
            if (dat.Group == this.selectedCarrierData.info.group)
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                dlg.Set(NTextManager.Instance.GetText("UI_PACKAGESHOP_MESSAGE_ALREADY_BUY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                return;
            }
        }

        // The body is built lazily. SendBytes receives this delegate, and the carrier kind is read
        // from selectedCarrierData when the delegate runs, writing into the shared
        // NFlatBufferBuilder.FBB.
        Func<object> createBody = () =>
        {
            sbyte Index = 0;
            Offset<PROTOCOL.FLATBUFFERS.CARRIER> carrier = PROTOCOL.FLATBUFFERS.CARRIER.CreateCARRIER(NFlatBufferBuilder.FBB,
                0, // 캐리어 서버 인덱스
                selectedCarrierData.info.carrierKind, // 캐리어 Kind
                0, // state
                1, // 레인 인덱스
                Index,
                0,
                0,
                0,
                0,
                0,
                0,
                0,
                0,
                0);

            // Wraps the CARRIER table offset with the current user's UID as the request body.
            object body = PROTOCOL.FLATBUFFERS.GS_CARRIER_SET_REQ.CreateGS_CARRIER_SET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, carrier, 0);

            return body;
        };
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CARRIER_SET_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_SET_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_SET_ACK,
            createBody);
    }

    /// <summary>
    /// 자원 체크
    /// </summary>
    /// <returns></returns>
    private bool CheckResources()
    {
        //창고 생성에 필요한 자원
        Datas.CarrierMakeData BuildStore_BaseDatadata = Datas.CarrierMake.Find(selectedCarrierData.info.carrierKind);
        // Returns false at the first shortfall, checking in order Food, Oil, Iron, Silver, then
        // each build item. Equality passes: with Food 500 and BuildFood 500 the check continues.
        if (NrTSingleton<User>.Instance.Food < BuildStore_BaseDatadata.BuildFood)
        {
            return false;
        }

        if (NrTSingleton<User>.Instance.Oil < BuildStore_BaseDatadata.BuildOil)
        {
            return false;
        }

        if (NrTSingleton<User>.Instance.Iron < BuildStore_BaseDatadata.BuildIron)
        {
            return false;
        }

        if (NrTSingleton<User>.Instance.Silver < BuildStore_BaseDatadata.BuildSilver)
        {
            return false;
        }

        // Each build item is a Key/Value pair. Key is passed to Inventory.GetItemNum, and Value is
        // the count required, so owning fewer than Value of that item fails.
        for (int i = 0; i < BuildStore_BaseDatadata.BuildItemLength; ++i)
        {
            if (NrTSingleton<Inventory>.Instance.GetItemNum(BuildStore_BaseDatadata.GetBuildItem(i).Key) < BuildStore_BaseDatadata.GetBuildItem(i).Value)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The infinity grid's serialized item serves as the template for every rolled row. Adding
    /// GridItem_CarrierCreateItem to it lets OnCenterCallback read that component from any centred
    /// clone. The grid is then bound to listGridItem as its data source.
    /// </summary>
    private void InitGrid()
    {
        carrierGridItemPrefab = gridCarrier._serializeInfo.item;
        carrierGridItemPrefab.AddComponent<GridItem_CarrierCreateItem>();
        carrierGridItemPrefab.SetActive(false);
        gridCarrier.AddOnCenterCallback(OnCenterCallback);
        gridCarrier.Init(listGridItem, gridCarrier._serializeInfo.item);
    }
    #endregion

    #region base

    /// <summary>
    /// Rebuilds the requirement rows and labels for the current selection, then refreshes the top
    /// resource bar. UpdateUI dereferences selectedCarrierData, so a centred item must already
    /// exist.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
        // 그리드 채우기
        CreateGridResources();
        UpdateUI();
        _topResourceBar.UpdateResource();
    }

    public override void Open()
    {
        this.name = this.GetType().Name;
        base.Open();

        // Kind 64 is the building whose level gates carrier production. CreateGridResources
        // compares the same kind against each recipe's ProductionBulidingLevel.
        TerritoryBuildingController _NrBuidlingController = TerritoryController.Instance.GetBuildingController_ByKind(64);
        _NrBuildingDataInfo = Datas.BuildingInfo.Find(_NrBuidlingController.BuildingData.kind, _NrBuidlingController.BuildingData.Level);
        // With no info row for that building, Open stops here, before CreateGrid, so the grid is
        // not filled.
        if (_NrBuildingDataInfo == null)
            return;

        CreateGrid();
        _topResourceBar.UpdateResource();

        // Moves the grid to data index 0 so the list starts at its first carrier.
        gridCarrier.JumpOnTarget(0, true, true);
    }

    private void CreateGrid()
    {
        // Removes every entry the grid currently holds, using the list's count, before the list is
        // cleared and refilled.
        this.gridCarrier.RemoveRange(0, this.listGridItem.Count);
        this.listGridItem.Clear();
        // mergeIndex counts only kept recipes, so indices stay contiguous for the page dots. For
        // example, if only CarrierMake rows 1 and 3 qualify, they get indices 0 and 1.
        int mergeIndex = 0;
        for (int i = 0; i < Datas.CarrierMake.Length; ++i)
        {
            if (Datas.CarrierMake.Get(i).MakeType != 2)
                continue;

            PROTOCOL.COMMON.CARRIER_INFO carrier = new PROTOCOL.COMMON.CARRIER_INFO();
            GridItem_CarrierCreateItemInfo item = new GridItem_CarrierCreateItemInfo();
            Datas.CarrierInfoData carrierDat = Datas.CarrierInfo.Find(Datas.CarrierMake.Get(i).Kind);
            // Recipes whose kind has no CarrierInfo row are skipped and do not consume an index.
            if (carrierDat == null)
                continue;

            item.carrierKind = carrierDat.Kind;
            item.group = carrierDat.Group;
            item.index = mergeIndex;
            item.grade = carrierDat.Grade;
            item.productionBulidingLevel = carrierDat.ProductionBulidingLevel;
   
            listGridItem.Add(item);
            mergeIndex++;
        }
        this.gridCarrier.InsertRange(0, this.listGridItem);
        // One page dot per listed carrier.
        pageGrid.SetPageInfo(listGridItem.Count);
    }

    /// <summary>
    /// Returns the item's name paired with how many the user has. Keys 1 to 5 read the User's Food,
    /// Iron, Oil, Silver and Gold; any other key reads the inventory item's num, or 0 when not
    /// held. A key missing from ItemInfo yields an empty name and count 0.
    /// </summary>
    private KeyValuePair<string,long> CheckItemInfo(int key)
    {
        Datas.ItemInfoData item = Datas.ItemInfo.Find(key);
        long count = 0;
        if(item!=null)
        {
            Item userItem = null;
            switch(key)
            {
                case 1:
                     count = NrTSingleton<User>.Instance.Food;
                    break;
                case 2:
                    count = NrTSingleton<User>.Instance.Iron;
                    break;
                case 3:
                    count = NrTSingleton<User>.Instance.Oil;
                    break;
                case 4:
                    count = NrTSingleton<User>.Instance.Silver;
                    break;
                case 5:
                    count = NrTSingleton<User>.Instance.Gold;
                    break;
                default:
                    userItem = NrTSingleton<Inventory>.Instance.GetItem(key);
                    if(userItem != null)
                    count = userItem.num;
                    break;
            }
        }
        KeyValuePair<string, long> kvp = new KeyValuePair<string, long>(item != null ? item.Name : string.Empty, count);
        return kvp;
    }
    /// <summary>
    /// NeedCondition Grid
    /// </summary>
    /// <param name="gridItem">정보 list</param>
    /// <param name="go">prefab이 복사될 GameObject (Grid)</param>
    public void SetScrollView(List<GridItem_NeedResourceInfo> gridItem, GameObject go)
    {
        // Every pooled row is reset first, so rows beyond the new count do not keep data from the
        // previous carrier.
        for (int i = 0; i < needResourcesItem.Count; ++i)
        {
            needResourcesItem[i].ReSetData();
        }

        // Row i reuses pooled row i when it exists and is reactivated. Otherwise a clone of go is
        // created under gridNeed, activated, added to the pool and filled.
        for (int i = 0; i < gridItem.Count; ++i)
        {
            if (needResourcesItem.Count <= i)
            {
                GameObject rowObject = GameObject.Instantiate(go, gridNeed.transform);
                rowObject.SetActive(true);
                // Clones are named from the template with a 1-based suffix; for example i = 2
                // gives "<template name>_3".
                rowObject.name = string.Format("{0}_{1}", go.name, (i + 1));
                GridItem_NeedResource grid = rowObject.GetComponent<GridItem_NeedResource>();
                needResourcesItem.Add(grid);
                grid.SetData(gridItem[i]);
            }
            else
            {
                needResourcesItem[i].gameObject.SetActive(true);
                needResourcesItem[i].SetData(gridItem[i]);
            }
        }
        // Lays out the rows again and scrolls the requirement view back to its start after the row
        // set changed.
        gridNeed.Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// NeedCondition 그리드의 내용 채우기
    /// </summary>
    private void CreateGridResources()
    {
        // The list is cleared before any check. With no selection an empty list still reaches
        // SetScrollView, which then resets every row. When Data is null the method returns before
        // SetScrollView, so the displayed rows stay as they were.
        listresourcesItem.Clear();
        if (selectedCarrierData != null)
        {
            Datas.CarrierMakeData Data = Datas.CarrierMake.Find(selectedCarrierData.info.carrierKind);
            if (Data == null)
                return;

            // The building row is added only while the kind 64 building level is below the
            // recipe's ProductionBulidingLevel. Its text is the level prefix, the required level
            // and the building name, formatted by the "{0}{1} {2}" pattern.
            if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(64) < Data.ProductionBulidingLevel)
            {

                needBuildText.Length = 0;
                needBuildText.AppendFormat("{0}{1} {2}", PublicUIMethod.GetLevelString(), Data.ProductionBulidingLevel, NTextManager.Instance.GetText(_NrBuildingDataInfo.Name));
                listresourcesItem.Add(new GridItem_NeedResourceInfo("icon_building_base", needBuildText.ToString(), false, 64, 0, false, DEFINE.GameDefine.eNEED_RESOURCE_TYPE.BUILD_SPEC_MEET, this));
            }

            for (int i = 0; i < Data.BuildItemLength; ++i)
            {
                // kvp.Value is the owned count from CheckItemInfo. The row counts as met when it
                // is at least the required Value, for example owning 3 of 2 required.
                KeyValuePair<string, long> kvp = CheckItemInfo(Data.GetBuildItem(i).Key); // Key : Item Value : Count
                string blueprintText = string.Empty;
                blueprintText = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_HANGAR_TITLE_BLUEPRINT"),PublicUIMethod.HaveNeedCompareString(kvp.Value, Data.GetBuildItem(i).Value));
                GridItem_NeedResourceInfo info = new GridItem_NeedResourceInfo("icon_hangar_upgradeitem_base", blueprintText, kvp.Value >= Data.GetBuildItem(i).Value
                    , 0, 0, false, DEFINE.GameDefine.eNEED_RESOURCE_TYPE.BLUEPRINT,this);
                Item userItem = NrTSingleton<Inventory>.Instance.GetItem(Data.GetBuildItem(i).Key);
                // When the blueprint is not in the inventory, a zero-count Item of that kind is
                // attached so the row still has an item to show.
                if (userItem == null)
                {
                    info.SetNeedItem(new Item(Data.GetBuildItem(i).Key, 0));
                }
                else
                {
                    info.SetNeedItem(userItem);
                }
                listresourcesItem.Add(info);
            }
            // Resource rows appear only for costs above zero, each passing its own sprite,
            // have/need text and met flag. Every resource row carries all four costs.
            if (Data.BuildFood > 0)
            {
                listresourcesItem.Add(new GridItem_NeedResourceInfo(DEFINE.GameDefine.eRESOURCE_TYPE.FOOD.GetItemSpriteName(), PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Food, Data.BuildFood),
                NrTSingleton<User>.Instance.Food >= Data.BuildFood, DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, Data.BuildFood, Data.BuildIron, Data.BuildOil, Data.BuildSilver));
            }
            if (Data.BuildIron > 0)
            {
                listresourcesItem.Add(new GridItem_NeedResourceInfo(DEFINE.GameDefine.eRESOURCE_TYPE.IRON.GetItemSpriteName(), PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Iron, Data.BuildIron),
                NrTSingleton<User>.Instance.Iron >= Data.BuildIron, DEFINE.GameDefine.eRESOURCE_TYPE.IRON, Data.BuildFood, Data.BuildIron, Data.BuildOil, Data.BuildSilver));
            }

            if (Data.BuildOil > 0)
            {
                listresourcesItem.Add(new GridItem_NeedResourceInfo(DEFINE.GameDefine.eRESOURCE_TYPE.OIL.GetItemSpriteName(), PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Oil, Data.BuildOil),
                NrTSingleton<User>.Instance.Oil >= Data.BuildOil, DEFINE.GameDefine.eRESOURCE_TYPE.OIL, Data.BuildFood, Data.BuildIron, Data.BuildOil, Data.BuildSilver));
            }
            if (Data.BuildSilver > 0)
            {
                listresourcesItem.Add(new GridItem_NeedResourceInfo(DEFINE.GameDefine.eRESOURCE_TYPE.SILVER.GetItemSpriteName(), PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Silver, Data.BuildSilver),
                NrTSingleton<User>.Instance.Silver >= Data.BuildSilver, DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, Data.BuildFood, Data.BuildIron, Data.BuildOil, Data.BuildSilver));
            }
        }
        SetScrollView(listresourcesItem, needGridItemPrefab);
    }

    /// <summary>
    /// Calls MainUI with false while this dialog is shown; Close_End calls it again with true.
    /// </summary>
    public override void Show()
    {
        base.Show();
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
        // Empties the infinity grid by its own total data count. listGridItem itself is cleared on
        // the next CreateGrid.
        gridCarrier.RemoveRange(0, gridCarrier._dataManager._TotalDataCount);
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    #endregion

    #region Callback

    /// <summary>
    /// 그리드 아이템이 그리드의 중앙에 왔을 때
    /// </summary>
    /// <param name="centeredObject">현재 중앙에 있는 오브젝트</param>
    private void OnCenterCallback(GameObject centeredObject)
    {
        // Null centering events are ignored, so selectedCarrierData keeps its previous value.
        if (centeredObject == null)
        {
            return;
        }
        _centerObject = centeredObject;
        selectedCarrierData = centeredObject.GetComponent<GridItem_CarrierCreateItem>();
        CreateGridResources();
        UpdateUI();
        //tweenPosition에 따른 스케일 조정
        SetInitScaling();
        OnDragFinished();

        // The selected item's contiguous index from CreateGrid picks the highlighted page dot.
        pageGrid.SetReturnDot(selectedCarrierData.info.index);

    }

    #endregion

    #region InfoUpdate
    /// <summary>
    /// Starts from the not-owned state: build button and requirements shown, ownership labels
    /// hidden. It then scans owned carriers; the first whose Group matches the selection swaps to
    /// the owned state and sets Label_Having2 from the recipe's Possession text.
    /// </summary>
    private void UpdateUI()
    {
        Datas.CarrierInfoData carrier = Datas.CarrierInfo.Find(selectedCarrierData.info.carrierKind);
        if (carrier != null)
        {
            // Label
            this.ChangeMainTexture(carrier);
            this.SetText(Components.Label_Name, NTextManager.Instance.GetText(carrier.Name));
            label_grade.text = PublicUIMethod.GetSquadronGradeStringKey(carrier.Grade);
            label_grade.color = PublicUIMethod.GetColorAircraftGrade((short)carrier.Grade);
        }

        Dictionary<long, Carrier> carrierList = NrTSingleton<User>.Instance.GetCarrierList();
        Dictionary<long, Carrier>.Enumerator iter = carrierList.GetEnumerator();
        SetActive(Components.Button_Built, true);
        SetActive(Components.NeedCondition, true);

        SetActive(Components.Label_Having1, false);
        SetActive(Components.Label_Having2, false);
        while (iter.MoveNext())
        {
            Carrier ownedCarrier = iter.Current.Value;
            Datas.CarrierInfoData dat = Datas.CarrierInfo.Find(ownedCarrier.m_iCarrierKind); // 캐리어 정보.
            if (dat.Group == this.selectedCarrierData.info.group)
            {
                SetActive(Components.NeedCondition, false);
                SetActive(Components.Button_Built, false);

                SetActive(Components.Label_Having1, true);
                SetActive(Components.Label_Having2, true);
                Datas.CarrierMakeData info = Datas.CarrierMake.Find(selectedCarrierData.info.carrierKind);
                if (info != null) // 보유 캐리어
                {
                    SetText(Components.Label_Having2, NTextManager.Instance.GetText(info.Possession));
                }
                break;
            }
        }

        // Greys the build sprite and label whenever CheckResources fails. This is evaluated even
        // when the button was hidden for an owned carrier.
        builtSprite.gray = !CheckResources();
        if (builtSprite.gray)
        {
            labelBuilt.color = Color.gray;
        }
        else
        {
            labelBuilt.color = Color.white;
        }
    }
    #endregion
    #region Scaling
    /// <summary>
    /// 스케일이 커질때 애니메이션
    /// </summary>
    void OnDragFinished()
    {
        // Plays the click sound on every centering. When the centred object has a TweenScale, it
        // restarts that tween toward its own target scale over its own duration.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        TweenScale tween = _centerObject.GetComponent<TweenScale>();
        if ((bool)tween)
            TweenScale.Begin(_centerObject, tween.duration, tween.to);
    }

    /// <summary>
    /// 그리드의 모든 아이템들의 스케일 값 초기화
    /// </summary>
    void SetInitScaling()
    {
        // Skips all work when no rolled objects exist yet. Null entries are skipped, and each
        // remaining object's TweenScale is disabled and its scale set to one.
        if (gridCarrier._rollingObjManager.RollingObjList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < this.gridCarrier._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (this.gridCarrier._rollingObjManager.RollingObjList[i] == null)
            {
                continue;
            }
            TweenScale tw = gridCarrier._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
            tw.enabled = false;
            gridCarrier._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }
    #endregion
}
/// <summary>
/// Pairs an item kind with the count of it that is needed, both set by the constructor.
/// </summary>
public class NeedItemInfo
{
    public int itemKind = 0;
    public int needCount = 0;
    /// <param name="kind">Need Item Kind</param>
    /// <param name="count">Need Item Count</param>
    public NeedItemInfo(int kind, int count)
    {
        itemKind = kind;
        needCount = count;
    }
}
