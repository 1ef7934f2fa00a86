using Datas;
using ValtaNix;
using ScrollGrid;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 조합 다이얼로그
/// </summary>
public class ItemCombineDlg : UIForm
{
	public enum Components
	{
		Label_ItemName,					// 조합될 아이템 이름 Label.
		Label_ItemDetail,               // 조합될 아이템 상세 정보
		Sprite_Item,                    // 조합될 아이템

		Sprite_ItemBack,				// 조합될 아이템 백그라운드

		Grid_MixItem,					// 조합에 필요한 아이템들

		Slider_Number,					// 조합 개수 Slider.
		Button_Sprite_Minus,			// 조합 개수 감소 버튼.
		Button_Sprite_Plus,             // 조합 개수 증가 버튼.
		Input_CombineNum,               // 조합 개수 Input.
		Label_CombineNum,               // 조합 개수 Label.

		Button_Combine,					// 조합 버튼.
		Button_x,                       // 취소 버튼.
        Label_Item_Tier,                // 나올 아이템 계급
        Label_MixItem_Tier,               // 조합에 필요한 아이템 계급
    }

    UILabel  _rewarditemName;			// 보상 아이템 이름 Label.
    UILabel _rewarditemDesc;           // 보상 아이템 상세 정보
	UILabel _rewarditemTier;             // 아이템 계급
    
    UILabel                 nextItemTire;


    InfinityGrid            _gridItem;
    UISlider                _slider;                //조합 개수 Slider.
    UIInput                 _input;                 //조합 개수 Input.

