/*
 * Shows one row of a point list: the point amount and the days and hours left until the points
 * expire, 90 days after the entry's time. _bShowBg toggles a dark line on the row.
 */
using UnityEngine;
using ValtaNix;
using System;

public class GridItem_TransferPointListInfo : InfinityGridItemInfo
{
	public GridItem_TransferPointListInfo(long dateTime, long point)
	{
		_dateTime = dateTime;
		_point = point;
	}

	public long _dateTime;
	public long _point;
	public bool _bShowBg;
}

public class GridItem_TransferPointList : InfinityGridItem
{
    public enum Components
    {
        Label_PointNum = 0,
        Label_Day,
        Sprite_DarkLine,
    }

    private GridItem_TransferPointListInfo _info;

    public GridItem_TransferPointList() { }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_TransferPointListInfo;

        if (_info == null)
            return;

        // Ninety days in seconds, 7,776,000, added to the entry time to get its expiry.
        var bornTime = 90L * 24L * 60L * 60L;
        var dueTime = PublicMethod.GetDueDate_Utc(_info._dateTime + bornTime) - DateTime.UtcNow;
        // TotalHours is truncated to whole hours before the split. For example, 50.5 hours gives 2
        // days and 2 hours, and a past expiry gives negative values.
        var leftTimeDays = (long)dueTime.TotalHours / 24L;
        var leftTimeHours = (long)dueTime.TotalHours % 24L;

        var labelFormat = NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT_EXTINCTION");
        SetText(Components.Label_Day, string.Format(labelFormat, leftTimeDays, leftTimeHours));

        labelFormat = NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT_POINT");
        SetText(Components.Label_PointNum, string.Format(labelFormat, PublicUIMethod.ThousandSeparateString(_info._point)));

        SetActive(Components.Sprite_DarkLine, _info._bShowBg);
    }
}
