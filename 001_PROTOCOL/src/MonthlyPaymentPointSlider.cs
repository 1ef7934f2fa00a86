/*
 * Draws an accumulated-payment-point bar with one reward marker per grade of the user's current
 * reward group, and animates it as points are added. BindControls builds the table once: it reads
 * stacked points and the group's last payment point from the user's MonthlyAmountInfo, sizes the
 * bar and drag area to a fixed width, clones the template marker for each reward, then animates
 * the fill. AddPoint animates from the present fill to the new total; at the end every marker gets
 * the new total, and a full bar rebuilds the table and posts a next-set message unless the last
 * table step is reached.
 */
using DG.Tweening;
using Datas;
using GameLogic;
using ValtaNix;
using PROTOCOL;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class MonthlyPaymentPointSlider : UICom_Parent
{

	public enum Components
	{
		Slider_Progress_1 = 0,
		First_1 = 1,
		ScrollView_Pay = 2,
		Thumb_1 = 3,
		Background_1 = 4,
        Foreground_1 = 5,
        ScrollDrag_Pay = 6,
        Label_My_PayPoint = 7,
        Button_First_1 = 8
    }

	Coroutine _sliderRoutine = null;
	GameObject _thumb = null;
	UIProgressBar _progressbar = null;
	UIScrollViewEx _scrollview = null;
	GameObject _originalObj = null;      // 오리지널 아이템

    UISprite _background = null;         // Slider 길이 변경을 위한 Background Sprite
    UISprite _foreground = null;         // Slider 길이 변경을 위한 Foreground Sprite

    UIWidget _widget = null;             // 스크롤뷰 사이즈 조절용
    BoxCollider _box = null;             // 스크롤뷰 사이즈 조절용

    UILabel _pointlabel = null;

    /// <summary>
    /// Added to every marker's x after grade scaling, e.g. grade 300 on a 1000-point table lands at
    /// 300 * 2 - 172 = 428.
    /// </summary>
    const int firstpos = -172;          //오리지널 아이템의 첫

    /// <summary>
    /// Local length shared by the bar sprites, the drag area and the marker spacing; changing it
    /// resizes both and moves every marker.
    /// </summary>
    static readonly float width = 2000;
	long currentPoint;
	/// <summary>
	/// Point total that fills the bar; 0 means no table, and both animation starters then just zero
	/// the fill and return.
	/// </summary>
	int sliderMaxLength = 0;
    List<MonthlyPaymentPointItem> rewardList = new List<MonthlyPaymentPointItem>();

    /// <summary>
    /// Reward group the markers were built for; compared with the table's max step to decide
    /// whether a full bar can roll over to another set.
    /// </summary>
    int CurrentTableStep = 0;

	public MonthlyPaymentPointSlider()
	{
	}

    protected override void OnDestory()
    {
        base.OnDestory();
        // Stops a running fill animation so it no longer writes to the bar and scroll view once
        // the widget is destroyed.
        StopAllCoroutines();
    }

    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
        _progressbar = GetControl<UIProgressBar>(Components.Slider_Progress_1);
        _scrollview = GetControl<UIScrollViewEx>(Components.ScrollView_Pay);
        _thumb = GetGameObject(Components.Thumb_1);
        _originalObj = GetGameObject(Components.First_1);

        _progressbar.value = 0f;

        _background = GetControl<UISprite>(Components.Background_1);
        _foreground = GetControl<UISprite>(Components.Foreground_1);

        _widget = GetControl<UIWidget>(Components.ScrollDrag_Pay);
        _box = GetControl<BoxCollider>(Components.ScrollDrag_Pay);
        _pointlabel = GetControl<UILabel>(Components.Label_My_PayPoint);      
        
        // Needs every control above bound first, since it resizes the sprites and drag area and
        // clones _originalObj.
        InitializeRewardTable();

    }

    protected override void BindEvents()
    {
    }

    public void OnUpdate()
    {
    }

    public void AddPoint(int point)
    {
        AddProgressBar(point);

    }

    public void UpdateUI(int currentPoint, int step)
    {
        // Stores the values on the user but only updates the label; the bar and markers stay as
        // they are until the next AddPoint or RefreshUI.
        NrTSingleton<User>.Instance.MonthlyAmountInfo.SetStackingInfo(currentPoint, step);
        this.currentPoint = currentPoint;
        RefreshThumValue();
    }

    public void RefreshUI()
    {
        RefreshRewardTableValues();
    }

    //슬라이더 초기화
    void InitProgressBar()
	{
		// Without a table length the division below would be by zero, so the fill is zeroed and no
		// animation starts.
		if(sliderMaxLength == 0)
		{
			_progressbar.value = 0f;
			return;
		}

		// A previous animation is stopped so two coroutines never write the fill at once; the new
		// one starts from wherever the old one left _progressbar.value.
		if(_sliderRoutine != null)
		{
			StopCoroutine(_sliderRoutine);
		}

		float startThumPointLocalposition = _thumb != null ? _thumb.transform.localPosition.x : 0f;
		float endThumPointLocalposition = width;

		float currentWidth = 0f;
        // Fill fraction, e.g. 250 points of a 1000-point table gives 0.25.
        currentWidth = (float)currentPoint / (float)sliderMaxLength;

        _sliderRoutine = StartCoroutine(ChangeProgressSmoth(0.5f, _progressbar.value, currentWidth, startThumPointLocalposition, endThumPointLocalposition));
	}

    void AddProgressBar(int AddPoint)
    {
        if (sliderMaxLength == 0)
        {
            _progressbar.value = 0f;
            return;
        }

        if (_sliderRoutine != null)
        {
            StopCoroutine(_sliderRoutine);
        }

        float startThumPointLocalposition = _thumb != null ? _thumb.transform.localPosition.x : 0f;
        float endThumPointLocalposition = width;

        // Target total, e.g. 250 + 500 = 750 on a 1000-point table animates the fill to 0.75.
        float tempPoint = currentPoint + AddPoint;

        float currentWidth = 0f;
        currentWidth = tempPoint / (float)sliderMaxLength;

        // Updated before the animation starts, so the end-of-animation reward check and any
        // following AddPoint both see the new total.
        currentPoint += AddPoint;
        _sliderRoutine = StartCoroutine(ChangeProgressSmoth(1f, _progressbar.value, currentWidth, startThumPointLocalposition, endThumPointLocalposition));
    }

    //슬라이더 바 움직임
    IEnumerator ChangeProgressSmoth(float duration, float s, float l, float sp, float lp) 
	{
        // Moves the fill linearly from s to l over duration seconds, advancing by frame time each
        // frame and scrolling the view to the thumb on every step.
        float time = 0f;
		float totalLength = l - s;

		float pointlength = lp - sp;
	
		while(time <= duration)
		{
			var progress = time / duration;

			_progressbar.value = s + totalLength * progress;

			var curPoint = sp + pointlength * progress;

			FocusThumbPosition();

			time += Time.deltaTime;
			yield return null;
		}

		// Sets the exact end value, since the last loop step usually stops short of progress 1.
		_progressbar.value = s + totalLength;


        float lastPoint = sp + pointlength;


        // Every marker is handed the new total only after the fill has settled.
        for(var iter = rewardList.GetEnumerator(); iter.MoveNext();)
        {
            iter.Current.SetRewarded(currentPoint);
        }


        // A full bar rolls over only while a higher table step exists; at the max step the bar
        // simply stays full.
        if (currentPoint >= sliderMaxLength)
        {
            if (ShopPremiumRewardBonusInfo.GetMaxTableStep() <= CurrentTableStep)
                yield break;

            // Short pause so the full bar is visible before the markers are rebuilt from the
            // user's current reward group.
            yield return YieldInstructionCache.WaitForSeconds(0.3f);

            RefreshRewardTableValues();

            PublicUIMethod.AddPopUpAlarmMsg(NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_NEXT_SET_MESSAGE"));
        }

	}

    void InitSlideSize()
    {
        // Bar sprites and drag area get the same width, so the scrollable range matches the bar.
        ChangeSliderLength(width);
        ChangeScrollViewArea(width);

        _progressbar.value = 0f;
    }

    void InitRewardPosition()
    {
        // GetDatasCurrentStep returns an enumerator, walked directly by the loop below.
        var rewardlist = Datas.ShopPremiumRewardBonusInfo.GetDatasCurrentStep(NrTSingleton<User>.Instance.MonthlyAmountInfo.RewardGroup);

        var maxLength = Datas.ShopPremiumRewardBonusInfo.GetLastPaymentPointCurrentStep(NrTSingleton<User>.Instance.MonthlyAmountInfo.RewardGroup);

        CurrentTableStep = NrTSingleton<User>.Instance.MonthlyAmountInfo.RewardGroup;

        for (var iter = rewardlist; iter.MoveNext();)
        {
            MonthlyPaymentPointItem item = Copy(iter.Current.Grade, iter.Current.Reward, maxLength, iter.Current.Step, iter.Current.Image);

            rewardList.Add(item);
        }

		// The template is hidden after cloning; on a rebuild it is already inactive, which is why
		// Copy activates each clone itself.
		_originalObj.SetActive(false);
    }

    void RefreshRewardTableValues()
    {
        for (var iter = rewardList.GetEnumerator(); iter.MoveNext(); )
        {
            // Existing markers are released before the list is cleared, so each rebuild starts
            // from an empty marker list.
            iter.Current.Release();
        }

        rewardList.Clear();

        InitializeRewardTable();
    }

    void InitializeRewardTable()
    {
        if (_progressbar != null)
            _progressbar.value = 0f;

        // Re-reads points and group from the user, so a rebuild after rollover picks up the new
        // group's table and length.
        currentPoint = NrTSingleton<User>.Instance.MonthlyAmountInfo.StackingPoint;
        sliderMaxLength = Datas.ShopPremiumRewardBonusInfo.GetLastPaymentPointCurrentStep(NrTSingleton<User>.Instance.MonthlyAmountInfo.RewardGroup);
        CurrentTableStep = NrTSingleton<User>.Instance.MonthlyAmountInfo.RewardGroup;
        InitSlideSize();
        InitRewardPosition();
        InitProgressBar();
        RefreshThumValue();
    }

    void RefreshThumValue()
    {
        if (_pointlabel != null)
        {
            _pointlabel.text = currentPoint.ToString();
        }
    }
    //슬라이더 사이즈 변화
    void ChangeSliderLength(float width)
    {
        if (_background != null)
            _background.width = (int)width;

        if (_foreground != null)
            _foreground.width = (int)width;

    }

    void ChangeScrollViewArea(float width)
    {
        if (_widget != null)
        {
            _widget.width = (int)width;
        }
        if (_box != null)
        {
            _box.size = new Vector3(width, _box.size.y, _box.size.z);
            // Center at half the width makes the collider span 0 to width from the widget's local
            // origin.
            _box.center = new Vector3(width * 0.5f, _box.center.y, _box.center.z);
        }

    }



    MonthlyPaymentPointItem Copy(int grade, Datas.IntPair reward, int Maxlength, int step, int imageItemKind)
	{
		// Local units per point, e.g. 2000 / 1000 = 2.
		float pos = (float)width / (float)Maxlength;		
		
		GameObject newobject = GameObject.Instantiate(_originalObj)as GameObject;

		if(newobject == null)
		{
			return null;
		}

		// Parented next to the template so clones share its panel and coordinate space.
		newobject.transform.parent = _originalObj.transform.parent;
		
		newobject.transform.localPosition = new Vector3 (0f, 0f, 0f);
		
		newobject.transform.localScale = new Vector3 (1f, 1f, 1f);

		UIButton button = null;
        UISprite imageSprite = null;
        UILabel stepLabel = null;

        // Children are found by name; a missing child just leaves the icon, button or label unset.
        Transform btntransform = newobject.transform.Find("Sprite_First_1");

        if (btntransform != null)
        {
            imageSprite = btntransform.GetComponent<UISprite>();

            var iteminfo = Datas.ItemInfo.Find(imageItemKind);

            if (iteminfo != null)
            {
                var atlas = AtlasManager.Instance.Get(iteminfo.IconAtlas);
                if (atlas != null)
                {
                    imageSprite.atlas = atlas;
                    imageSprite.spriteName = iteminfo.Icon;
                }
            }

            Transform tempbtn = btntransform.transform.Find("Button_First_1");
            if (tempbtn != null)
            {
                button = tempbtn.GetComponent<UIButton>();
            }
        }
        Transform grdtransform = newobject.transform.Find("Label_First_1");

        if (grdtransform != null)
        {
            stepLabel = grdtransform.GetComponent<UILabel>();

            stepLabel.text = grade.ToString();
        }
			
		// Activated explicitly because the template may already be inactive when it is cloned.
		newobject.SetActive(true);

		newobject.transform.localPosition = new Vector3 (grade * pos + (float)firstpos, 0f, 0f);

        var item = new MonthlyPaymentPointItem(step, grade, imageItemKind, reward.Value, newobject, button, imageSprite);

		return item;
	}

	//마지막 슬라이더 위치
	Vector3 GetLastThumbPos()
	{
		// Uses the user's stored stacking point plus 20 as the x coordinate; returns zero when
		// there is no thumb.
		if(_thumb != null)
		{   
            int curPoint = NrTSingleton<User>.Instance.MonthlyAmountInfo.StackingPoint;
            Vector3 pos = _thumb.transform.localPosition;
			pos.x = curPoint + 20;

			return pos;
		}

		return Vector3.zero;
	}

	// 슬라이더 위치로 스크롤뷰 위치 조절
	void FocusThumbPosition()
	{
		// Follows the thumb's current local x on each animation frame.
		float delta = _thumb.transform.localPosition.x;
		MoveScrollView(delta);
	}

	void MoveScrollView(float delta)
	{
        UIPanel panel = _scrollview.panel as UIPanel;
        Vector2 pos = panel.clipOffset;
        // Clip offset and scroll view position move by the same amount in opposite directions, so
        // the visible window slides to delta + 100 along the content.
        pos.x = delta + 100;
        panel.clipOffset = pos;
        Vector3 pos2 = _scrollview.transform.localPosition;
        pos2.x = -(delta + 100);
        _scrollview.transform.localPosition = pos2;
        // Clamps the view so it cannot show past the content bounds.
        _scrollview.RestrictWithinBounds(false);
	}


}