    int _combKind;						// 조합 Kind 정보값
    CombineMode _mode;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        _rewarditemName = this.GetControl<UILabel>((int)Components.Label_ItemName);
        _rewarditemDesc = this.GetControl<UILabel>((int)Components.Label_ItemDetail);
		// The tier labels are bound crosswise: Label_MixItem_Tier feeds _rewarditemTier and
		// Label_Item_Tier feeds nextItemTire.
		_rewarditemTier = this.GetControl<UILabel>((int)Components.Label_MixItem_Tier);
        nextItemTire = this.GetControl<UILabel>((int)Components.Label_Item_Tier);
        _gridItem = this.GetControl<InfinityGrid>((int)Components.Grid_MixItem);
        _slider = this.GetControl<UISlider>((int)Components.Slider_Number);
        _input = this.GetControl<UIInput>((int)Components.Input_CombineNum);
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Combine, Click_Combine);
        this.BindEvent<UIButton>(Components.Button_Sprite_Minus, Click_Minus);
        this.BindEvent<UIButton>(Components.Button_Sprite_Plus, Click_Plus);
        this.BindEvent<UIButton>(Components.Button_x, Click_X);

        if (_slider != null)
        {
            // Slider changes drive the input text, the button state and the grid counts. The input
            // reacts only on submit, not on each keystroke.
            EventDelegate.Add(_slider.onChange, OnChange_Slider);
        }
        if (_input != null)
        {
            EventDelegate.Add(_input.onSubmit, OnChange_Input);
        }
    }
    
    #region Public_Func

    public override void Init()
    {
        base.Init();
        InitGrid();
    }

    public override void Open()
    {
        base.Open();
        // Clear resets _mode, so OpenWith and OpenWithMaterial must set the mode after Open.
        Clear();
    }

    public override void Close()
    {
        base.Close();
        // Close also clears the mode and kind, so anything that reads them must run before Close.
        Clear();
    }

    public void OpenWith(int combKind)
    {
        Open();
        // Must come after Open, which nulls _mode through Clear.
        _mode = new CombineMode_Item();
        UpdateData(combKind);
    }
    


    #endregion
    #region Update_UI


    void UpdateData(int combKind)
    {
        _combKind = combKind;
        // The kind is stored even when there is no mode, but nothing is shown.
        if (_mode == null) return;

        // 조합 확인.
        SetRewardItem(_mode.GetRewardItem(_combKind));

        // 스크롤 그리드 갱신.
        SetNeedItem(_mode.GetNeedItems(_combKind), 1);

		// 슬라이드 갱신.
		if (_mode.CanCombine(1, _combKind))
        {
            // Starts at one combination when the inventory covers it, otherwise at zero.
            SetSlider(1);
        }
        else
        {
            SetSlider(0);
        }
    }

    /// <summary>
    /// 조합할 아이템 세팅
    /// </summary>
    /// <param name="iteminfo"></param>
    void SetRewardItem( ItemInfoData iteminfo )
    {
        if ( iteminfo == null )
        {
            return;
        }
        SetSprite( Components.Sprite_Item, iteminfo.IconAtlas, iteminfo.Icon );

        // 계급 확인.
        if ( nextItemTire != null )
        {
            nextItemTire.text = PublicUIMethod.GetSquadronGradeStringKey(iteminfo.Grade);
            nextItemTire.color = TierColorInfo.GetTextColor(iteminfo.Grade);
        }

        // 이름 확인.
        if ( _rewarditemName != null )
        {
            _rewarditemName.text = NTextManager.Instance.GetText( iteminfo.Name );
        }

        // 설명 확인.
        if ( _rewarditemDesc != null )
        {
            _rewarditemDesc.text = NTextManager.Instance.GetText( iteminfo.Instruction );
        }
    }
    /// <summary>
    /// 요구 아이템들을 세팅.
    /// </summary>
    /// <param name="needItems"></param>
    /// <param name="usecount"></param>
    void SetNeedItem(List<Item> needItems, int usecount)
    {
        if (_gridItem == null) return;
        if (needItems == null || needItems.Count == 0) return;

        var gridlist = new List<object>();
        for (int i = 0; i < needItems.Count; i++)
        {
            // Each cell starts with a count of 1 next to its need per combination; UpdateGrid
            // rewrites the count later.
            gridlist.Add(new GridItem_CombinationItemInfo(needItems[i].kind, usecount, needItems[i].num));
        }
        // Inserted at index 0 into a grid that Clear emptied during Open.
        _gridItem.InsertRange(0, gridlist);

        // 애니메이션은 보이는 아이템 개수 절반을 옮긴 것.
        if (gridlist.Count < 4) _gridItem.JumpOnTarget(gridlist.Count / 2, true, true);
    }
    /// <summary>
    /// 슬라이드 갱신.
    /// </summary>
    /// <param name="usecount"></param>
    void SetSlider(int usecount)
    {
        if (_slider != null)
        {
            // The position is scaled against the current affordable maximum, so _mode and
            // _combKind must already be set.
            _slider.value = PublicUIMethod.SliderValueFrom0(usecount, GetSliderMaxCount());
        }
    }

    /// <summary>
    /// 그리드 초기화.
    /// </summary>
    void InitGrid()
    {
        if (_gridItem == null) return;

        // The template is renamed, given the cell behaviour and hidden before Init receives it as
        // the item template.
        _gridItem._serializeInfo.item.name = "GridItem_CombinationItem";
        _gridItem._serializeInfo.item.AddComponent<GridItem_CombinationItem>();
        _gridItem._serializeInfo.item.SetActive(false);
        _gridItem.Init(new List<object>(), _gridItem._serializeInfo.item);
    }
    /// <summary>
    /// 그리드 갱신.
    /// </summary>
    /// <param name="usecount"></param>
    void UpdateGrid(int usecount)
    {
        if (_gridItem == null) return;

        // Every ingredient cell takes the chosen count, so its shown requirement follows the
        // slider.
        for (int i = 0; i < _gridItem._dataManager._TotalDataList.Count; i++)
        {
            var gi = _gridItem._dataManager._TotalDataList[i] as GridItem_CombinationItemInfo;
            if (gi != null)
            {
                // 재료는 업데이트.
                gi.ItemCount = usecount;
                gi.Update();
            }
        }
    }

    /// <summary>
    /// 데이터 지우기.
    /// </summary>
    void Clear()
    {
        _combKind = 0;
        _mode = null;
        _gridItem.Clear();
    }

    #endregion
    #region Update_Button
