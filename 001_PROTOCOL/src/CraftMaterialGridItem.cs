/*
 * Drives one reusable grid row that shows up to four crafting materials from an ItemGridItemInfo.
 * SetGridData fills each slot with its icon, count, tooltip and new-item marker, and hides the
 * parts of empty slots. Clicking a filled slot records it in itemIndex and opens the item popup.
 * The combine button consults the CombineMode_Material instance, which decides whether the
 * selected material can be combined, and opens ItemCombineDlg if so. The Components enum ordinals
 * double as slot offsets, so every per-slot lookup is a group's first member plus the slot number.
 */
using Datas;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 재료 그리드 아이템.
/// </summary>
public class CraftMaterialGridItem : InfinityGridItem
{
    #region Member Variables

    /// <summary>컴포넌트 열거자.</summary>
    public enum Components
    {
        /// <summary>
        /// Each group of four must stay contiguous and in slot order, because the code reaches slot
        /// i as the group's _0 member plus i; reordering or inserting inside a group would redirect
        /// those lookups.
        /// </summary>
        Button_Item_Material_0,
        Button_Item_Material_1,
        Button_Item_Material_2,
        Button_Item_Material_3,
        Sprite_ItemImage_Material_0,
        Sprite_ItemImage_Material_1,
        Sprite_ItemImage_Material_2,
        Sprite_ItemImage_Material_3,
        Label_ItemNum_Material_0,
        Label_ItemNum_Material_1,
        Label_ItemNum_Material_2,
        Label_ItemNum_Material_3,

        Label_Material_tier_0,
        Label_Material_tier_1,
        Label_Material_tier_2,
        Label_Material_tier_3,

        Sprite_Item_Material_Select_0,
        Sprite_Item_Material_Select_1,
        Sprite_Item_Material_Select_2,
        Sprite_Item_Material_Select_3,
        /// <summary>
        /// SetNewItem addresses these as New8 plus the slot index, so New8 through New11 belong to
        /// slots 0 through 3.
        /// </summary>
        New8,
        New9,
        New10,
        New11,

        Label_ItemTitle,
        Label_ItemExplanation,
        Sprite_SelectFrame_0,
        Sprite_SelectFrame_1,
        Sprite_SelectFrame_2,
        Sprite_SelectFrame_3,

        Sprite_MaterialBack_0,
        Sprite_MaterialBack_1,
        Sprite_MaterialBack_2,
        Sprite_MaterialBack_3,

        Button_combine,
    }

    #endregion // Member Variables

    #region Variables

    /// <summary> 선택된 아이템 인덱스 </summary>
    private int     itemIndex;
    /// <summary>
    /// Set to true only when a click selects a different slot from the previous one;
    /// Update_ExtensionWindow reads it to decide between opening and toggling.
    /// </summary>
    private bool isNewItem = false;

    /// <summary> 아이템 정보 </summary>
    private ItemGridItemInfo info;

    private GameObject[] _newEffect = new GameObject[4];

    /// <summary>
    /// Its CanCombine(1, kind) result decides both whether the combine button is shown and whether
    /// a click on it proceeds.
    /// </summary>
    private CombineMode_Material testmode = new CombineMode_Material();

    /// <summary>
    /// Tint applied to the back sprite of every slot that holds a known material.
    /// </summary>
    private UnityEngine.Color32 defaultColor = new UnityEngine.Color32(0x54, 0x53, 0x4E, 0xFF);
    #endregion // Variables

    #region Properties

    #endregion Properties

    /// <summary> 컴포넌트 찾기 </summary>
    public override void    BindControls() { base.BindControls(); BindControl<Components>(); }
    /// <summary> 컴포넌트 이벤트  </summary>
    protected override void BindEvents() {
        base.BindEvents();

        BindEvent<UIButton>(Components.Button_Item_Material_0, Click_Item1);
        BindEvent<UIButton>(Components.Button_Item_Material_1, Click_Item2);
        BindEvent<UIButton>(Components.Button_Item_Material_2, Click_Item3);
        BindEvent<UIButton>(Components.Button_Item_Material_3, Click_Item4);
        
        BindEvent<UIButton>(Components.Button_combine, Click_Combination);
    }

    /// <summary> 초기화 </summary>
    public override void    OnClear()  { 
        // Only drops the references held in _newEffect.
        ReleaseEffect();

    
    }

