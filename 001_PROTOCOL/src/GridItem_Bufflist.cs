/*
 * Shows one city buff per row, with its icon, name and description. While the buff runs, a slider
 * and label show the time left, and Update refreshes them every frame. BufflistGridItemInfo stores
 * the buff's start and completion times, the related item kinds collected through a callback, and
 * the kind of the item in use. The detail button opens BuffDetailDlg for this buff, passing the
 * kind, whether time is left and the item in use. It opens only when no such dialog is already
 * found.
 */
using ValtaNix;
using System;
using UnityEngine;

public class BufflistGridItemInfo : InfinityGridItemInfo
{
    public int CityBuffKind = 0/*CityBuffInfo.KIND*/;
    public long CompleteTime = 0;
    public long StartTime = 0;
    public float RealCompleteTime = 0;

    public System.Collections.Generic.List<int> ItemKind = new System.Collections.Generic.List<int>();
    public int UsingItemKind = 0;

    /// <summary>
    /// Calls GetItem for indices 0 to itemLength - 1, in order. RealCompleteTime holds the full
    /// span used as the slider denominator. For example, a start of 1000 and a completion of 4600
    /// give 3600.
    /// </summary>
    public BufflistGridItemInfo(int kind, long _CompleteTime, long _StartTime, int itemLength, Func<int, int> GetItem, int _UsingItemKind)
    {
        CityBuffKind = kind;
        CompleteTime = _CompleteTime;
        StartTime = _StartTime;
        ItemKind.Clear();
        for (int i = 0; i < itemLength; ++i)
        {
            ItemKind.Add(GetItem(i));
        }
        RealCompleteTime = CompleteTime - _StartTime;
        UsingItemKind = _UsingItemKind;
    }
}

public class GridItem_Bufflist : InfinityGridItem
{
    public enum Components
    {
        Sprite_Buff,
        Label_BuffName,
        Label_Description,
        Slider_NumSupport,
        Label_NumSupport,
        Sprite_Window_Option_004,

        Contents,
        Button_Detail,
        Sprite_Effect,
    }

    BufflistGridItemInfo info;

    UISlider sliderLeftTime;

    public override void BindControls()
    {
        base.BindControls();

        this.BindControl<Components>();

        sliderLeftTime = GetControl<UISlider>(Components.Slider_NumSupport);
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        BindEvent<UIButton>(Components.Button_Detail, OnClick_Button_Detail);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        info = obj[1] as BufflistGridItemInfo;

        if (null == info)
        {
            return;
        }

        Datas.CityBuffInfoData _CityData = Datas.CityBuffInfo.Find(info.CityBuffKind);
        SetSprite(Components.Sprite_Buff, _CityData.Icon, false);

        SetText(Components.Label_BuffName, NTextManager.Instance.GetText(_CityData.Name));
        SetText(Components.Label_Description, NTextManager.Instance.GetText(_CityData.Comment));

        // At bind time any positive CompleteTime counts as active. Update then corrects the
        // display each frame from the actual time left.
        if (info.CompleteTime > 0 )
        {
            SetActive(Components.Slider_NumSupport ,true);
            SetActive(Components.Sprite_Effect, true);
            SetActive(Components.Label_Description, false);
        }
        else
        {
            SetActive(Components.Slider_NumSupport, false);
            SetActive(Components.Sprite_Effect, false);
            SetActive(Components.Label_Description, true);
        }
    }

    void OnClick_Button_Detail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1.0f);
        
        // The lookup keeps a second BuffDetailDlg from being configured and opened while one
        // already exists.
        if (null == UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg"))
        {
            BuffDetailDlg BuffDetailInfo = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root");
            BuffDetailInfo.setCitybuffKind(info.CityBuffKind);
            // The dialog is told an item is in use only while the completion time still lies
            // ahead.
            BuffDetailInfo.setIsUseItem(PublicMethod.leftUTCDueDay(info.CompleteTime) > 0);
            BuffDetailInfo.setUsingItemKind(info.UsingItemKind);
            
            UIFormManager.Instance.OpenUIForm<BuffDetailDlg>("BuffDetailDlg", "UI Root", true);
        }
    }

    public void Update()
    {
        if (null == info)
        {
            return;
        }

        // Time left is CompleteTime minus GetUTCDueDay(0). Zero or less switches the row back to
        // the description view.
        float LeftTime = info.CompleteTime - PublicMethod.GetUTCDueDay(0);

        if (LeftTime > 0)
        {
            SetActive(Components.Label_Description, false);

            SetActive(Components.Slider_NumSupport, true);

            SetText(Components.Label_NumSupport, PublicMethod.leftGameTimeToUTCString(info.CompleteTime));

            // For example, 900 left of a 3600 span sets the slider to 0.25.
            var ratio = LeftTime / info.RealCompleteTime;

            sliderLeftTime.value = ratio;
        }
        else
        {
            SetActive(Components.Slider_NumSupport, false);
            SetActive(Components.Sprite_Effect, false);
            SetActive(Components.Label_Description, true);
        }
    }

    /// <summary>
    /// Gives callers the info bound by the last SetGridData, or null before any binding.
    /// </summary>
    public BufflistGridItemInfo getInfo()
    {
        return info;
    }
}
