/*
 * Shows one army entry with an adjustable count, in a selected layout when the count is positive
 * and an available layout otherwise. OnData fills the names and type icons, then DetailUpdate
 * writes the count into both labels, both inputs and the gauge. Plus and minus buttons, submitted
 * input text and gauge changes all go through UpdateDataValue. That method clamps the request and
 * raises OnUpdateDetail with the clamped value and its difference from the current one.
 * UpdateDataValue changes neither mData.value nor the display; those change only when DetailUpdate
 * is called with a count.
 */
using System.Collections.Generic;
using ValtaNix;
using UnityEngine;

using Datas;
using DEFINE;

public class GridItem_DetailRand : JCGridItem
{
    GridItem_DetailRandData mData;

    /// <summary>
    /// Subscribers receive this item, the pair (kind, clamped value) and the signed change from the
    /// current value.
    /// </summary>
    public event DetailArmySelectHandler OnUpdateDetail;

    public delegate void DetailArmySelectHandler(GridItem_DetailRand randGridItem, KeyValuePair<int, int> armyPair, int diffValue);

    /// <summary>
    /// When true, UpdateDataValue recolours the gauge sprite: maxValuecolor above minValue, and
    /// minValuecolor at minValue.
    /// </summary>
    public bool useValueColor = false;

    Color maxValuecolor = new Color(0, 0.5f, 1.0f);
    Color minValuecolor = new Color(0.5f, 0.5f, 0.5f);


    /// <summary>
    /// Reads mData, so it is valid only after OnData.
    /// </summary>
    public int ArmyKind { get { return mData.kind; } }

    GameObject Detail_Army_Selected;

    UISlider Unit_Gauge;
    UISprite sprite_Gauge;

    UIInput Selected_Info_Input;
    UILabel Selected_Info_Label_Name;
    UILabel Selected_Info_Label_Number_Write;

    UILabel Selected_Itembox_Label_Tier;
    UISprite Selected_Itembox_Unit;
    UISprite Selected_Itembox_Type;

    GameObject Detail_Army_Able;

    UIInput Able_Info_Input;
    UILabel Able_Info_Label_Name;
    UILabel Able_Info_Label_Number_Write;

    UILabel Able_Info_Itembox_Label_Tier;
    UISprite Able_Info_Itembox_Unit;
    UISprite Able_Info_Itembox_Type;

    enum Components
    {
        DetailButton,

        Unit_Gauge,

        Detail_Army_Selected,

        Selected_Info_Input,
        Selected_Info_Label_Name,
        Selected_Info_Btn_Number_Write,
        Btn_Minus,
        Btn_Plus,
        Selected_Info_Label_Number_Write,

        Selected_Itembox_Label_Tier,
        Selected_Itembox_Unit,
        Selected_Itembox_Type,

        Detail_Army_Able,

        Able_Info_Input,
        Able_Info_Label_Name,
        Able_Info_Btn_Number_Write,
        Able_Info_Btn_Minus,
        Able_Info_Btn_Plus,
        Able_Info_Label_Number_Write,

        Able_Itembox_Label_Tier,
        Able_Itembox_Unit,
        Able_Itembox_Type,

        /// <summary>
        /// Bound to sprite_Gauge, the sprite that is recoloured when useValueColor is set.
        /// </summary>
        Gauge,
    }

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();

        Detail_Army_Selected = GetGameObject(Components.Detail_Army_Selected);

        Selected_Info_Input = GetControl<UIInput>(Components.Selected_Info_Input);
        Selected_Info_Label_Name = GetControl<UILabel>(Components.Selected_Info_Label_Name);

        Unit_Gauge = GetControl<UISlider>(Components.Unit_Gauge);
        sprite_Gauge = GetControl<UISprite>(Components.Gauge);

        Selected_Info_Label_Number_Write = GetControl<UILabel>(Components.Selected_Info_Label_Number_Write);

        Selected_Itembox_Label_Tier = GetControl<UILabel>(Components.Selected_Itembox_Label_Tier);
        Selected_Itembox_Unit = GetControl<UISprite>(Components.Selected_Itembox_Unit);
        Selected_Itembox_Type = GetControl<UISprite>(Components.Selected_Itembox_Type);

        Detail_Army_Able = GetGameObject(Components.Detail_Army_Able);