/// <summary>
    /// 조합 버튼 클릭.
    /// </summary>
    /// <param name="sender"></param>
    void Click_Combine(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // The count comes from the slider, not the input text. Combine rechecks the inventory
        // before sending.
        int usecount = PublicUIMethod.SliderCountFrom0ForItemCombineDlg(_slider.value, GetSliderMaxCount());
        if (_mode != null )
        {
            _mode.Combine(usecount, _combKind);
        }
        // Closes whether or not a request was sent. It must come after Combine because Close
        // clears the mode and kind.
        Close();
    }
    /// <summary>
    /// 조합하기 버튼 상태 갱신.
    /// </summary>
    /// <param name="usecount"></param>
    void UpdateButton(int usecount)
    {
        // The button stays disabled at a count of zero. Graying and the collider are switched
        // together so the look matches clickability.
        bool spcombtn_enable = false;  // 조합.

        // 조합 개수가 있을 때.
        if (usecount > 0)
        {
            spcombtn_enable = _mode.CanCombine(usecount, _combKind);
        }

        SetSpriteGray(Components.Button_Combine, !spcombtn_enable);
        SetEnableCollider(Components.Button_Combine, spcombtn_enable);
    }
    /// <summary>
    /// 빼기 버튼 클릭
    /// </summary>
    /// <param name="sender"></param>
    void Click_Minus(GameObject sender)
    {
        int maxcombine = GetSliderMaxCount();
        // Reads the input text, which OnChange_Slider and OnChange_Input keep as a plain integer.
        int slidercount = int.Parse(_input.value);
        PublicUIMethod.SliderButtonMinus0(_slider, maxcombine, slidercount);
    }
    /// <summary>
    /// 더하기 버튼 클릭.
    /// </summary>
    /// <param name="sender"></param>
    void Click_Plus(GameObject sender)
    {
        int maxcombine = GetSliderMaxCount();
        int slidercount = int.Parse(_input.value);
        PublicUIMethod.SliderButtonPlus0(_slider, maxcombine, slidercount);
    }
    void OnChange_Slider()
    {
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
        int usecount = PublicUIMethod.SliderCountFrom0ForItemCombineDlg( _slider.value, GetSliderMaxCount());

        if (usecount == 0)
        {
            // Snaps the slider fully left when the count works out to zero.
            _slider.value = 0.0f;
        }

        // 갱신.
        if ( _input != null )
        {
            _input.value = string.Format("{0}", usecount);
        }

        UpdateButton(usecount);
        UpdateGrid(usecount);
    }

    /// <summary>
    /// Input 변경시 이벤트.
    /// </summary>
    void OnChange_Input()
    {
        // Non-numeric text falls back to 0, then the value is clamped to 0..max. For example, 50
        // with a max of 3 becomes 3.
        int usecount = 0;
        try
        {
            usecount = int.Parse(_input.value);
        }
        catch ( System.Exception )
        {

        }

        usecount = Mathf.Clamp(usecount, 0, GetSliderMaxCount());
        _input.value = string.Format("{0}", usecount);
        // Moving the slider raises OnChange_Slider, which updates the button and the grid.
        _slider.value = PublicUIMethod.SliderValueFrom0(usecount, GetSliderMaxCount());
	}
    void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    #endregion

    #region Util Func

    /// <summary>
    /// Returns 0 when no mode is set, as after Clear.
    /// </summary>
    int GetSliderMaxCount()
    {
        int maxCount = 0;
        if (_mode != null)
        {
            maxCount = _mode.GetMaxCount(_combKind);
        }
        return maxCount;
    }
    #endregion


    // 분해 UI에서 조합 부분 UI를 openwith 함수에서 구분해서 따로따로 모드를 생성 하기 위한 함수,
    // 예를 들면 아이템 조합, 재료 조합
    public void OpenWithMaterial(int materialkind)
    {
        // Same order as OpenWith: Open clears the mode, then the material mode is set.
        Open();
        _mode = new CombineMode_Material();
        UpdateData(materialkind);
    }
}
