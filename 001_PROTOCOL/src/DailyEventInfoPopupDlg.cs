/*
 * Popup listing each day of the daily event cycle with its weekday label, mission name,
 * illustration and a status or countdown. Open reads today's day number and the day count, and
 * stops if today's event data is missing. Otherwise SettingAllUI fills the rows, and SetLeftTime
 * refreshes the countdown labels every second. Each row is compared with _currentWeekDay: earlier
 * days are greyed and shadowed, later days are shadowed and counted down, and today's row shows
 * its remaining time.
 */
using UnityEngine;
using System;
using ValtaNix;
using Event = EVENT;

public class DailyEventInfoPopupDlg : UIForm
{
	public enum Components
	{
		Scroll_Position = 0,
		Back_Collider,
		Button_x,
		Label_Title,
		Label_Day_01,
		Label_Day_02,
		Label_Day_03,
		Label_Day_04,
		Label_Day_05,
		Label_EventTitle_01,
		Label_EventTitle_02,
		Label_EventTitle_03,
		Label_EventTitle_04,
		Label_EventTitle_05,
		Label_Time_01,
		Label_Time_02,
		Label_Time_03,
		Label_Time_04,
		Label_Time_05,
		Label_Close_Time_01,
		Label_Close_Time_02,
		Label_Close_Time_03,
		Label_Close_Time_04,
		Label_Close_Time_05,
		Sprite_Shadow_01,
		Sprite_Shadow_02,
		Sprite_Shadow_03,
		Sprite_Shadow_04,
		Sprite_Shadow_05,
		Sprite_Illust_01,
		Sprite_Illust_02,
		Sprite_Illust_03,
		Sprite_Illust_04,
		Sprite_Illust_05,
	}