    /// <summary> 데이터 설정 하기 </summary>
    public override void    SetGridData(object[] obj)  {
        // Grid items are reused between rows, so every slot's image and count are re-enabled first
        // and the loop below hides only the ones that are empty in this data.
        base.SetGridData(obj);

        this.SetActive(Components.Sprite_ItemImage_Material_0, true);
        this.SetActive(Components.Label_ItemNum_Material_0, true);
        this.SetActive(Components.Sprite_ItemImage_Material_1, true);
        this.SetActive(Components.Label_ItemNum_Material_1, true);
        this.SetActive(Components.Sprite_ItemImage_Material_2, true);
        this.SetActive(Components.Label_ItemNum_Material_2, true);
        this.SetActive(Components.Sprite_ItemImage_Material_3, true);
        this.SetActive(Components.Label_ItemNum_Material_3, true);

        // Clear all four new markers, so a marker left from the previous row's data is not kept.
        for (int i = 0; i < 4; i++)
        {
            SetNewItem(i, false);
        }

        // The row info is expected at obj[1]; it is kept in info for the click and combine
        // handlers.
        info = obj[1] as ItemGridItemInfo;
        for (int i = 0; i < info.items.Length; ++i)
        {
            // 비어있는 칸이면 전부 제거
            if (info.items[i].kind <= 0)
            {
                // A kind of zero or less marks an empty slot: its icon, count, select sprite and
                // tier label are hidden.
                this.SetActive((Components)((int)Components.Sprite_ItemImage_Material_0 + i), false);
                this.SetActive((Components)((int)Components.Label_ItemNum_Material_0 + i), false);
                this.SetActive((Components)((int)Components.Sprite_Item_Material_Select_0 + i), false);
                this.SetActive((Components)((int)Components.Label_Material_tier_0 + i), false);
            }
            else
            {
                // 아이콘
                Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(info.items[i].kind);
           
                // If the kind is not found in ItemInfo, the slot keeps its enabled icon and count
                // without new content and gets no tooltip.
                if (itemInfoData != null)
                {
                    UIAtlas   atlas    = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
                    if (atlas != null)
                    {
                        this.SetSprite((Components)((int)Components.Sprite_ItemImage_Material_0 + i), atlas,itemInfoData.Icon);

                    }

                    this.SetText((Components)((int)Components.Label_ItemNum_Material_0 + i), info.items[i].num.ThousandSeparateString());
                    // The tier text and color are still set, but the label is left hidden.
                    this.SetActive((Components)((int)Components.Label_Material_tier_0 + i), false);
                    this.SetText((Components)((int)Components.Label_Material_tier_0 + i), PublicUIMethod.GetSquadronGradeStringKey(itemInfoData.Grade));
                    this.GetControl<UILabel>((Components)((int)Components.Label_Material_tier_0 + i)).color = TierColorInfo.GetTextColor(itemInfoData.Grade);

                    this.GetControl<UISprite>((Components)((int)Components.Sprite_MaterialBack_0 + i)).color = defaultColor;
                }

                if (itemInfoData != null) this.SetSpriteTooltip((Components)((int)Components.Sprite_ItemImage_Material_0 + i), (Components)((int)Components.Button_Item_Material_0 + i), itemInfoData.Icon, itemInfoData.Kind, null);
            }

            // Runs for every slot, empty ones included, asking the inventory whether that material
            // kind is flagged as new.
            SetNewItem(i, NrTSingleton<Inventory>.Instance.IsNewMaterial(info.items[i].kind));
        }
    }//end fun

    /// <summary> 아이템 선택되었을 때 </summary>
    private void    OnSelectItem()    {
        MainItemPopupDlg dlg = UIFormManager.Instance.GetUIForm<MainItemPopupDlg>("MainItemPopupDlg", "UI Root");
        if (dlg != null)
        {
            dlg.SetItemInfoData(info.items[itemIndex]);
            dlg.Open();
        }
    }

    private void Update_ExtensionWindow()
    {
        // A newly chosen slot always opens the window with fresh data; reselecting the same slot
        // toggles it instead, e.g. clicking slot 2 twice opens then closes it.
        if (isNewItem == true)
        {
            SetExtensionWindow(true, 0);
            Update_ExtensionWindowData();
        }
        else
        {
            if (ExtensionWindow.gameObject.activeSelf == true)
            {
                SetExtensionWindow(false, 0);
            }
            else
            {
                SetExtensionWindow(true, 0);
                Update_ExtensionWindowData();
            }
        }
    }//end fun

    #region Item Extensions
    private void Update_ExtensionWindowData()
    {
        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(this.info.items[itemIndex].kind);
        if (itemInfoData != null)
        {
            this.SetText(Components.Label_ItemTitle, ValtaNix.NTextManager.Instance.GetText(itemInfoData.Name));
            this.SetText(Components.Label_ItemExplanation, ValtaNix.NTextManager.Instance.GetText(itemInfoData.Instruction));
        }

        // All four frames are hidden first, so only the frame for itemIndex ends up visible; an
        // index outside 0 to 3 leaves none shown.
        this.SetActive(Components.Sprite_SelectFrame_0, false);
        this.SetActive(Components.Sprite_SelectFrame_1, false);
        this.SetActive(Components.Sprite_SelectFrame_2, false);
        this.SetActive(Components.Sprite_SelectFrame_3, false);

        switch (itemIndex)
        {
            case 0:
                this.SetActive(Components.Sprite_SelectFrame_0, true);
            break;
            case 1:
                this.SetActive(Components.Sprite_SelectFrame_1, true);
            break;
            case 2:
                this.SetActive(Components.Sprite_SelectFrame_2, true);
            break;
            case 3:
                this.SetActive(Components.Sprite_SelectFrame_3, true);
            break;
        }

        // The combine button is re-evaluated each time the window's data is refreshed for the
        // selected material.
        CheckButtonEnable();
    }//end fun

