/*
 * Shows the current day's daily event: titles, the player's daily and weekly points and ranks, a
 * countdown to the day's close, a segmented progress bar with one cloned reward icon per point
 * grade, and a grid listing the point conditions and the reward grades. Open loads the day's data
 * through SetDailyEvent. That method calls SettingAllUI to lay out the bar and icons, fill the
 * labels, rebuild the grid and scroll the icon strip, and then starts a one-second countdown
 * timer. GetCurrentStep and GetCorrectionPoint read dailyEventData and maxPointCount, which
 * SettingAllUI sets. The grid must be prepared by InitGrid, called from Init, before AddItem fills
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;
using ValtaNix;
using DEFINE;
using EVENT;
using Datas;
using RANKING;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class EventDetailDailyDlg : UIForm
{	
	/// <summary>
	/// components
	/// </summary>
	public enum Components
	{
		// Label
		Label_Title,
		Label_Event_Title,
		Label_Rank,
		// Button
		Button_Link_Rank,
		// Slider
		Label_Close_Time,

		Slider_Progress,
		Slider_Complete,
		Slider_Back,

		Label_My_Point,
		Thumb_01,
		Reward_01,

		Background_Lock_01,
		Foreground_01,
		Sprite_Thumb,

		Grid_Event,
		EventInfo,
		Sprite_Illust,
		Sprite_Shadow,
		ScrollView,

		Button_Return,
		Label_My_Point_Title,
		Label_Close_Time_Title,
		Sprite_Item_Rank,
		Label_My_Rank_Title,

		Label_My_Rank,

		Label_My_Total_Point_Title,
		Label_My_Total_Point,
		Label_My_Total_Rank_Title,
		Label_My_Total_Rank,
		Label_Rank_Week,
		Label_WeeklyRanking,
		Label_Day,
		Button_Link_Rank_Week,

		Button_Help_Week,

		ScrollView_RewardPoint,
	}

	private UIProgressBar	sliderProgress;
	private UIProgressBar	sliderComplete;
	private UIProgressBar	sliderBack;

	private UILabel		labelEventTime;
	private UILabel		labelEventTimeTitle;

	private EVENT.DailyEventData dailyEventData = null;

	private UISprite sliderBackGround;
	private UISprite pbBackground;
	private GameObject thumb;
	private UISprite thumbSprite;

	/// <summary>
	/// One pooled effect instance per reward slot 0 to 2; a null slot means no effect is currently
	/// held for that slot.
	/// </summary>
	GameObject[]		rewardEffect = new GameObject[3];

	private int _currentWeekDay;

	public enum PointState
	{
		NOT_COMPLETED = 0,
		COMPLEDTED,
		REWARDED,
	}

	/// <summary>
	/// Per-slot state for the three reward buttons, read by OnClickRewardButton to decide whether a
	/// click opens the reward list.
	/// </summary>
	PointState[] pointState = new PointState[3];

	float firstThumbXPosition;

	GameObject _originalObj;
	/// <summary>
	/// Cloned reward icons keyed by grade index 0..n-1. CopyPoint fills them once, and every
	/// SettingAllUI call reuses them, reading each key below maxPointCount directly.
	/// </summary>
	private Dictionary<byte, DailyEventItemInfo> Points = new Dictionary<byte, DailyEventItemInfo>();
	/// <summary>
	/// Row data bound to the grid in InitGrid; AddItem clears and refills it before inserting the
	/// rows.
	/// </summary>
	List<object> listGridItem = new List<object>();

	private int maxPointCount;
	/// <summary>
	/// Vertical offset added once to each new icon clone, on top of the template's position.
	/// </summary>
	private const int firstposY = -23;

	UIScrollViewEx _scrollview;
	/// <summary>
	/// Content width of the icon strip, used when clamping the focus scroll; SettingAllUI sets it
	/// to 1050.
	/// </summary>
	float full_width;
	/// <summary>
	/// Visible width of the reward scroll panel, read from its UIPanel in SettingAllUI.
	/// </summary>
	float b_width;

	ScrollGrid.InfinityGrid _grid;

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		_grid = GetControl<ScrollGrid.InfinityGrid> (Components.Grid_Event);

		sliderProgress =	GetControl<UIProgressBar>(Components.Slider_Progress);
		sliderComplete =	GetControl<UIProgressBar>(Components.Slider_Complete);
		sliderBack =		GetControl<UIProgressBar>(Components.Slider_Back);

		labelEventTime =		GetControl<UILabel>(Components.Label_Close_Time);
		labelEventTimeTitle =	GetControl<UILabel>(Components.Label_Close_Time_Title);

		pbBackground =		GetControl<UISprite>(Components.Background_Lock_01);
		thumb =				GetGameObject(Components.Thumb_01);
		thumbSprite =		GetControl<UISprite>(Components.Sprite_Thumb);
		_originalObj = GetGameObject (Components.Reward_01);
		GameObject scrollView = GetGameObject (Components.ScrollView_RewardPoint);
		if (scrollView != null) {
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(	Components.Button_Link_Rank,
					OnClick_Rank);

		BindEvent<UIButton>(	Components.Button_Return,
					OnClick_Close);

		BindEvent<UIButton>(Components.Button_Link_Rank_Week,
					OnClick_WeeklyRank);
		BindEvent<UIButton>(Components.Button_Help_Week,
					OnClick_HelpWeek);
	}
	
	/// <summary>
	/// Public refresh entry that redraws the whole dialog from the stored event data; it does
	/// nothing if no data has been loaded.
	/// </summary>
	public void DailyEventSliderUpdate()
	{
		SettingAllUI();
	}

	void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon ();
		Close();
	}
	
	#region life cycle
	public override void Init()
	{
		base.Init();
		InitGrid ();
	}	
	public override void Open()
	{
		base.Open();
		SetDailyEvent ();
		// SetDailyEvent already rebuilds the grid through SettingAllUI. AddItem clears the grid
		// first, so this second call rebuilds the rows rather than duplicating them.
		AddItem ();
	}

	public override void Close()
	{
		base.Close ();
	}

	public override void Close_End()
	{
		base.Close_End ();
		// Empties the grid once the close finishes, so the next Open starts with no rows.
		ClearGridItem ();
	}

	#endregion
	
	/// <summary>
	/// Reads the current weekday's event from EventManager. When there is none, the previous data
	/// and timer are left as they were; otherwise it draws the UI and starts the countdown.
	/// </summary>
	public void SetDailyEvent()
	{
		_currentWeekDay = NrTSingleton<EventManager>.Instance.CurrentWeekDay();
		DailyEventData currentEvent = NrTSingleton<EventManager>.Instance.GetDailyEventData(_currentWeekDay);
		
		if(currentEvent == null) return;
		
		dailyEventData = currentEvent;
		
		SettingAllUI();
		
		// Cancels any earlier repeat so reopening never stacks several countdown timers; the new
		// timer first fires after one second and then every second.
		CancelInvoke();
		InvokeRepeating("SetLeftTime", 1.0f, 1.0f);
	}
	
	/// <summary>
	/// Counts down to the end of the current event day. Integer division by SECOND_DAY floors the
	/// current time to its day, and adding one day gives the next day boundary. On the last event
	/// day the remaining weekend days are added, so the final event runs to the end of Sunday UTC.
	/// </summary>
	private void SetLeftTime()
	{
		if(dailyEventData == null)
			return;
		
		long dueday_utc = PublicMethod.GetDueDay_UTC(0);
		
		long diff_day = dueday_utc / DEFINE.GameDefine.SECOND_DAY;
		
		long EndTimeOnUTC = (diff_day + 1) * DEFINE.GameDefine.SECOND_DAY;

		DateTime datetem = DateTime.UtcNow;

		int add_time_to_end = 0;
		// Example: on a UTC Friday the boundary is the coming midnight plus two days, and on
		// Saturday it is midnight plus one day. Monday to Thursday add nothing.
		switch (datetem.DayOfWeek)
		{
		case DayOfWeek.Friday:
			add_time_to_end = 2;
			break;
		case DayOfWeek.Saturday:
			add_time_to_end = 1;
			break;
		case DayOfWeek.Sunday:
			add_time_to_end = 0;
			break;
		}
		
		// The last event day is Saturday when the event runs six days and Friday otherwise; only
		// that day gets the weekend extension.
		if(NrTSingleton<EVENT.EventManager>.Instance.DAILY_EVENT_DAY_COUNT == 6)
		{
			if(_currentWeekDay == (int)EVENT.EventManager.DAILY_EVENT_DAY.SATURDAY)
			{
				EndTimeOnUTC += (DEFINE.GameDefine.SECOND_DAY * add_time_to_end);
			}
		}
		else
		{
			if(_currentWeekDay == (int)EVENT.EventManager.DAILY_EVENT_DAY.FRIDAY)
			{
				EndTimeOnUTC += (DEFINE.GameDefine.SECOND_DAY * add_time_to_end);
			}
		}

		// Remaining time in the same unit as SECOND_DAY, formatted by TimeToString.
		long time = EndTimeOnUTC - dueday_utc;

		SetActive (Components.Sprite_Shadow, false);

		if(labelEventTime != null)
			labelEventTime.text = PublicMethod.TimeToString(time);
		if (labelEventTimeTitle != null)
			labelEventTimeTitle.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_PROGRESS");
	}

	public void SettingButtonPosition()
	{
	}


	/// <summary>
	/// Clones the reward template under the same parent, then finds its button, item sprite, reward
	/// label and effect child by name. A missing child leaves that part null in the returned info.
	/// </summary>
	private DailyEventItemInfo Copy(byte index)
	{
		GameObject clone = Instantiate (_originalObj) as GameObject;
		if (clone == null)
			return null;
		// Setting transform.parent keeps the world transform, so local position and scale are
		// reset afterwards to place the clone at the parent's origin at unit scale.
		clone.transform.parent = _originalObj.transform.parent;
		clone.transform.localPosition = new Vector3(0,0,0);
		clone.transform.localScale = new Vector3(1f,1f,1f);
		UIButton button = null;
		UISprite sprite = null;
		UILabel label=null;
		GameObject obj_ef = null;

		button = clone.GetComponent<UIButton>();
		Transform spriteTrans = clone.transform.Find ("Sprite_Item_01");
		if (spriteTrans != null) {
			sprite = spriteTrans.GetComponent<UISprite> ();
		}
		Transform labelTrans = clone.transform.Find ("Label_Reward_01");
		if (labelTrans != null) {
			label = labelTrans.GetComponent<UILabel>();
		}
		Transform effectTrans = clone.transform.Find ("FX_UI_Event_Point_01");
		if(effectTrans != null)
		{
			obj_ef = effectTrans.gameObject;
		}
		clone.SetActive (true);
		return new DailyEventItemInfo(index, clone, button, sprite, label, obj_ef);
	}

	/// <summary>
	/// Clones one icon per index below count and skips indices already in Points, so repeat calls
	/// only add the missing icons. Because count is a byte, the grade count must fit in one.
	/// </summary>
	private void CopyPoint(byte count)
	{
		// The template is shown while cloning and hidden again afterwards, so only the clones
		// appear in the strip.
		_originalObj.SetActive(true);
		for (byte i = 0; i < count; ++i)
		{
			byte index = i;
			if (Points.ContainsKey(index)) continue;
			
			DailyEventItemInfo info = Copy(index);
			if (info != null)
				Points.Add(index, info);
		}

		_originalObj.SetActive(false);
	}


	private DailyEventItemInfo Get(byte level)
	{
		DailyEventItemInfo tmp = null;
		Points.TryGetValue(level, out tmp);
		return tmp;
	}


	/// <summary>
	/// Scrolls the icon strip to the smaller of two values: the player's capped point value and the
	/// icon's local x. It pulls back so the view does not run past the strip's end, and adds 200
	/// when the target is one of the last two items.
	/// </summary>
	private void FocusToIndex(byte index, bool isLastItem = false)
	{
		DailyEventItemInfo info = Get(index);
		if (info == null)
			return;
		
		float delta = Mathf.Min(GetLastThumbPos().x, info.LocalPosition().x);
		
		// Example: with full_width 1050, a panel 600 wide and delta 700, only 350 remains to the
		// right, so delta drops by 250 to 450.
		if (full_width - delta < b_width)
		{
			delta -= b_width - (full_width - delta);
		}
		if (isLastItem)
		{
			delta += 200f;
		}
		
		MoveScrollView(delta);
	}

	/// <summary>
	/// Returns the thumb's local position with x replaced by the current point total, capped at the
	/// last grade. An empty grade list caps it at 0, and a missing thumb gives Vector3.zero.
	/// </summary>
	private Vector3 GetLastThumbPos()
	{
		if (thumb != null)
		{
			int lastValue = 0;
			int tmpNum = NrTSingleton<EventManager>.Instance.GetCurrentDailyEventData().pointGrade.Count;
			if(tmpNum > 0)
			{
				lastValue = NrTSingleton<EventManager>.Instance.GetCurrentDailyEventData().pointGrade[tmpNum - 1];
			}
			
			float pos = Mathf.Min(NrTSingleton<EventManager>.Instance.GetCurrentDailyEventPoint(), lastValue);
			Vector3 _pos = thumb.transform.localPosition;
			_pos.x = pos;
			return _pos;
		}
		
		return Vector3.zero;
	}


	/// <summary>
	/// Moves the panel's clip offset and the scroll view transform by opposite amounts so the
	/// clipped area follows the content, then lets the scroll view pull itself back inside its
	/// bounds.
	/// </summary>
	private void MoveScrollView(float delta)
	{
		UIPanel panel = _scrollview.GetComponent<UIPanel>();
		Vector2 offset = panel.clipOffset;
		offset.x = delta;
		panel.clipOffset = offset;
		
		Vector3 pos = _scrollview.transform.localPosition;
		pos.x = -delta;
		_scrollview.transform.localPosition = pos;
		_scrollview.RestrictWithinBounds(false);
	}

	/// <summary>
	/// Rebuilds everything from dailyEventData: icons, labels, the three bars, the grid, the
	/// countdown and the illustration. It stops early when there is no event data or no mission
	/// info for the weekday and castle level. It also stops when the lock background or the thumb
	/// is missing.
	/// </summary>
	public void SettingAllUI()
	{
		if(dailyEventData == null)
			return;
		
		Datas.DailyEventMissionInfoData data = Datas.DailyEventMissionInfo.Find(NrTSingleton<EventManager>.Instance.CurrentWeekDay(), NrTSingleton<Territory>.Instance.GetCastleLevel());
		
		if (data == null)
			return;

		_scrollview = GetControl<UIScrollViewEx>(Components.ScrollView_RewardPoint);
		
		b_width = _scrollview.GetComponent<UIPanel>().width;
		full_width = 1050;
		
		maxPointCount = dailyEventData.pointGrade.Count;

		// Icons are cloned and shifted by firstposY only on the first call, so the offset is not
		// added again on later refreshes.
		if (Points.Count <= 0)
		{
			CopyPoint((byte) maxPointCount);
			for (byte i = 0; i < maxPointCount; ++i)
			{
				Points[i].PlusLocalPositionY(firstposY);
			}
		}

		SetActive(Components.EventInfo, true);
		SetText(Components.Label_Event_Title, NTextManager.Instance.GetText(data.Name));
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_EVENT_DAILY"));

		SetText(Components.Label_My_Point_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_POINT"));
		SetText(Components.Label_Rank, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_DAILY"));

		SetText(Components.Label_My_Rank_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_DAILY"));

		SetText(Components.Label_Rank_Week, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_WEEKLY"));
		SetText(Components.Label_My_Total_Point_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_WEEKLY_POINT"));
		SetText(Components.Label_My_Total_Rank_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_WEEKLY"));

		SetText(Components.Label_WeeklyRanking, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_WEEKLY_INFO"));

		thumb.transform.position = new Vector3(firstThumbXPosition, thumb.transform.position.y, thumb.transform.position.z);
		
		if(pbBackground == null || thumb == null) return;

		int completedStep = -1;

		for (byte i = 0; i < maxPointCount; ++i)
		{
			Points[i].ChangePos(new Vector3(firstThumbXPosition, Points[i].Position().y, Points[i].Position().z));
		}

		long point = NrTSingleton<EventManager>.Instance.dailyEventPoint;
		int rewardStep = NrTSingleton<EventManager>.Instance.dailyEventRewardStep;
		for (byte i = 0; i < maxPointCount; ++i)
		{
			// Line (게이지 초기화)
			sliderProgress.value = (((float) i + 1) * ((float) dailyEventData.pointGrade[maxPointCount -1] / (float) maxPointCount ))/dailyEventData.pointGrade[maxPointCount - 1];
			sliderProgress.ForceUpdate();
			
			// Icon 각각의 위치 지정
			float gap = thumb.transform.position.x - firstThumbXPosition;
			Points[i].ChangePos(Points[i].Position() + new Vector3(gap, 0f, 0f));
			Points[i].ChangeText(dailyEventData.pointGrade[i].ToString());
			Points[i].Update();
			
			// completedStep ends as the last index whose grade the point total has reached, or
			// that lies more than one step before the current step.
			if (GetCurrentStep() > i+1)
			{
				completedStep = i;
			}
			else if(point >= dailyEventData.pointGrade[i])
			{
				completedStep = i;
			}
		}
		// Example: grades 100, 300 and 1000 with 200 points give a corrected value of 500. The bar
		// therefore shows 0.5, halfway through the middle segment, rather than 0.2.
		sliderProgress.value = GetCorrectionPoint(point) / dailyEventData.pointGrade[maxPointCount - 1];

		// 포인트 표시
		long eventPoint = 0;
		eventPoint = NrTSingleton<EventManager>.Instance.GetCurrentDailyEventPoint();
		
		//my_point
		UILabel my_point = GetControl<UILabel>(Components.Label_My_Point);
		my_point.text = PublicUIMethod.ThousandSeparateString(eventPoint);
		
		//my_total_point
		UILabel my_total_point = GetControl<UILabel>(Components.Label_My_Total_Point);
		my_total_point.text = PublicUIMethod.ThousandSeparateString(NrTSingleton<EventManager>.Instance.dailyEventWeeklyPoint);
		
		//my rank
		UILabel my_rank = GetControl<UILabel>(Components.Label_My_Rank);
		// A rank of 0 or less shows the fallback ranking text instead of a number.
		if(GetDaliyRank() > 0)
			my_rank.text = string.Format(NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_RANKING"), GetDaliyRank().ToString());
		else 
			my_rank.text = NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_OVE_1000");
		
		UILabel my_total_rank = GetControl<UILabel>(Components.Label_My_Total_Rank);
		if(GetWeeklyRank() > 0)
			my_total_rank.text = string.Format(NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_RANKING"), GetWeeklyRank().ToString());
		else
			my_total_rank.text = NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_OVE_1000");
		
		UpdateIcon();
		UpdateGridItem();
		SetLeftTime();
		SettingDay();



		// The back bar fills to the end of the next unreached grade's segment. It is empty once
		// every grade is passed and full when the next grade is the last one. For example, grades
		// 100, 300 and 1000 with 200 points give 2/3.
		if (GetCurrentStep() == -1 || GetCurrentStep() > maxPointCount - 1)
			sliderBack.value = 0f;
		else
		{
			int val = dailyEventData.pointGrade[GetCurrentStep()] - (int) NrTSingleton<EventManager>.Instance.dailyEventPoint;
			if (val < 0)
				val = 0;
			
			if (GetCurrentStep() != maxPointCount - 1)
				sliderBack.value = (GetCurrentStep() + 1) * ((float) dailyEventData.pointGrade[maxPointCount -1] / (float) maxPointCount)/dailyEventData.pointGrade[maxPointCount - 1];
			else
				sliderBack.value = 1f;
			
		}
		
		// The complete bar fills through the segment of the last reached grade, for example 1/3
		// when only the first of three grades is reached.
		if (completedStep == -1 || completedStep > maxPointCount)
		{
			sliderComplete.value = 0f;
		}
		else
			sliderComplete.value = (completedStep + 1) * ((float) dailyEventData.pointGrade[maxPointCount-1] / (float) maxPointCount)/dailyEventData.pointGrade[maxPointCount - 1];
		
		byte lastFindIndex = 0;
		// Finds the first icon reporting COMPLEDTED as the scroll target. Index 0 counts as not
		// found, in which case rewardStep is used as the fallback target.
		for (byte i = 0; i < maxPointCount; ++i)
		{
			if (Points[i].GetPointState() == DailyPoint.PointState.COMPLEDTED)
			{
				lastFindIndex = i;
				break;
			}
		}
		
		if (lastFindIndex > 0)
		{
			FocusToIndex(lastFindIndex, lastFindIndex >= Points.Count - 2);

		}
		else if (rewardStep > 0)
		{
			FocusToIndex((byte) rewardStep , rewardStep >= Points.Count - 2);

		}

		SetActive (Components.Sprite_Shadow, false);

		
		SettingTexture();
	}

	/// <summary>
	/// Weekday values 1 to 4 each get their own day label; every other value shares the
	/// Friday-to-Sunday label.
	/// </summary>
	public void SettingDay()
	{
		switch (_currentWeekDay)
		{
		case 1:
			SetText (Components.Label_Day, NTextManager.Instance.GetText ("UI_EVENTCENTER_DAY_MON"));
			break;
		case 2:
			SetText (Components.Label_Day, NTextManager.Instance.GetText ("UI_EVENTCENTER_DAY_TUE"));
			break;
		case 3:
			SetText (Components.Label_Day, NTextManager.Instance.GetText ("UI_EVENTCENTER_DAY_WED"));
			break;
		case 4:
			SetText (Components.Label_Day, NTextManager.Instance.GetText ("UI_EVENTCENTER_DAY_THU"));
			break;
		default:
			SetText (Components.Label_Day, NTextManager.Instance.GetText ("UI_EVENTCENTER_DAY_FRI_SAT_SUN"));
			break;
		}
	}

	public int GetWeeklyRank()
	{
		return NrTSingleton<RankManager>.Instance.GetMyEventRank((int)DEFINE.GameDefine.eEVENT_RANK_CATEGORY.WEEKLY);
	}

	/// <summary>
	/// The current weekday value doubles as the daily rank category.
	/// </summary>
	public int GetDaliyRank()
	{
		return NrTSingleton<RankManager>.Instance.GetMyEventRank(_currentWeekDay);
	}

	/// <summary>
	/// Returns the index of the first grade at or above the current point total. It returns -1 when
	/// there is no data or when the total exceeds every grade. Example: grades 100, 300 and 1000
	/// give 1 for 200 or 300 points and -1 for 1500.
	/// </summary>
	private int GetCurrentStep()
	{
		if (dailyEventData == null)
			return -1;

		int currentPoint = 0;
		int result = -1;
		for (int i = 0; i < maxPointCount; ++i)
		{
			currentPoint = dailyEventData.pointGrade[i];
			if (currentPoint >= NrTSingleton<EventManager>.Instance.dailyEventPoint)
			{
				result = i;
				break;
			}
		}
		
		return result;
	}

	/// <summary>
	/// Maps a point total onto equal-width bar segments. It finds the grade interval that holds the
	/// point and interpolates within that interval's segment. Totals at or beyond the last grade
	/// are returned unchanged, so the bar reaches or passes full.
	/// </summary>
	private float GetCorrectionPoint(float point)
	{

		if (dailyEventData == null)
			return 0f;
		if (point >= dailyEventData.pointGrade[maxPointCount - 1])
			return point;

		float calcPoint = 0f;
		float sectionPoint = 0f;
		float point_current = 0f;
		float point_last = 0f;
		int section = 0;
		for (int i = 0; i < maxPointCount; ++i)
		{
			point_last = point_current;

			point_current = dailyEventData.pointGrade[i];
			if (point_current > point && point >= point_last)
			{
				sectionPoint = point_current - point_last;
				calcPoint = point - point_last;
				section = i;
				break;
			}
		}

		// Each grade owns an equal share of the last grade's value, so segment lengths ignore the
		// actual gaps between grades.
		float segmentOfBar = dailyEventData.pointGrade[maxPointCount - 1] / (float)maxPointCount;
		float result = (segmentOfBar * section) + (segmentOfBar * (calcPoint / sectionPoint));

		return result;
	}

	/// <summary>
	/// ImageURL is split at '/' into a bundle name and a file name. Fewer than two parts leaves the
	/// illustration unchanged, and parts after the second are ignored.
	/// </summary>
	private void SettingTexture()
	{
		Datas.DailyEventMissionInfoData data = Datas.DailyEventMissionInfo.Find(NrTSingleton<EventManager>.Instance.CurrentWeekDay(), NrTSingleton<Territory>.Instance.GetCastleLevel());
		if (data == null)
			return;
		
		string[] url = data.ImageURL.Split ('/');
		if (url.Length < 2)
			return;
		
		string bundlename = url[0];
		string filename = url[1];
		SetSprite(Components.Sprite_Illust, bundlename, filename);
				
	}

	public void ChangeSprite(int index, PointState state, UIButton button, UISprite sprite)
	{
	}

	private void UpdateIcon()
	{
	}

	/// <summary>
	/// Takes a pooled effect onto the button only when the slot is empty, so repeated calls keep
	/// one effect per slot.
	/// </summary>
	private void AcquireEffect(int index, UIButton button)
	{
		if (rewardEffect[index] == null)
		{
			rewardEffect[index] = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_EVENT_POINT_01,
			                                                         button.gameObject);
		}
	}

	/// <summary>
	/// Returns the slot's effect to the pool and clears the slot, so a later AcquireEffect takes a
	/// new instance.
	/// </summary>
	private void ReleaseEffect(int index)
	{
		if (rewardEffect[index] != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_EVENT_POINT_01,
			                                   rewardEffect[index]);
			rewardEffect[index] = null;
		}
	}
	
	/// <summary>
	/// Enabling restarts the scale tween from its beginning, while disabling just stops it where it
	/// is. Sprites without a TweenScale are ignored.
	/// </summary>
	private void ActivateTween(UISprite sprite, bool state)
	{
		TweenScale tween = null;

		if (sprite != null)
		{
			tween = sprite.GetComponent<TweenScale>();
		}

		if (tween != null)
		{
			if (state == false)
			{
				tween.enabled = false;
			}
			else
			{
				tween.enabled = true;
				tween.ResetToBeginning();
			}
		}
	}

	/// <summary>
	/// Clicks on NOT_COMPLETED or REWARDED slots open the reward list; COMPLEDTED slots do nothing
	/// here.
	/// </summary>
	void OnClickRewardButton(GameObject sender)
	{
		int index = GetRewardIndexByButtonName(sender.name);

		if(index >= 3) return;
		
		switch(pointState[index])
		{
			//클릭시 아이템 보상 창을 보여준다.
		case PointState.NOT_COMPLETED:
			OpenRewardList(sender);
			break;
			
		case PointState.COMPLEDTED:
			break;

		case PointState.REWARDED:
			OpenRewardList(sender);
			break;
		}	
	}

	//보상 보기
	int GetRewardIndexByButtonName(string name)
	{
		int index = 0;
		// Reward_01 to Reward_03 map to 0 to 2, and any other name also yields 0.
		switch(name)
		{
		case "Reward_01":
			index = 0;
			break;
		case "Reward_02":
			index = 1;
			break;
		case "Reward_03":
			index = 2;
			break;
		}
		return index;
	}

	void OpenRewardList(GameObject sender)
	{
		PublicSoundMethod.PlayClickCommon ();

		int index = GetRewardIndexByButtonName(sender.name);

		if(index > 2)
			return;
	}

	void Send_Server_Reward_Get(int rewardStep)
	{
	}


	//
	// ScrollView Grid
	//
	private void InitGrid()
	{
		// Sample
		_grid._serializeInfo.item.name = "GridItem_Method";
		// The template row gets a GridItem_DailyEvent component and is hidden. The grid is bound
		// to listGridItem, so its rows come from that list.
		_grid._serializeInfo.item.AddComponent<GridItem_DailyEvent>();
		_grid._serializeInfo.item.SetActive(false);

		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}

	//** 등록된 아이템들 날려준다.
	private void ClearGridItem()
	{
		// Removes every row the grid's data manager currently holds.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	public void UpdateGridItem()
	{
		ClearGridItem();
		AddItem();
	}

	private void AddItem()
	{
		// Both the list and the grid are emptied before the early returns, so missing data leaves
		// an empty grid instead of stale rows.
		listGridItem.Clear();
		//등록된거 모두 해제해서 랭크 정보를 모두 새로 가져오는 방식으로 처리
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		
		if(dailyEventData == null) return;
		
		string desc=string.Empty;
		
		Datas.DailyEventMissionInfoData conditionData = Datas.DailyEventMissionInfo.Find(_currentWeekDay, NrTSingleton<Territory>.Instance.GetCastleLevel());
		if(conditionData == null) return;

		List<int> list_ConditionText = new List<int>();

		for (int i=0; i<conditionData.ConditionLength; ++i)
		{
			list_ConditionText.Add(conditionData.GetCondition(i));
		}

		// Adds two rows: the day's condition ids flagged true, and the point grades flagged false.
		listGridItem.Add(new GridItem_DailyEventInfo(NTextManager.Instance.GetText("UI_EVENTCENTER_GET_POINT"), list_ConditionText, true, desc, dailyEventData));
		listGridItem.Add(new GridItem_DailyEventInfo(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD"), dailyEventData.pointGrade, false, desc, dailyEventData));

		_grid.InsertRange(0, listGridItem);

		UIPanel panel = GetControl<UIPanel>(Components.ScrollView);
		// The panel is updated before ResetPosition, so the scroll view resets against the new
		// rows.
		panel.Update();
		
		UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
		scrollView.ResetPosition();
	}

	public void OnClick_Rank()
	{
		PublicSoundMethod.PlayClickCommon ();
		OpenDailyEventRanking();
	}

	public void OnClick_WeeklyRank()
	{
		PublicSoundMethod.PlayClickCommon ();
		OpenWeeklyEventRanking();
	}

	public void OnClick_HelpWeek()
	{
		PublicSoundMethod.PlayClickCommon ();
		DailyEventInfoPopupDlg dlg = UIFormManager.Instance.GetUIForm<DailyEventInfoPopupDlg>("EventDailyInfoPopupDlg");
		if(dlg != null)
			dlg.Open();
	}

	/// <summary>
	/// Opens the ranking dialog on the daily tab when this weekday's rank data is already held.
	/// Otherwise it asks RankManager to request the data and opens nothing.
	/// </summary>
	public void OpenDailyEventRanking()
	{
		PublicSoundMethod.PlayClickCommon ();
		
		if (NrTSingleton<RankManager>.Instance.IsGetEventRankData((DEFINE.GameDefine.eEVENT_RANK_CATEGORY)_currentWeekDay))
		{
			EventRankDlg bl = UIFormManager.Instance.GetUIForm<EventRankDlg>("EventDailyRankDlg");
			
			if(null != bl)
			{
				bl.Open(EventRankDlg.eTabTypes.DAILY_RANKING, (DEFINE.GameDefine.eEVENT_RANK_CATEGORY)_currentWeekDay);
			}
		}
		else
		{
			NrTSingleton<RankManager>.Instance.Send_Daily_Event_RankInfo_Get_Req((DEFINE.GameDefine.eEVENT_RANK_CATEGORY)_currentWeekDay, true);
		}
	}

	/// <summary>
	/// Same flow with the weekly category, still opened on the daily ranking tab.
	/// </summary>
	public void OpenWeeklyEventRanking()
	{
		PublicSoundMethod.PlayClickCommon ();

		if (NrTSingleton<RankManager>.Instance.IsGetEventRankData(DEFINE.GameDefine.eEVENT_RANK_CATEGORY.WEEKLY))
		{
			EventRankDlg bl = UIFormManager.Instance.GetUIForm<EventRankDlg>("EventDailyRankDlg");
			
			if(null != bl)
			{
				bl.Open(EventRankDlg.eTabTypes.DAILY_RANKING, DEFINE.GameDefine.eEVENT_RANK_CATEGORY.WEEKLY);
			}
		}
		else
		{
			NrTSingleton<RankManager>.Instance.Send_Daily_Event_RankInfo_Get_Req(DEFINE.GameDefine.eEVENT_RANK_CATEGORY.WEEKLY, true);
		}
	}

}