        Able_Info_Input = GetControl<UIInput>(Components.Able_Info_Input);
        Able_Info_Label_Name = GetControl<UILabel>(Components.Able_Info_Label_Name);
        Able_Info_Label_Number_Write = GetControl<UILabel>(Components.Able_Info_Label_Number_Write);

        Able_Info_Itembox_Label_Tier = GetControl<UILabel>(Components.Able_Itembox_Label_Tier);
        Able_Info_Itembox_Unit = GetControl<UISprite>(Components.Able_Itembox_Unit);
        Able_Info_Itembox_Type = GetControl<UISprite>(Components.Able_Itembox_Type);
    }


    protected override void BindEvents()
    {
        base.BindEvents();

        BindEvent<UIButton>(Components.Selected_Info_Btn_Number_Write, OnClick_Btn_Number_Write);
        BindEvent<UIButton>(Components.Btn_Plus, OnClick_Btn_Plus);
        BindEvent<UIButton>(Components.Btn_Minus, OnClick_Btn_Minus);

        BindEvent<UIButton>(Components.Able_Info_Btn_Number_Write, OnClick_Btn_Number_Write);
        BindEvent<UIButton>(Components.Able_Info_Btn_Plus, OnClick_Btn_Plus);
        BindEvent<UIButton>(Components.Able_Info_Btn_Minus, OnClick_Btn_Minus);

        BindEvent<UISlider>(Components.Unit_Gauge, OnSlider_UseNum_Able);

        // Gauge changes reach UpdateDataValue through this onChange registration. Passing false
        // keeps the delegate registered after it fires.
        EventDelegate.Add(Unit_Gauge.onChange, OnSlider_UseNum_Select_Commit, false);

        // Setting onReturnKey to Submit makes the return key fire onSubmit, whose handler parses
        // the text and requests the new count.
        if (null != Able_Info_Input)
        {
            Able_Info_Input.onReturnKey = UIInput.OnReturnKey.Submit;
            EventDelegate.Add(Able_Info_Input.onSubmit, OnSubmitRecruit_Able, false);
        }
        if (null != Selected_Info_Input)
        {
            Selected_Info_Input.onReturnKey = UIInput.OnReturnKey.Submit;
            EventDelegate.Add(Selected_Info_Input.onSubmit, OnSubmitRecruit_Select, false);
        }

    }

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        if (!(data is GridItem_DetailRandData))
        {
            return;
        }

        mData = data as GridItem_DetailRandData;


        int armyKind = mData.kind;
        int armyValue = mData.value;

        // The army kind keys the ArmyInfo lookup that supplies the name and the class used for the
        // type icon.
        ArmyInfoData armyInfo = Datas.ArmyInfo.Find(armyKind);

        Selected_Info_Label_Name.text = NTextManager.Instance.GetText(armyInfo.Name);

        Able_Info_Label_Name.text = NTextManager.Instance.GetText(armyInfo.Name);

        DetailUpdate(armyKind, armyValue);

        Selected_Itembox_Type.spriteName = string.Format("{0}", PublicUIMethod.GetArmyTypeString_Common((GameDefine.eUNIT_CLASS_TYPE)armyInfo.ArmyClass)); ;
        Able_Info_Itembox_Type.spriteName = string.Format("{0}", PublicUIMethod.GetArmyTypeString_Common((GameDefine.eUNIT_CLASS_TYPE)armyInfo.ArmyClass)); ;

        // DetailUpdate has already set mData.selected to whether the value is positive, so this
        // reapplies that state.
        SetActiveDetail(mData.selected);
    }

    /// <summary>
    /// Stores armyValue into mData without clamping and mirrors it into every display. It is the
    /// one method here that updates mData.value.
    /// </summary>
    public void DetailUpdate(int armyKind, int armyValue)
    {
        GameObject dataGo = this.gameObject;
        mData.value = armyValue;

        // Gauge position is the value over maxValue: 15 of 60 gives 0.25.
        Unit_Gauge.value = armyValue / (float)mData.maxValue;
        Selected_Info_Label_Number_Write.text = string.Format("{0}", armyValue);
        Able_Info_Label_Number_Write.text = string.Format("{0}", armyValue);

        Selected_Info_Input.value = string.Format("{0}", armyValue);
        Able_Info_Input.value = string.Format("{0}", armyValue);

        Selected_Itembox_Label_Tier.text = PublicUIMethod.GetTierString(armyKind);
        Able_Info_Itembox_Label_Tier.text = PublicUIMethod.GetTierString(armyKind);

        // D3 pads the kind, so kind 12 gives Tier_012.
        Selected_Itembox_Unit.spriteName = string.Format("Tier_{0:D3}", armyKind);
        Able_Info_Itembox_Unit.spriteName = string.Format("Tier_{0:D3}", armyKind);

        // A count of 0 or less switches to the available layout, which also resets the inputs and
        // the gauge to zero.
        if (0 < armyValue)
        {
            SetActiveDetail(true);
        }
        else
        {
            SetActiveDetail(false);
        }
    }


    /// <summary>
    /// Besides toggling layouts, deselecting resets both inputs to 0 and the gauge to 0, while
    /// mData.value keeps its number. The flag is stored back into mData either way.
    /// </summary>
    public void SetActiveDetail(bool isSelect)
    {
        if (isSelect)
        {
            GetGameObject(Components.Detail_Army_Selected).SetActive(true);
            GetGameObject(Components.Detail_Army_Able).SetActive(false);
        }
        else
        { 
            Selected_Info_Input.value = string.Format("{0}", 0);
            Able_Info_Input.value = string.Format("{0}", 0);

            GetGameObject(Components.Detail_Army_Selected).SetActive(false);
            GetGameObject(Components.Detail_Army_Able).SetActive(true);

            Unit_Gauge.value = 0.0f;
        }
        mData.selected = isSelect;
    }




    private void OnSubmitRecruit_Able()
    {
        int value = 0;
        // Text that does not parse as an int, such as empty text, leaves everything unchanged and
        // raises nothing.
        if (int.TryParse(Able_Info_Input.value, out value))
        {
            UpdateDataValue(mData.kind, value);
        }
    }

    private void OnSubmitRecruit_Select()
    {
        int value = 0;
        if (int.TryParse(Selected_Info_Input.value, out value))
        {
            UpdateDataValue(mData.kind, value);
        }
    }

    void OnClick_Btn_Number_Write()
    {
        // Focuses the input of the layout that is shown.
        if (mData.selected)
        {
            Selected_Info_Input.isSelected = true;
        }
        else
        {
            Able_Info_Input.isSelected = true;
        }
    }

    void OnClick_Btn_Plus()
    {
        // Plus and minus request one step from the stored value. At a limit the clamp returns the
        // same value with a difference of 0, and the event is still raised.
        UpdateDataValue(mData.kind, mData.value + 1);
    }

    void OnClick_Btn_Minus()
    {
        UpdateDataValue(mData.kind, mData.value - 1);
    }

    void OnSlider_UseNum_Able()
    {

    }

    void OnSlider_UseNum_Select()
    {
        int value = Mathf.RoundToInt(mData.maxValue * Unit_Gauge.value);
        UpdateDataValue(mData.kind, value);
    }

    void OnSlider_UseNum_Select_Commit()
    {
        // Converts the gauge position back into a count: maxValue 40 at 0.33 gives 13.2, which
        // rounds to 13.
        int value = Mathf.RoundToInt(mData.maxValue * Unit_Gauge.value);
        UpdateDataValue(mData.kind, value);
    }

    void UpdateDataValue(int kind, int value)
    {
        //최대값 초과 방지
        value = Mathf.Clamp(value, mData.minValue, mData.maxValue);

        int differenceValue = value - mData.value;

        if(useValueColor)
        {
            if(mData.minValue < value)
            {
                sprite_Gauge.color = maxValuecolor;
            }
            else
            {
                sprite_Gauge.color = minValuecolor;
            }
        }
       
        // Without a subscriber the request is dropped, because nothing here applies it to mData or
        // the display.
        if (this.OnUpdateDetail != null)
        {
            OnUpdateDetail(this, new KeyValuePair<int, int>(kind, value), differenceValue);
        }
    }
    

    /// <summary>
    /// Clears both inputs' onSubmit lists, which removes the submit handlers that BindEvents added.
    /// </summary>
    void OnDisable()
    {
        Able_Info_Input.onSubmit.Clear();
        Selected_Info_Input.onSubmit.Clear();
    }
}