	private EVENT.DailyEventData dailyEventData;
	private int _currentWeekDay = 1;
	/// <summary>
	/// Replaced in Open by DAILY_EVENT_DAY_COUNT, at most the five days each group holds; it
	/// bounds every per-day loop.
	/// </summary>
	private int _maxDayCount = 5;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_x, Click_X);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();

		_currentWeekDay = EVENT.EventManager.Instance.CurrentWeekDay();
		// Label_EventTitle_01 minus Label_Day_01 is 5, the number of day rows, so the loops never
		// pass the fifth row.
		_maxDayCount = Math.Min(EVENT.EventManager.Instance.DAILY_EVENT_DAY_COUNT, Components.Label_EventTitle_01 - Components.Label_Day_01);
		EVENT.DailyEventData dailyEventData = EVENT.EventManager.Instance.GetDailyEventData(_currentWeekDay);
		// With no data the rows are never filled and the repeating timer is not started.
		if (dailyEventData == null)
			return;

		this.dailyEventData = dailyEventData;

		SettingAllUI();
	}

	public void SettingAllUI()
	{
		if (dailyEventData == null)
			return;

		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_DAILY_WEEKLYINFO_TITLE"));
		SettingDay();
		SettingTexture();
		SettingString();
		// Runs once before the repeating call, whose first run comes after one second, so times
		// show at once. It also replaces the status text SettingString put on today's and later
		// rows.
		SetLeftTime();
		SettingShadow();
		InvokeRepeating("SetLeftTime", 1f, 1f);
	}

	public void SettingDay()
	{
		for (int i = 0; i < _maxDayCount; i++)
		{
			// Rows 1 to 4 get Monday to Thursday, and the fifth row gets the combined
			// Friday–Sunday label.
			switch (i + 1)
			{
				case 1:
					SetText(Components.Label_Day_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_DAY_MON"));
					break;
				case 2:
					SetText(Components.Label_Day_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_DAY_TUE"));
					break;
				case 3:
					SetText(Components.Label_Day_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_DAY_WED"));
					break;
				case 4:
					SetText(Components.Label_Day_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_DAY_THU"));
					break;
				default:
					SetText(Components.Label_Day_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_DAY_FRI_SAT_SUN"));
					break;
			}
		}
	}

	public void SettingShadow()
	{
		for (int i = 0; i < _maxDayCount; i++)
		{
			// Today's row gets neither shadow nor grey.
			if (i + 1 > _currentWeekDay)
				SetActive(Components.Sprite_Shadow_01 + i, true);
			else if (i + 1 < _currentWeekDay)
			{
				// Earlier days get grey text on all four labels plus a greyed illustration.
				SetTextColor(Components.Label_Day_01 + i, new Color(0.7019608f, 0.7019608f, 0.7019608f));
				SetTextColor(Components.Label_EventTitle_01 + i, new Color(0.7019608f, 0.7019608f, 0.7019608f));
				SetTextColor(Components.Label_Time_01 + i, new Color(0.7019608f, 0.7019608f, 0.7019608f));
				SetTextColor(Components.Label_Close_Time_01 + i, new Color(0.7019608f, 0.7019608f, 0.7019608f));
				SetActive(Components.Sprite_Shadow_01 + i, true);

				UISprite illust = GetControl<UISprite>(Components.Sprite_Illust_01 + i);
				illust.gray = true;
			}
		}
	}

	public void SettingTexture()
	{
		for (int i = 0; i < _maxDayCount; i++)
		{
			// Mission info is looked up by day number and castle level. Rows without info keep
			// their previous sprite.
			Datas.DailyEventMissionInfoData itemInfo = Datas.DailyEventMissionInfo.Find(i + 1, NrTSingleton<Territory>.Instance.GetCastleLevel());
			if (null == itemInfo)
				continue;

			// ImageURL is an atlas and a sprite joined by '/': "A/B" gives atlas A and sprite B.
			// Extra parts are ignored, and a value without '/' is skipped.
			string[] resultString = itemInfo.ImageURL.Split('/');
			if (resultString.Length < 2)
				continue;

			string atlasName = resultString[0];
			string spriteName = resultString[1];

			SetSprite(Components.Sprite_Illust_01 + i, atlasName, spriteName);
		}
	}

	public void SettingString()
	{
		for (int i = 0; i < _maxDayCount; i++)
		{
			Datas.DailyEventMissionInfoData itemInfo = Datas.DailyEventMissionInfo.Find(i + 1, NrTSingleton<Territory>.Instance.GetCastleLevel());
			if (null == itemInfo)
				continue;

			// The mission's Name is used as a text key.
			SetText(Components.Label_Time_01 + i, NTextManager.Instance.GetText(itemInfo.Name));

			if (i + 1 > _currentWeekDay)
				SetText(Components.Label_Close_Time_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_COUNTDOWN"));
			else if (i + 1 < _currentWeekDay)
				SetText(Components.Label_Close_Time_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_END"));
			else
				SetText(Components.Label_Close_Time_01 + i, NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_PROGRESS"));
		}
	}

	void SetLeftTime()
	{
		long longTime = 0;
		// tempDay lives outside the loop. Rows run in ascending order, so today's row comes before
		// any later row and still sees the starting 0.
		int tempDay = 0;

		for (int i = 0; i < _maxDayCount; i++)
		{
			// Later rows show the time to the next day boundary plus how many days ahead they are.
			// For example, today 2 and row 4 give tempDay 2, shown as "2Days" followed by the
			// time.
			if (i + 1 > _currentWeekDay)
			{
				long dueDay = PublicMethod.GetDueDay_UTC(0L);
				long currentDay = dueDay / 86400L;
				long endTime = (currentDay + 1) * 86400L;
				longTime = endTime - dueDay;
				tempDay = (i + 1) - _currentWeekDay;
			}
			else if (i + 1 < _currentWeekDay)
			{
				// Ended days hide their close-time label instead of showing a time.
				UILabel label = GetControl<UILabel>(Components.Label_Close_Time_01 + i);
				label.gameObject.SetActive(false);
				continue;
			}
			else
			{
				long dueDay = PublicMethod.GetDueDay_UTC(0L);
				long currentDay = dueDay / 86400L;
				long endTime = (currentDay + 1) * 86400L;
				// -- 종료일 계산하기 -- //
				DateTime todayDt = DateTime.UtcNow;
				int tempWeekDay = 0;

				// Same end calculation as DailyEventDlg.SetLeftTime: on the last day number,
				// today's end is pushed out 2 days on Friday and 1 on Saturday.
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

				longTime = endTime - dueDay;
			}

			// 0 days shows only the time, 1 uses the singular Day prefix, and more use the plural.
			if (tempDay == 0)
			{
				SetText(Components.Label_Close_Time_01 + i, PublicMethod.TimeToString(longTime));
			}
			else if (tempDay == 1)
			{
				SetText(Components.Label_Close_Time_01 + i, tempDay.ToString() + "Day " + PublicMethod.TimeToString(longTime));
			}
			else
			{
				SetText(Components.Label_Close_Time_01 + i, tempDay.ToString() + "Days " + PublicMethod.TimeToString(longTime));
			}
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void Click_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void OnClick_EmptySpace()
	{
		Close();
	}
}
