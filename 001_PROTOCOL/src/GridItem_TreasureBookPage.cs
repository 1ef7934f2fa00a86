/*
 * Shows one page of a treasure collection book. SetGridData stores the row data, clears and
 * rebuilds one Treasure entry per collection position in InitTreasures, then calls UpdateData.
 * InitTreasures also shows only the page root for the row's set. UpdateData deactivates and
 * refreshes every entry, then activates the entries whose positions match treasure items in the
 * inventory. Entries are keyed by 1-based position. Sprites and page roots are found by integer
 * offsets into the Components enum.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;

public class GridItem_TreasureBookPage : InfinityGridItem
{
    /// <summary>
    /// Members are grouped by kind (names, levels, EXP sliders, treasures, sprites), five per set,
    /// in the order Holy, Musket, Lady, Sun, Gold, Eastern. GetTreasure, EnableAllPages and
    /// EnablePage reach members by integer offset, so inserting or reordering members changes which
    /// control they reach.
    /// </summary>
    public enum Components
    {
        Button_Return,
        Label_Holy_Name_1,
        Label_Holy_Name_2,
        Label_Holy_Name_3,
        Label_Holy_Name_4,
        Label_Holy_Name_5,
        Label_Musket_Name_1,
        Label_Musket_Name_2,
        Label_Musket_Name_3,
        Label_Musket_Name_4,
        Label_Musket_Name_5,
        Label_Lady_Name_1,
        Label_Lady_Name_2,
        Label_Lady_Name_3,
        Label_Lady_Name_4,
        Label_Lady_Name_5,
        Label_Sun_Name_1,
        Label_Sun_Name_2,
        Label_Sun_Name_3,
        Label_Sun_Name_4,
        Label_Sun_Name_5,
        Label_Gold_Name_1,
        Label_Gold_Name_2,
        Label_Gold_Name_3,
        Label_Gold_Name_4,
        Label_Gold_Name_5,
        Label_Eastern_Name_1,
        Label_Eastern_Name_2,
        Label_Eastern_Name_3,
        Label_Eastern_Name_4,
        Label_Eastern_Name_5,
        Label_Level_Holy_1,
        Label_Level_Holy_2,
        Label_Level_Holy_3,
        Label_Level_Holy_4,
        Label_Level_Holy_5,
        Label_Level_Musket_1,
        Label_Level_Musket_2,
        Label_Level_Musket_3,
        Label_Level_Musket_4,
        Label_Level_Musket_5,
        Label_Level_Lady_1,
        Label_Level_Lady_2,
        Label_Level_Lady_3,
        Label_Level_Lady_4,
        Label_Level_Lady_5,
        Label_Level_Sun_1,
        Label_Level_Sun_2,
        Label_Level_Sun_3,
        Label_Level_Sun_4,
        Label_Level_Sun_5,
        Label_Level_Gold_1,
        Label_Level_Gold_2,
        Label_Level_Gold_3,
        Label_Level_Gold_4,
        Label_Level_Gold_5,
        Label_Level_Eastern_1,
        Label_Level_Eastern_2,
        Label_Level_Eastern_3,
        Label_Level_Eastern_4,
        Label_Level_Eastern_5,
        Slider_Holy_EXP_1,
        Slider_Holy_EXP_2,
        Slider_Holy_EXP_3,
        Slider_Holy_EXP_4,
        Slider_Holy_EXP_5,
        Slider_Musket_EXP_1,
        Slider_Musket_EXP_2,
        Slider_Musket_EXP_3,
        Slider_Musket_EXP_4,
        Slider_Musket_EXP_5,
        Slider_Lady_EXP_1,
        Slider_Lady_EXP_2,
        Slider_Lady_EXP_3,
        Slider_Lady_EXP_4,
        Slider_Lady_EXP_5,
        Slider_Sun_EXP_1,
        Slider_Sun_EXP_2,
        Slider_Sun_EXP_3,
        Slider_Sun_EXP_4,
        Slider_Sun_EXP_5,
        Slider_Gold_EXP_1,
        Slider_Gold_EXP_2,
        Slider_Gold_EXP_3,
        Slider_Gold_EXP_4,
        Slider_Gold_EXP_5,
        Slider_Eastern_EXP_1,
        Slider_Eastern_EXP_2,
        Slider_Eastern_EXP_3,
        Slider_Eastern_EXP_4,
        Slider_Eastern_EXP_5,

        Treasure_Holy_1,
        Treasure_Holy_2,
        Treasure_Holy_3,
        Treasure_Holy_4,
        Treasure_Holy_5,
        Treasure_Musket_1,
        Treasure_Musket_2,
        Treasure_Musket_3,
        Treasure_Musket_4,
        Treasure_Musket_5,
        Treasure_Lady_1,
        Treasure_Lady_2,
        Treasure_Lady_3,
        Treasure_Lady_4,
        Treasure_Lady_5,
        Treasure_Sun_1,
        Treasure_Sun_2,
        Treasure_Sun_3,
        Treasure_Sun_4,
        Treasure_Sun_5,
        Treasure_Gold_1,
        Treasure_Gold_2,
        Treasure_Gold_3,
        Treasure_Gold_4,
        Treasure_Gold_5,
        Treasure_Eastern_1,
        Treasure_Eastern_2,
        Treasure_Eastern_3,
        Treasure_Eastern_4,
        Treasure_Eastern_5,
        Treasure_End,

        Sprite_Holy_1,
        Sprite_Holy_2,
        Sprite_Holy_3,
        Sprite_Holy_4,
        Sprite_Holy_5,
        Sprit_Musket_1,
        Sprit_Musket_2,
        Sprit_Musket_3,
        Sprit_Musket_4,
        Sprit_Musket_5,
        Sprite_Lady_1,
        Sprite_Lady_2,
        Sprite_Lady_3,
        Sprite_Lady_4,
        Sprite_Lady_5,
        Sprite_Sun_1,
        Sprite_Sun_2,
        Sprite_Sun_3,
        Sprite_Sun_4,
        Sprite_Sun_5,
        Sprite_Gold_1,
        Sprite_Gold_2,
        Sprite_Gold_3,
        Sprite_Gold_4,
        Sprite_Gold_5,
        Sprite_Eastern_1,
        Sprite_Eastern_2,
        Sprite_Eastern_3,
        Sprite_Eastern_4,
        Sprite_Eastern_5,

        Holy,
        Musket,
        Lady,
        Sun,
        Gold,
        Eastern
    }

    /// <summary>
    /// Row data taken from obj[1]. It is null before the first SetGridData, after OnClear, or when
    /// obj[1] is another type, and then InitTreasures and UpdateData do nothing.
    /// </summary>
    public GridItem_TreasureBookPageInfo _info;
    private Dictionary<int, Treasure> _treasures = new Dictionary<int, Treasure>();

    /// <summary>
    /// Returns 0 when there is no row data. UpdateData uses this value to look up the collection.
    /// </summary>
    public int SetKind
    {
        get
        {
            if( _info != null )
            {
                return _info.setKind;
            }

            return 0;
        }
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    /// <summary>
    /// obj must hold at least two elements. The clear must come before InitTreasures, because
    /// InitTreasures uses Dictionary.Add, which throws on a key that is already present.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        _info = obj[1] as GridItem_TreasureBookPageInfo;

        // 트레저
        _treasures.Clear();
        InitTreasures();
        UpdateData();
    }

    /// <summary>
    /// Public pass-through to the inherited lookup, so code holding this page can reach its
    /// controls by enum member. The two wrappers below do the same for event binding and game
    /// objects.
    /// </summary>
    public T GetPageControl<T>(System.Enum pEnum) where T : Component
    {
        return GetControl<T>(pEnum);
    }

    public void PageBindEvent<T>(System.Enum pEnum, EventDelegate.Callback pCallBack) where T : Component
    {
        BindEvent<T>( pEnum, pCallBack );
    }

    public GameObject GetPageGameObject( System.Enum pEnum )
    {
        return GetGameObject( pEnum );
    }

    /// <summary>
    /// Only the row data is dropped. The Treasure entries stay until the next SetGridData clears
    /// them.
    /// </summary>
    public override void OnClear()
    {
        _info = null;
    }

    /// <summary>
    /// Because every entry is first reset to inactive, a treasure no longer in the inventory ends
    /// up inactive after this runs.
    /// </summary>
    public void UpdateData()
    {
        if( _info == null )
        {
            return;
        }
        

        ActivateAllTreasure( false );
        UpdateAllTreasure();

        // 활성화 시키기
        List<TreasureInventory.TreasureItem> treasureList = NrTSingleton<Inventory>.Instance.GetTreasureItems();
        // An item is skipped when it is null, unknown to Datas.ItemInfo, or not TYPE_TREASURE. The
        // collection for SetKind is looked up once per item; if it is missing, nothing is
        // activated.
        for (int i = 0; i < treasureList.Count; ++i)
        {
            if( treasureList[i] == null )
            {
                continue;
            }

            int kind = treasureList[i].Kind;

            Datas.ItemInfoData itemInfo  = Datas.ItemInfo.Find(kind);
            if( itemInfo == null )
            {
                continue;
            }

            if (itemInfo.Type != ITEM_TYPE.TYPE_TREASURE)
            {
                continue;
            }

            Datas.TreasureCollectionInfoData treasureCollectionInfoData = Datas.TreasureCollectionInfo.FindBySetKind(SetKind);
            if( treasureCollectionInfoData == null )
            {
                continue;
            }

            // Positive results are used as entry keys and results of 0 or below are skipped. A key
            // with no entry is ignored by ActivateTreasure.
            int positionIdx = treasureCollectionInfoData.GetPositionIndex(kind);
            if (positionIdx > 0)
            {
                ActivateTreasure(positionIdx, true);
            }
        }
    }

    public void UpdateBuffInfo()
    {
        
    }

    /// <summary>
    /// Needs row data, because _info is dereferenced. position is an offset from the set's first
    /// sprite: setKind 2 with position 3 gives Sprite_Holy_1 + 5 + 3, which is Sprit_Musket_4.
    /// Returns null when no UISprite is bound there.
    /// </summary>
    public GameObject GetTreasure(int position)
    {
        int spriteEnum = (int)Components.Sprite_Holy_1 + (_info.setKind - 1) * 5 + position;
        UISprite sprite = GetControl<UISprite>((Components)spriteEnum);
        if (null == sprite)
        {
            return null;
        }

        return sprite.gameObject;
    }

    /// <summary>
    /// Does nothing when no entry exists for the key. ActivateTreasure below behaves the same way.
    /// </summary>
    public void UpdateTreasure(int setPosition)
    {
        if (_treasures.ContainsKey(setPosition))
        {
            _treasures[setPosition].UpdateData();
        }
    }

    public void ActivateTreasure(int treasureNum, bool isActive)
    {
        if( _treasures.ContainsKey( treasureNum ) )
        {
            _treasures[treasureNum].Activate(isActive);
        }
    }

    //==================================================================================================================
    //==================================================================================================================

    // 활성화 시킨다
    public void ActivateAllTreasure(bool isActive)
    {
        Dictionary<int, Treasure>.Enumerator iter2 = _treasures.GetEnumerator();
        while(iter2.MoveNext()){
            iter2.Current.Value.Activate(isActive);
        }
    }

    // 보물을 초기화한다. 
    private void InitTreasures()
    {
        if( _info == null )
        {
            return; 
        }

        // Hiding every page root first means only the current set's page stays visible, even when
        // this item was last used for another set.
        EnableAllPages(false);
        EnablePage(_info.setKind, true);

        // 트레저 세트 타입, 포지션에 따른 트레저 처리
        Datas.TreasureCollectionInfoData setInfo = Datas.TreasureCollectionInfo.FindBySetKind(_info.setKind);
        if( setInfo != null )
        {
            for (int i = 0; i < setInfo.PositionLength; ++i)
            {
                // Keys run from 1 to PositionLength, while GetPosition takes a 0-based index. For
                // example, five positions give keys 1 to 5, built from GetPosition(0) through
                // GetPosition(4).
                _treasures.Add(i + 1, new Treasure(setInfo.GetPosition(i), _info.setKind, i + 1, this ));
            }
        }
    }

    // 보물 갱신
    private void UpdateAllTreasure()
    {
        // UpdateData calls this after ActivateAllTreasure(false) and before it activates owned
        // positions.
        Dictionary<int, Treasure>.Enumerator iter2 = _treasures.GetEnumerator();
        while (iter2.MoveNext())
        {
            iter2.Current.Value.UpdateData();
        }
    }

    private void EnableAllPages( bool enable )
    {
        // The number of collection sets sets how many page roots from Holy onward are toggled. It
        // must not exceed the six roots Holy through Eastern.
        int size = Datas.TreasureCollectionInfo.Length;
        for (int i = 0; i < size; ++i)
        {
            GetGameObject((Components)((int)Components.Holy + i)).SetActive(enable);
        }
    }

    private void EnablePage(int index, bool enable)
    {
        // index is the 1-based set kind: kind 1 gives Holy, and kind 4 gives Sun.
        GetGameObject((Components)((int)Components.Holy + index - 1)).SetActive(enable);
    }
    //==================================================================================================================

    public void Click_Button()
    {
    }
}