    private void CheckButtonEnable()
    {
        ShowCombineButton(testmode.CanCombine(1, info.items[itemIndex].kind));
    }//end fun

    private void    ShowCombineButton(bool enable) {
        this.SetActive(Components.Button_combine, enable);
    }

    #endregion Item Extensions

    /// <summary>
    /// The click sound plays before any check, so clicks on empty slots are still audible.
    /// </summary>
    private void    ClickItem(int index){
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject,
                                        "ui_common_click",
                                        AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
        int itemkind = info.items[index].kind;
        if (index < 0 || index > 4)
            return;

        // Empty slots (kind zero or less) are ignored, leaving the current selection unchanged.
        if (info.items[index].kind <= 0)
            return;

        SetItemIndex(index);

        OnSelectItem();
    }//end fun

    /// <summary>
    /// 선택되었는지 체크한다.
    /// </summary>
    private void    SetItemIndex(int pIndex) {
        // The comparison must happen before the assignment; since itemIndex starts at 0, a first
        // click on slot 0 yields isNewItem false.
        if (itemIndex != pIndex)
        {
            isNewItem = true;
        }
        else
        {
            isNewItem = false;
        }

        itemIndex = pIndex;
    }

    /// <summary>
    /// 아이템 new 삭제 프로토콜.
    /// </summary>
    /// <param name="kinds"></param>
    void    SEND_SERVER_NEWITEM_DELETE_REQ(System.Collections.Generic.List<int> kinds) {
        // The shared builder is passed to SendBytes through createRequest, which builds the request with
        // the given kinds as a vector.
        FlatBuffers.FlatBufferBuilder flatBufferBuilder = FlatBuffers.NFlatBufferBuilder.FBB;
        // Deferred builder callback: the request is created with the builder that SendBytes uses.
        System.Func<object> createRequest = () =>
        {
            var Protocol = PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ.CreateGS_NEWITEM_DELETE_REQ(flatBufferBuilder,
            PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ.CreateItemKindVector(flatBufferBuilder, kinds.ToArray()));

            return Protocol;
        };

        // The same packet ID is passed for both ID arguments.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_NEWITEM_DELETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_NEWITEM_DELETE_REQ, createRequest);
    }//end fun

    private void    ReleaseEffect()
    {
        for (int i = 0; i < _newEffect.Length; i++)
        {
            if (_newEffect[i] != null)
            {
                _newEffect[i] = null;
            }
        }
    }


    private void    SetNewItem(int index, bool isnew)
    {
        // A slot's new state drives two objects together: its select sprite and its New8-based
        // marker.
        SetActive((Components)((int)Components.Sprite_Item_Material_Select_0 + index), isnew);
        SetActive((Components)((int)Components.New8 + index), isnew);
    }


    #region Events
    /// <summary> 0번째 아이템 버튼 클릭 </summary>
    private void    Click_Item1()    { ClickItem(0); }
    /// <summary> 1번째 아이템 버튼 클릭 </summary>
    private void    Click_Item2()    { ClickItem(1); }
    /// <summary> 2번째 아이템 버튼 클릭 </summary>
    private void    Click_Item3()    { ClickItem(2); }
    /// <summary> 3번째 아이템 버튼 클릭 </summary>
    private void    Click_Item4()    { ClickItem(3); }



    /// <summary>
    /// 조합 버튼 클릭
    /// </summary>
    private void    Click_Combination() {
        // CanCombine is checked again at click time; if it now fails, the button is hidden instead
        // of opening the dialog.
        if (testmode.CanCombine(1, info.items[itemIndex].kind) == true)
        {
            ItemCombineDlg itemCombineDlg = UIFormManager.Instance.GetUIForm<ItemCombineDlg>("ItemCombineDlg", "UI Root");
            if (itemCombineDlg != null) { itemCombineDlg.OpenWithMaterial(info.items[itemIndex].kind); }
        }
        else
        {
            ShowCombineButton(false);
        }
    }

    #endregion Button Clic

    public ItemGridItemInfo GetInfo() { return info; }
    /// <summary>
    /// The int is cast straight to Components, so it is an enum ordinal, e.g. 0 is
    /// Button_Item_Material_0 and 4 is Sprite_ItemImage_Material_0.
    /// </summary>
    public GameObject GetItemControl(int index)  { return GetGameObject((Components)index);   }
}//end class
