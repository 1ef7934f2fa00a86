/*
 * Shows the daily event cards, one per day of the event cycle, with titles, descriptions,
 * illustrations, rank and point totals and live countdowns. Open binds one DailyEventController
 * per card from the Components enum and builds _weekDays starting at today's day number. It then
 * fills the cards from EventManager's day data and runs SetLeftTime every second. _weekDays is the
 * shared state: index 0 is today, and its values pick the day data, the rank category and whether
 * a card is already over.
 */
using System;
using ValtaNix;
using System.Collections.Generic;
using DEFINE;
using RANKING;
using Rank = RANKING;
using Event = EVENT;
using UnityEngine;

public class DailyEventDlg : UIForm
{
	public enum Components
	{
		Label_Title = 0,
		Button_Return,
		Label_Event_Point,
		Label_Event_Rank,
		Label_Event_Title_1,
		Label_Event_Title_2,
		Label_Event_Title_3,
		Label_Event_Title_4,
		Label_Event_Title_5,
		Label_Event_Title_6,
		Button_Banner_01,
		Event_Item_ON1,
		Event_Item_OFF2,
		Event_Item_OFF3,
		Event_Item_OFF4,
		Event_Item_OFF5,
		Label_Close_Time_1,
		Label_On_Time_2,
		Label_On_Time_3,
		Label_On_Time_4,
		Label_On_Time_5,
		Label_On_Time_6,
		Label_Event_Explanation_1,
		Label_Event_Explanation_2,
		Label_Event_Explanation_3,
		Label_Event_Explanation_4,
		Label_Event_Explanation_5,
		Label_Event_Explanation_6,
		Button_Link_Rank_1,
		Label_Daily_My_Rank_1,
		Label_My_Point_1,
		Button_First_1,
		Label_First_1,
		Slider_Progress_1,
		ScrollView_Position_1,
		Sprite_Time_Icon_1,
		Sprite_Time_Off_2,
		Sprite_Time_Off_3,
		Sprite_Time_Off_4,
		Sprite_Time_Off_5,
		Sprite_Time_Off_6,
		Sprite_OnIllust,
		Sprite_OFFIllust2,
		Sprite_OFFIllust3,
		Sprite_OFFIllust4,
		Sprite_OFFIllust5,
		Button_Explanation_1,
		Button_Explanation_2,
		Button_Explanation_3,
		Button_Explanation_4,
		Button_Explanation_5,
	}

	/// <summary>
	/// Stays null when ScrollView_Position_1 isn't found, and every slider call below checks for
	/// that.
	/// </summary>
	private DailyEventSlider _dailyEventSlider;
	private DailyEventController[] _DailyEventControllers = new DailyEventController[5];
	private List<int> _weekDays = new List<int>();
	/// <summary>
	/// Day number in the event cycle, counted from 1; SettingWeekDays replaces it on each Open.
	/// </summary>
	private int _currentWeekDay = 1;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		GameObject dailyEventSlider = GetGameObject(Components.ScrollView_Position_1);
		if (dailyEventSlider != null)
			_dailyEventSlider = dailyEventSlider.SetComponent<DailyEventSlider>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
		BindEvent<UIButton>(Components.Button_Link_Rank_1, () => OpenDailyEventRanking());
		BindEvent<UIButton>(Components.Button_Banner_01, OpenWeeklyEventRanking);
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void Click_Explain(int idx)
	{
		if (_weekDays == null)
			return;
		// Rejects indexes outside _weekDays, so a button on a card with no day behind it does
		// nothing.
		if (idx < 0 || _weekDays.Count <= idx)
			return;

		// Card idx shows day _weekDays[idx], so the explanation follows the rotated order, not the
		// card position.
		EVENT.DailyEventData data = EVENT.EventManager.Instance.GetDailyEventData(_weekDays[idx]);
		if (data == null)
			return;

		IntelligenceSkillInfoPopupDlg.Open_For_DailyEventExplain(data.pointDetail);
	}

	private void InitBindDailyEventController()
	{
		for (int i = 0; i < _DailyEventControllers.Length; ++i)
		{
			// Existing controllers are skipped, so reopening the dialog doesn't bind them again or
			// add a second onClick handler.
			if (_DailyEventControllers[i] != null)
				continue;
			_DailyEventControllers[i] = new DailyEventController();
			BindDailyEventController(i);
		}
	}

