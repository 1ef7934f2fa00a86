/*
 * Renders one row of a buff popup's infinite grid, either as a title header or as a buff entry,
 * depending on the row info's isTitle flag. SetGridData reads the info from slot 1 of the data
 * array and shows the matching subtree. It then resizes the row's own BoxCollider to the height of
 * that subtree's collider. For buff entries whose limitLevel is zero, Update refreshes the
 * remaining-time label and progress bar every frame through UpdateTime. A nonzero limitLevel hides
 * the bar and shows a level-limit text instead.
 */
using UnityEngine;

public class GridItem_BuffActivePopupDlg : InfinityGridItem
{
    public enum Components
    {
        Title_Bar,
        Label_Title_00,
        BuffItemBox,
        Label_BuffName,
        Label_BuffPlus,
        Label_Time,
        Label_Description,
        Progress_Plunder,
        Label_PlunderNum,
        Button_Detail,
        Label_Detail
    }

    /// <summary>
    /// Assigned only by SetGridData, and read again by UpdateTime on every frame.
    /// </summary>
    private GridItem_BuffActivePopupDlgInfo _info = null;

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // Slot 1 carries the row info. Any other type yields null, and the method returns before
        // touching visibility or the collider size.
        _info = obj[1] as GridItem_BuffActivePopupDlgInfo;
        if (null == _info) return;

        this.SetActive(Components.Title_Bar, _info.isTitle);
        this.SetActive(Components.BuffItemBox, !_info.isTitle);

        if (_info.isTitle)
        {
            // The row height is taken from the header's collider, so the grid spaces this row by
            // the visible part only.
            this._cellHeight = (int)this.GetControl<BoxCollider>(Components.Title_Bar).size.y;
            this.SetText(Components.Label_Title_00, PublicUIMethod.GetText(_info.titleKey));
        }
        else
        {
            this._cellHeight = (int)this.GetControl<BoxCollider>(Components.BuffItemBox).size.y;
                        
            this.SetText(Components.Label_BuffName, PublicUIMethod.GetText(_info.buffNameKey));
                        
            // When there is no buff data, or the buff carries the BLOCK_ATTACK stat, the plus
            // label is cleared instead of showing a bonus string.
            if (_info.buffData == null || _info.buffData.HasStatKind((int)StatKind.BLOCK_ATTACK) == true)
            {
                this.SetText(Components.Label_BuffPlus, null);
            }
            else
            {
                this.SetText(Components.Label_BuffPlus, PublicUIMethod.GetBuffString(_info.buffData, _info.buffLevel));
            }

            // 남은 시간
            this.SetActive(Components.Progress_Plunder, _info.limitLevel == 0);
            // Called once here so the time labels are filled before the first Update. When
            // limitLevel is above zero it does nothing, and the next branch writes the time label
            // instead.
            UpdateTime();
            if (_info.limitLevel > 0)
            {
                this.SetText(Components.Label_Time, PublicUIMethod.GetTextFormat("UI_POPUP_ACTIVE_BUFF_TERM_TITLE_LEVEL_LIMIT", _info.limitLevel));
            }
        }
       
        // The row's own collider keeps its x and z and takes the chosen height. Because Vector3 is
        // a struct, the edited copy must be assigned back.
        BoxCollider coll = this.GetComponent<BoxCollider>();
        Vector3 size = coll.size;
        size.y = _cellHeight;
        coll.size = size;
    }
    
    void Update()
    {
        UpdateTime();
    }

    void UpdateTime()
    {
        if (_info.limitLevel == 0) // 레벨캡으로 인한 무한버프가 아닌경우
        {
            // 시간 갱신
            long remainTime = PublicMethod.leftUTCDueDay(_info.completeTime);
            // A past completion time is clamped to zero, so the label and the bar stop at empty
            // rather than going negative.
            remainTime = remainTime < 0 ? 0 : remainTime;
            this.SetText(Components.Label_Time, PublicUIMethod.GetText("UI_POPUP_ACTIVE_BUFF_TERM_TITLE_REMAIN_TIME"));
            this.SetText(Components.Label_PlunderNum, PublicMethod.TimeToString(remainTime));
            // Remaining time is divided by the whole span completeTime - startTime. For example,
            // 900 left of a 3600 span gives a bar value of 0.25.
            this.GetControl<UIProgressBar>(Components.Progress_Plunder).value = remainTime / (float)(_info.completeTime - _info.startTime);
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
        this.BindEvent<UIButton>(Components.Button_Detail, OnButton_Detail);
    }

    void OnButton_Detail()
    {
    }
}
