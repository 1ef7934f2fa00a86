using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The point bar of the daily event dialog: one marker (DailyEventItemInfo) per point grade of
/// the current daily event, cloned from Reward_01 and spread evenly along the bar, the bar filled
/// to the event points (each grade owns an equal part of it) and the points as text.
/// </summary>
public class DailyEventSlider : UICom_Parent
{
    public enum Components
    {
        Slider_Progress,
        Background_01,
        Reward_01,
        Label_My_Point,
    }

    UIProgressBar _progressbar;
    UISprite _background;
    GameObject _originalObj;
    UILabel _pointlabel;

    Dictionary<byte, DailyEventItemInfo> Points = new Dictionary<byte, DailyEventItemInfo>();

    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _progressbar = GetControl<UIProgressBar>(Components.Slider_Progress);
        _background = GetControl<UISprite>(Components.Background_01);
        _originalObj = GetGameObject(Components.Reward_01);
        _pointlabel = GetControl<UILabel>(Components.Label_My_Point);
    }

    /// <summary>
    /// Markers are made for the grades not yet shown, then every marker, the bar and the text
    /// follow the event's points and reward step.
    /// </summary>
    public void OnUpdate()
    {
        EVENT.DailyEventData data = NrTSingleton<EVENT.EventManager>.Instance.GetCurrentDailyEventData();
        if (data == null)
            return;

        List<int> grades = data.pointGrade;
        long point = NrTSingleton<EVENT.EventManager>.Instance.dailyEventPoint;

        CopyPoint((byte)grades.Count);

        float width = _background != null ? _background.width : 0f;
        for (byte i = 0; i < grades.Count; ++i)
        {
            DailyEventItemInfo info = Get(i);
            if (info == null)
                continue;

            Vector3 pos = _originalObj.transform.localPosition;
            pos.x += width * (i + 1) / grades.Count;
            info.obj.transform.localPosition = pos;
            info.ChangeText(grades[i].ToString());
            info.Update();
        }

        if (_progressbar != null)
            _progressbar.value = GetProgress(grades, point);

        if (_pointlabel != null)
            _pointlabel.text = point.ToString();
    }

    /// <summary>
    /// Only the marker of the rewarded step is redrawn; a step without a marker is ignored.
    /// </summary>
    public void Rewarded(byte level)
    {
        DailyEventItemInfo info = Get(level);
        if (info != null)
            info.Update();
    }

    /// <summary>
    /// Grade i ends at (i + 1) / count of the bar; between two grades the bar fills in
    /// proportion. For grades 10, 30 and 60 and 20 points: 1/3 + (10/20)/3 = 0.5.
    /// </summary>
    private static float GetProgress(List<int> grades, long point)
    {
        int count = grades.Count;
        if (count == 0)
            return 0f;

        int prev = 0;
        for (int i = 0; i < count; ++i)
        {
            if (point < grades[i])
            {
                float part = grades[i] > prev ? (float)(point - prev) / (grades[i] - prev) : 0f;
                return (i + Mathf.Clamp01(part)) / count;
            }
            prev = grades[i];
        }

        return 1f;
    }

    /// <summary>
    /// Marker keys run from 0 to count - 1; keys already present are skipped.
    /// </summary>
    private void CopyPoint(byte count)
    {
        if (_originalObj == null)
            return;

        _originalObj.SetActive(true);
        for (byte i = 0; i < count; ++i)
        {
            if (Points.ContainsKey(i))
                continue;

            DailyEventItemInfo info = Copy(i);
            if (info != null)
                Points.Add(i, info);
        }
        _originalObj.SetActive(false);
    }

    private DailyEventItemInfo Copy(byte index)
    {
        GameObject itemObject = GameObject.Instantiate(_originalObj);
        if (itemObject == null)
            return null;

        itemObject.transform.parent = _originalObj.transform.parent;
        itemObject.transform.localPosition = _originalObj.transform.localPosition;
        itemObject.transform.localScale = new Vector3(1f, 1f, 1f);

        UIButton button = itemObject.GetComponent<UIButton>();
        Transform rt = itemObject.transform.Find("Sprite_Item_01");
        Transform rt1 = itemObject.transform.Find("Label_Reward_01");
        Transform rt2 = itemObject.transform.Find("FX_UI_Event_Point_01");

        itemObject.SetActive(true);
        return new DailyEventItemInfo(index, itemObject, button,
            rt != null ? rt.GetComponent<UISprite>() : null,
            rt1 != null ? rt1.GetComponent<UILabel>() : null,
            rt2 != null ? rt2.gameObject : null);
    }

    private DailyEventItemInfo Get(byte level)
    {
        DailyEventItemInfo info = null;
        Points.TryGetValue(level, out info);
        return info;
    }
}