	private void BindDailyEventController(int index)
	{
		if (_DailyEventControllers[index] == null)
			return;

		// Controls are found by adding index to an offset from Label_Title. 0x0b is
		// Event_Item_ON1, 4 is Label_Event_Title_1, 0x10 is Label_Close_Time_1 and 0x16 is
		// Label_Event_Explanation_1, so index 2 gives Event_Item_OFF3 and Label_On_Time_3.
		_DailyEventControllers[index]._ParentObject = GetGameObject((Components.Label_Title + 0x0b) + index);
		_DailyEventControllers[index]._LabelEventTitle = GetControl<UILabel>((Components.Label_Title + 4) + index);
		_DailyEventControllers[index]._LabelOnTime = GetControl<UILabel>((Components.Label_Title + 0x10) + index);
		_DailyEventControllers[index]._LabelEventExplanation = GetControl<UILabel>((Components.Label_Title + 0x16) + index);

		// 0x1D is Label_Daily_My_Rank_1. Only the first card gets the rank label and first button,
		// which is how SetUIItems shows the daily rank on that card alone.
		if (index == 0)
			_DailyEventControllers[index]._LabelDailyMyRank = GetControl<UILabel>((Components.Label_Title + 0x1D) + index);

		if (index == 0)
			_DailyEventControllers[index]._ButtonFirst = GetControl<UIButton>(Components.Button_First_1);

		// 0x23 is Sprite_Time_Icon_1 (then Sprite_Time_Off_2 onward), 0x29 is Sprite_OnIllust
		// (then Sprite_OFFIllust2 onward) and 0x2e is Button_Explanation_1.
		_DailyEventControllers[index]._spriteTimeIcon = GetControl<UISprite>((Components.Label_Title + 0x23) + index);
		_DailyEventControllers[index]._texIllust = GetControl<UITexture>((Components.Label_Title + 0x29) + index);
		_DailyEventControllers[index]._ButtonExplanation = GetControl<UIButton>((Components.Label_Title + 0x2e) + index);

		if (null != _DailyEventControllers[index]._ButtonExplanation)
		{
			int controlidx = index;
			EventDelegate.Add(_DailyEventControllers[index]._ButtonExplanation.onClick, () => Click_Explain(controlidx));
		}
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();

		// Controllers must exist first, because SetUIItems and SetLeftTime index both the
		// controllers and the _weekDays list that SettingWeekDays builds.
		InitBindDailyEventController();
		SettingWeekDays();
		UpdateDailyEventSlider();
		SetUIItems();
		// Unity calls SetLeftTime by name at once and then every second, keeping the countdowns
		// current.
		InvokeRepeating("SetLeftTime", 0f, 1f);
	}

	public override void Close()
	{
		base.Close();
		RankManager.Instance.ClearEventRankInfos();
	}

	public void DailyEventRewarded(byte level)
	{
		if (_dailyEventSlider != null)
			_dailyEventSlider.Rewarded(level);
	}

	public void UpdateDailyEventSlider()
	{
		if (_dailyEventSlider != null)
			_dailyEventSlider.OnUpdate();
	}

	public void SettingWeekDays()
	{
		_currentWeekDay = EVENT.EventManager.Instance.CurrentWeekDay();

		int tempWeekDay = _currentWeekDay;
		_weekDays.Clear();

		// Starts at today and wraps to 1 after DAY_COUNT. With DAY_COUNT 5 and today 3 the list is
		// 3, 4, 5, 1, 2, so values below the first entry are days already over.
		for (int i = 0; i < EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT; i++)
		{
			if (tempWeekDay > EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT)
				tempWeekDay = 1;

			_weekDays.Add(tempWeekDay);
			tempWeekDay++;
		}
	}

