/*
 * Drives a horizontal daily-point slider: it clones one template marker per reward step, places
 * each marker along the track in proportion to its grade, and sizes the track and drag area to
 * match. BindControls runs the setup in a fixed order: it finds the controls, subscribes to the
 * user's first-point change event, creates the markers, positions them and sizes the track, then
 * scrolls to the first completed item. OnUpdate then refreshes the bar, the marker states and the
 * point label. The shared dragAmount field, the pixels per point, links the marker positions,
 * track width, thumb position and scroll target.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 데일리 포인트 슬라이더 스크립트
/// </summary>
public class DailyPointSlider : UICom_Parent
{
    /// <summary>
    /// Control indexes that BindControl and GetControl resolve, so the order of the members must
    /// match the bound hierarchy.
    /// </summary>
    public enum Components
    {
        Slider_Progress_1 = 0,
        First_1,
        ScrollView_DailyPoint,
        Thumb_1,
        Background_1,
        Foreground_1,
        ScrollDrag_DailyPoint,
        Label_My_Point,
        FX_UI_Daily_Point_1,
    }

    UIProgressBar _progressbar;                 // 진행바
    UIScrollViewEx _scrollview;                 // 드래그를 위한 스크롤 뷰
    GameObject _originalObj;                    // 시작 지점
    GameObject _thumb;                          // 버튼
    UIWidget _widget;                           // 드래그의 범위(백그라운드)
    BoxCollider _box;                           // 드래그의 범위
    UILabel _pointlabel;                        // 현재 포인트

    const int pad = 115;                        // 점사이의 거리
    const int firstpos = -192;                  // 시작지점
    const int lastpos = 2300;                   // 마지막 지점

    UISprite _background;
    UISprite _foreground;

    /// <summary>
    /// Starts at 1 and is recalculated by OnChangeFirstPoint. Every x position on the track is
    /// point value times this amount, plus firstpos.
    /// </summary>
    float dragAmount = 1f;                      // 한포인트의 드래그 량

    /// <summary>
    /// The running bar animation, kept so UpdateProgressBar can stop it before starting a new one.
    /// </summary>
    Coroutine _sliderRoutine;

    /// <summary>
    /// Maps a reward step key, starting at 1, to its cloned marker. Filled by CopyPoint and
    /// released on destroy.
    /// </summary>
    Dictionary<byte, DailyPointInfo> Points = new Dictionary<byte, DailyPointInfo>();

    protected override void OnDestory()
    {
        base.OnDestory();

        // Unsubscribes from the user's event so it no longer calls back into this destroyed
        // object.
        NrTSingleton<User>.Instance.DPoint.OnChangeFirstPoint -= OnChangeFirstPoint;

        var e = Points.GetEnumerator();
        while (e.MoveNext())
        {
            e.Current.Value.Release();
        }
        Points.Clear();

        StopAllCoroutines();
    }

    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _progressbar = GetControl<UIProgressBar>(Components.Slider_Progress_1);
        _scrollview = GetControl<UIScrollViewEx>(Components.ScrollView_DailyPoint);
        _originalObj = GetGameObject(Components.First_1);
        _thumb = GetGameObject(Components.Thumb_1);
        _background = GetControl<UISprite>(Components.Background_1);
        _foreground = GetControl<UISprite>(Components.Foreground_1);
        _widget = GetControl<UIWidget>(Components.ScrollDrag_DailyPoint);
        _box = GetControl<BoxCollider>(Components.ScrollDrag_DailyPoint);
        _pointlabel = GetControl<UILabel>(Components.Label_My_Point);

        NrTSingleton<User>.Instance.DPoint.OnChangeFirstPoint += OnChangeFirstPoint;

        // Must run before OnChangeFirstPoint, which only moves markers that are already in Points.
        InitPoints();

        OnChangeFirstPoint();

        // Runs last because FocusToIndex reads marker positions that OnChangeFirstPoint has just
        // assigned.
        InitScrollPos();
    }

    protected override void BindEvents()
    {

    }

    public void OnUpdate()
    {
        UpdateProgressBar();

        UpdatePoint();

        UpdateText();

        UpdateScroll();
    }

    /// <summary>
    /// Refreshes only the marker for the given step. A level that has no marker is ignored.
    /// </summary>
    public void Rewarded(byte level)
    {
        //쿠폰 지급 후 호출됨.
        DailyPointInfo dailypointinfo = Get(level);
        if(dailypointinfo != null)
        {
            dailypointinfo.Update();
        }
    }

    private void InitPoints()
    {
        if (_originalObj == null)
            return;

        //데일리 업적에서 현재 레벨에서 가능한 목록을 가져옴.
        byte count = Datas.QuestDailyAchievementInfo.GetMaxCount(NrTSingleton<Territory>.Instance.GetCastleLevel());
        CopyAndUpdatePoint(count);

        _progressbar.value = 0f;
    }

    #region 초기화

    private void CopyAndUpdatePoint(byte count)
    {
        if (count == 0)
            return;

        CopyPoint(count);
        UpdatePoint();
    }

    private void CopyPoint(byte count)
    {
        // The template is activated only while it is cloned, then hidden again, so only the clones
        // remain visible.
        _originalObj.SetActive(true);

        for (byte i = 0; i < count; ++i)
        {
            var index = (byte)(i + 1);
            // Keys already present are skipped, so calling this again with a larger count only
            // adds the new steps.
            if (Points.ContainsKey(index))
                continue;

            DailyPointInfo copy = Copy(index);
            if (copy != null)
                Points.Add(index, copy);
        }

        _originalObj.SetActive(false);
    }

    private void UpdatePoint()
    {
        var e = Points.GetEnumerator();
        while (e.MoveNext())
        {
            // A key with no table entry keeps its marker untouched. Otherwise the marker refreshes
            // its state and shows the step's grade.
            var item = Datas.QuestDailyAchievementInfo.Find(e.Current.Key);
            if (item == null)
                continue;

            e.Current.Value.Update();
            e.Current.Value.ChangeText(item.Grade.ToString());
        }
    }

    #endregion

    #region 라벨 업데이트
    
    /// <summary>
    /// 라벨 업데이트
    /// </summary>
    private void UpdateText()
    {
        if (_pointlabel != null)
        {
            _pointlabel.text = NrTSingleton<User>.Instance.DPoint.CurrentPoint.ToString();
        }
    }

    private void UpdateScroll()
    {
        
    }
    #endregion

    private DailyPointInfo Copy(byte index)
    {
        // Each clone is parented next to the template with its position and scale reset.
        // OnChangeFirstPoint moves it into place later.
        var copyobj = GameObject.Instantiate(_originalObj);
        if (copyobj == null)
            return null;

        copyobj.transform.parent = _originalObj.transform.parent;
        copyobj.transform.localPosition = new Vector3(0, 0, 0);
        copyobj.transform.localScale = new Vector3(1, 1, 1);

        UIButton button = null;
        UISprite clear = null;
        UILabel point = null;
        var buttontr = copyobj.transform.Find("Button_First_1");
        if (buttontr != null)
        {
            button = buttontr.GetComponent<UIButton>();
        }

        var clearTr = copyobj.transform.Find("Sprite_First_1");
        if (clearTr != null)
        {
            clear = clearTr.GetComponent<UISprite>();
        }

        var pointTr = copyobj.transform.Find("Label_First_1");
        if (pointTr != null)
        {
            point = pointTr.GetComponent<UILabel>();
        }

        // The child lookups by name are optional for the button, sprite and label, which are
        // passed as null when missing.
        var effectTr = copyobj.transform.Find("FX_UI_Daily_Point_1");

        copyobj.SetActive(true);
        return new DailyPointInfo(index, copyobj, button, clear, point, effectTr.gameObject);
    }

    private void UpdateProgressBar()
    {
        int maxpoint = Datas.QuestDailyAchievementInfo.GetMaxPoint(NrTSingleton<Territory>.Instance.GetCastleLevel());

        if (maxpoint == 0)
        {
            _progressbar.value = 0f;
            return;
        }

        // Stops any bar animation still running, so two coroutines never write the bar at once.
        // The new animation starts from the bar's current value, so an interrupted animation
        // carries on from where it stopped.
        if (_sliderRoutine != null)
        {
            StopCoroutine(_sliderRoutine);
        }

        float s = _thumb != null ? _thumb.transform.localPosition.x : 0f;

        Vector3 lastpos = GetLastThumbPos();
        float e = lastpos.x;

        // The target fraction is current points over max points. For example, 30 points of 120
        // animates the bar to 0.25 over half a second.
        _sliderRoutine = StartCoroutine(ChangeProgressSmoth(0.5f, _progressbar.value, NrTSingleton<User>.Instance.DPoint.CurrentPoint / (float)maxpoint, s, e));
    }

    /// <summary>
    /// 스크롤 뷰 이동
    /// 스크롤 뷰 자체만 움직임.
    /// </summary>
    /// <param name="delta"></param>
    private void MoveScrollView(float delta)
    {
        Vector2 off = _scrollview.panel.clipOffset;
        // The clip offset and the panel position move by opposite amounts. The clipped window
        // stays put while the content under it shifts to delta plus 100.
        off.x = delta + 100; //(추가 위치)
        _scrollview.panel.clipOffset = off;

        Vector3 my = _scrollview.transform.localPosition;
        my.x = -(delta + 100);//(추가 위치)
        _scrollview.transform.localPosition = my;
        _scrollview.RestrictWithinBounds(false);
    }

    /// <summary>
    /// 진행바 Animation
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="s"></param>
    /// <param name="l"></param>
    /// <param name="sp"></param>
    /// <param name="lp"></param>
    /// <returns></returns>
    private IEnumerator ChangeProgressSmoth(float duration, float s, float l, float sp, float lp)
    {
        float time = 0f;

        // The bar moves linearly from s to l. The last assignment after the loop sets l exactly,
        // because the final frame's progress is usually below 1.
        float totalLength = l - s;
        float pointlength = lp - sp;

        while (time <= duration)
        {
            float progress = time / duration;

            _progressbar.value = s + totalLength * progress;
            time += Time.deltaTime;
            yield return null;
        }

        _progressbar.value = s + totalLength;
    }

    /// <summary>
    /// 로컬 포지션
    /// </summary>
    /// <returns></returns>
    private Vector3 GetLastThumbPos()
    {
        if (_thumb != null)
        {
            // The thumb stops at the max point even when the current points are higher. With
            // current 40, max 100 and dragAmount 24.92, x = 40 * 24.92 - 192 + 20 = 824.8.
            int minValue = Mathf.Min(NrTSingleton<User>.Instance.DPoint.CurrentPoint,
                                    Datas.QuestDailyAchievementInfo.GetMaxPoint(NrTSingleton<Territory>.Instance.GetCastleLevel())) ;
            Vector3 pos = _thumb.transform.localPosition;
            pos.x = minValue * dragAmount + firstpos + 20f;
            return pos;
        }

        return Vector3.zero;
    }

    #region 드래그 범위 설정

    /// <summary>
    /// 첫번째 보상이 수령 되면 호출된다.
    /// </summary>
    private void OnChangeFirstPoint()
    {
        int firstpoint = 0;
        int maxpoint = 0;
        // The grade of the entry keyed by the step count, that is the last step, sets the scale.
        // Because firstpoint stays 0 here, the gap is that grade.
        int count = Datas.QuestDailyAchievementInfo.GetMaxCount(NrTSingleton<Territory>.Instance.GetCastleLevel());
        Datas.QuestDailyAchievementInfoData data = Datas.QuestDailyAchievementInfo.Find(count);

        if (data != null)
        {
            maxpoint = data.Grade;
        }

        float gapval = maxpoint - firstpoint;

        if (gapval == 0)
        {
            // Falls back to 1 pixel per point when no last grade is found, which also avoids
            // dividing by zero.
            dragAmount = 1;
        }
        else
        {
            dragAmount = 2492f / gapval; //계산 (첫SP 395 / 09SP 445 / 20SP 645 / 30SP 845)
        }

        var e = Points.GetEnumerator();
        while (e.MoveNext())
        {
            var item = Datas.QuestDailyAchievementInfo.Find(e.Current.Key);
            if (item == null)
                continue;

            int grade = item.Grade; //보상 점수

            // For example, with a last grade of 100, dragAmount is 2492 / 100 = 24.92, so a
            // grade-50 marker sits at 50 * 24.92 - 192 = 1054.
            Vector3 to = new Vector3(grade * dragAmount + firstpos, 0f, 0f);

            e.Current.Value.ChangePos(to);
        }

        // 슬라이더의 길이를 조절
        float width = Datas.QuestDailyAchievementInfo.GetMaxPoint(NrTSingleton<Territory>.Instance.GetCastleLevel()) * dragAmount;
        ChangeSliderLength(width);
        ChangeScrollViewArea(width);
    }

    /// <summary>
    /// 데일리 포인트를 구한다.
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private DailyPointInfo Get(byte level)
    {
        DailyPointInfo exist = null;
        // TryGetValue leaves the value null when the key is absent, so callers must check for
        // null.
        Points.TryGetValue(level, out exist);

        return exist;
    }

    /// <summary>
    /// 슬라이더의 길이를 조절
    /// </summary>
    /// <param name="width"></param>
    private void ChangeSliderLength(float width)
    {
        if (_background != null)
        {
            _background.width = (int)width;
        }

        if (_foreground != null)
        {
            _foreground.width = (int)width;
        }
    }

    /// <summary>
    /// 스크롤뷰의 드래그 범위 조절
    /// </summary>
    /// <param name="width"></param>
    private void ChangeScrollViewArea(float width)
    {
        if (_widget != null)
        {
            _widget.width = (int)width;
        }

        if (_box != null)
        {
            // Centring the box at half its width makes it span from the local origin to width,
            // matching the widget on its left edge.
            _box.size = new Vector3(width, _box.size.y, _box.size.z);
            _box.center = new Vector3(width * 0.5f, _box.center.y, _box.center.z);
        }
    }

    #endregion

    /// <summary>
    /// 스크롤 위치를 찾아간다.
    /// </summary>
    private void InitScrollPos()
    {
        // Scrolls to the marker of the first completed item. If that item has no marker, the view
        // stays where it is.
        byte index = NrTSingleton<User>.Instance.DPoint.GetFirstCompleteItem();
        FocusToIndex(index);
    }

    /// <summary>
    /// 최초 열었을 때 인덱스를 찾아서 그 위치로 이동시킨다.
    /// </summary>
    /// <param name="index"></param>
    private void FocusToIndex(byte index)
    {
        DailyPointInfo data = Get(index);
        if (data == null)
            return;

        // Takes the smaller x, so the view never scrolls past the thumb's current progress
        // position.
        float resultpos = Mathf.Min(GetLastThumbPos().x, data.Position().x);
        MoveScrollView(resultpos);
    }

    /// <summary>
    /// 위치
    /// </summary>
    /// <returns></returns>
    private float GetThumbPos()
    {
        return _thumb == null ? 0 : _thumb.transform.localPosition.x;
    }
}