	public void SetUIItems()
	{
		// Hides cards at or past DAY_COUNT. j starts at 5, but the length check skips it, so
		// DAY_COUNT 4 hides card 4 and DAY_COUNT 5 hides none.
		for (int j = 5; j > EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT - 1; j--)
		{
			if (_DailyEventControllers.Length <= j)
				continue;
			_DailyEventControllers[j]._ParentObject.SetActive(false);
		}

		for (int i = 0; i < EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT; i++)
		{
			EVENT.DailyEventData data = EVENT.EventManager.Instance.GetDailyEventData(_weekDays[i]);

			if (_DailyEventControllers[i]._LabelEventTitle != null)
				_DailyEventControllers[i]._LabelEventTitle.text = data.name;

			if (_DailyEventControllers[i]._LabelEventExplanation != null)
				_DailyEventControllers[i]._LabelEventExplanation.text = data.desc;

			// Only card 0 has this label. A rank of 0 or less shows the over-1000 text, and
			// GetDaliyRank also returns 0 for an empty _weekDays.
			if (_DailyEventControllers[i]._LabelDailyMyRank != null)
			{
				if (GetDaliyRank() > 0)
					_DailyEventControllers[i]._LabelDailyMyRank.text = string.Format(NTextManager.Instance.GetText("UI_DAILYEVENT_RANK_MY"), GetDaliyRank().ToString());
				else
					_DailyEventControllers[i]._LabelDailyMyRank.text = NTextManager.Instance.GetText("UI_RANK_1000_OVER");
			}

			if (_DailyEventControllers[i]._spriteTimeIcon != null)
			{
				_DailyEventControllers[i]._spriteTimeIcon.gameObject.SetActive(true);
				_DailyEventControllers[i]._spriteTimeIcon.UpdateAnchors();
			}

			if (null != _DailyEventControllers[i]._texIllust)
			{
				_ImageInfo imgInfo = new _ImageInfo();
				// A for loop's variable is shared by every lambda, so the callback uses this
				// per-iteration copy to reach its own card when the image arrives.
				int controlIdx = i;

				EVENT.EventManager.Instance.ImageLoad(imgInfo, "daily", data.imageUrl, (wwwdata, error) =>
				{
					if (string.IsNullOrEmpty(error))
					{
						ShowImage(controlIdx, imgInfo);
					}
				});
			}

		}

		if (GetWeeklyRank() > 0)
			SetText(Components.Label_Event_Rank, string.Format(NTextManager.Instance.GetText("UI_DAILYEVENT_RANK_REWARD"), GetWeeklyRank().ToString()));
		else
			SetText(Components.Label_Event_Rank, NTextManager.Instance.GetText("UI_RANK_1000_OVER"));

		SetText(Components.Label_Event_Point, string.Format(NTextManager.Instance.GetText("UI_DAILYEVENT_POINT"), PublicUIMethod.ThousandSeparateString(GetWeeklyPoint())));
	}

	public void ShowImage(int index, _ImageInfo info)
	{
		// Returns early when there is no texture, the index is outside the cards, or the card has
		// no texture control.
		if (info == null || null == info.realImageTexture1)
			return;

		if (index < 0 || _DailyEventControllers.Length <= index)
			return;

		if (_DailyEventControllers[index] == null || null == _DailyEventControllers[index]._texIllust)
			return;

		_DailyEventControllers[index]._texIllust.mainTexture = info.realImageTexture1;
	}

	void SetLeftTime()
	{
		// endTime is the next multiple of 86400 above dueDay. For example, dueDay 100000 gives
		// currentDay 1 and endTime 172800, so 72800 seconds remain.
		long dueDay = PublicMethod.GetDueDay_UTC(0L);
		long currentDay = dueDay / 86400L;
		long endTime = (currentDay + 1) * 86400L;

		// -- 종료일 계산하기 -- //
		DateTime todayDt = DateTime.UtcNow;
		int tempWeekDay = 0;

		// Extra days after today: Friday 2, Saturday 1, Sunday 0, and 0 for any other day.
		switch (todayDt.DayOfWeek)
		{
			case DayOfWeek.Friday:
				tempWeekDay = 2;
				break;
			case DayOfWeek.Saturday:
				tempWeekDay = 1;
				break;
			case DayOfWeek.Sunday:
				tempWeekDay = 0;
				break;
		}

		// Only on the last day number (6 with six days, 5 otherwise) is the end pushed out by
		// tempWeekDay days, so a Friday adds 172800 seconds.
		if (EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT == 6)
		{
			// 금토일
			if (_currentWeekDay == 6)
				endTime += (86400 * tempWeekDay);
		}
		else
		{
			// 금토
			if (_currentWeekDay == 5)
				endTime += (86400 * tempWeekDay);
		}

		long longTime = endTime - dueDay;

		if (_DailyEventControllers[0]._LabelOnTime != null)
			_DailyEventControllers[0]._LabelOnTime.text = string.Format(NTextManager.Instance.GetText("UI_EVENTBOARD_END_TIME_FORMAT"), PublicMethod.TimeToString(longTime));

		for (int i = 1; i < EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT; i++)
		{
			// A day number lower than today's has wrapped around, so that card shows as ended and
			// its time icon is hidden.
			if (_weekDays[0] > _weekDays[i])
			{
				if (_DailyEventControllers[i]._LabelOnTime != null)
					_DailyEventControllers[i]._LabelOnTime.text = NTextManager.Instance.GetText("UI_DAILY_EVENT_END");

				if (_DailyEventControllers[i]._spriteTimeIcon != null)
					_DailyEventControllers[i]._spriteTimeIcon.gameObject.SetActive(false);
			}
			else
			{
				// For later days endTime holds their start. Each step moves it one day, or two
				// after day 6 (six-day cycle) or three after day 5 (otherwise). With 3, 4, 5, 1,
				// 2, day 4 starts at today's end, day 5 a day later, and days 1 and 2 show as
				// ended.
				longTime = endTime - dueDay;
				if (_DailyEventControllers[i]._LabelOnTime != null)
					_DailyEventControllers[i]._LabelOnTime.text = string.Format(NTextManager.Instance.GetText("UI_DAILYEVENT_STARTING_TIME"), PublicMethod.TimeToString(longTime));

				if (EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT == 6)
				{
					// 금토일
					if (_weekDays[i] != 6)
						endTime += 86400;
					else
						endTime += (86400 * 2);
				}
				else
				{
					// 금토
					if (_weekDays[i] != 5)
						endTime += 86400;
					else
						endTime += (86400 * 3);
				}
			}
		}
	}

	public long GetWeeklyPoint()
	{
		return EVENT.EventManager.Instance.dailyEventWeeklyPoint;
	}

	public int GetWeeklyRank()
	{
		return RankManager.Instance.GetMyEventRank((int)GameDefine.eEVENT_RANK_CATEGORY.EVENT_RANK_ALL);
	}

	public int GetDaliyRank()
	{
		// The day number of today's card doubles as its rank category.
		if (_weekDays.Count >= 1)
			return RankManager.Instance.GetMyEventRank(_weekDays[0]);

		return 0;
	}

	public void OpenDailyEventRanking()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_weekDays.Count >= 1)
		{
			// If rank data is already held, EventRankDlg opens on the daily tab for today's
			// category. Otherwise a request for that category is sent instead.
			if (RankManager.Instance.IsGetEventRankData((GameDefine.eEVENT_RANK_CATEGORY)_weekDays[0]))
			{
				EventRankDlg eventRankDlg = UIFormManager.Instance.GetUIForm<EventRankDlg>("EventDailyRankDlg", "UI Root");
				if (null != eventRankDlg)
					eventRankDlg.Open(EventRankDlg.eTabTypes.DAILY_RANKING, (GameDefine.eEVENT_RANK_CATEGORY)_weekDays[0]);
			}
			else
				RankManager.Instance.Send_Daily_Event_RankInfo_Get_Req((GameDefine.eEVENT_RANK_CATEGORY)_weekDays[0], true);
		}
	}

	public void OpenWeeklyEventRanking()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (RankManager.Instance.IsGetEventRankData(GameDefine.eEVENT_RANK_CATEGORY.EVENT_RANK_ALL))
		{
			EventRankDlg eventRankDlg = UIFormManager.Instance.GetUIForm<EventRankDlg>("EventDailyRankDlg", "UI Root");
			if (null != eventRankDlg)
				eventRankDlg.Open(EventRankDlg.eTabTypes.DAILY_RANKING, GameDefine.eEVENT_RANK_CATEGORY.EVENT_RANK_ALL);
		}
		else
			RankManager.Instance.Send_Daily_Event_RankInfo_Get_Req(GameDefine.eEVENT_RANK_CATEGORY.EVENT_RANK_ALL, true);
	}

	public void DailyEventSliderUpdate()
	{
		if (_dailyEventSlider != null)
			_dailyEventSlider.OnUpdate();
	}
}
