/*
 * Drives a three-tier points event dialog that shows the title, the player's points, a countdown,
 * three reward boxes placed along a progress bar and a two-row info grid, and handles reward
 * claims. SetHellEvent stores the event data, lays out the UI through SettingAllUI and starts a
 * one-second SetLeftTime timer. Once completion passes, SetWaitingUI drops the data and polls the
 * server for settings every three seconds. The pointState array is shared: SettingAllUI and
 * SettingButtonPosition fill it, UpdateIcon and ChangeSprite draw it, and OnClickRewardButton
 * reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ValtaNix;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using EVENT;

using ScrollGrid;

public class EventDetailHeatDlg : UIForm
{
	/// <summary>
	/// Several runs are addressed by offset, as Reward_01 + i, Label_Reward_01 + i, Sprite_Item_01
	/// + i, Sprite_Lock_01 + i and FX_UI_Event_Point_01 + i for i from 0 to 2. Each run of three
	/// must therefore stay consecutive and in tier order.
	/// </summary>
	public enum Components
	{
		Label_Title = 0,
		Label_Event_Title,
		Label_Rank,
		Button_Link_Rank,
		Label_Close_Time,
		Slider_Progress,			// Slider_Progress
		Slider_Complete,			// Slider_Complete
		Slider_Back,				// Progress_back
		Thumb_01,
		Label_My_Point,
		Reward_01,					// Gift Button1
		Reward_02,					// Gift Button2
		Reward_03,					// Gift Button3
		Label_Reward_01,					// Reward Point Label1
		Label_Reward_02,					// Reward Point Label2
		Label_Reward_03,					// Reward Point Label3
		Sprite_Item_01,
		Sprite_Item_02,
		Sprite_Item_03,
		Sprite_Lock_01,				// Sprite_Lock_01
		Sprite_Lock_02,
		Sprite_Lock_03,
		Background_Lock_01,			// Progress base texture
		Foreground_01,				// Progress_bar texture
		Sprite_Thumb,
		Sprite_First_Glow01,			// Background_Glow01
		Sprite_First_Glow02,
		Sprite_First_Glow03,
		Grid_Event,
		EventInfo,
		Sprite_Illust,
		Sprite_Shadow,
		ScrollView,
		Button_Return,
		Label_My_Point_Title,
		Label_Next_Point_Title,
		Label_Next_Point,
		Label_Close_Time_Title,
		Sprite_Item_Rank,
		FX_UI_Event_Point_01,
		FX_UI_Event_Point_02,
		FX_UI_Event_Point_03,
	};

	/// <summary>
	/// NOT_COMPLETED holds while points are below the tier's grade. COMPLEDTED holds once the grade
	/// is reached but the tier is not yet claimed. REWARDED holds once hellEventData.currentStep
	/// has moved past the tier.
	/// </summary>
	public enum PointState
	{
		NOT_COMPLETED = 0,
		COMPLEDTED,
		REWARDED
	}

	UIProgressBar sliderProgress;
	UIProgressBar sliderComplete;
	UIProgressBar sliderBack;
	UILabel labelEventTime;
	UILabel labelEventTimeTitle;

	/// <summary>
	/// Holds one slot per reward tier, indexed 0 to 2 in the same order as achivementGradeList.
	/// </summary>
	GameObject[] points = new GameObject[3];
	/// <summary>
	/// Holds pooled effect instances per tier; a non-null slot means an instance is held until
	/// ReleaseEffect hands it back.
	/// </summary>
	GameObject[] rewardEffect = new GameObject[3];
	PointState[] pointState = new PointState[3];

	/// <summary>
	/// Null while the dialog is closed or in waiting mode, and the data-driven methods return early
	/// in that case.
	/// </summary>
	HellEventData hellEventData = null;
	
	/// <summary>
	/// The event kind sent with the settings request while waiting, kept apart because
	/// hellEventData is cleared in that state.
	/// </summary>
	int tempKind = 1;

	UISprite sliderBackGround;
	UISprite pbBackground;
	GameObject thumb;
	UISprite thumbSprite;

	/// <summary>
	/// The thumb's starting world x, captured once in BindUIEvents. SettingAllUI moves the thumb
	/// and the reward buttons back to it before measuring offsets.
	/// </summary>
	float firstThumbXPosition;


	private List<object> listGridItem = new List<object>();
	private ScrollGrid.InfinityGrid _grid = null;
	/// <summary>
	/// True while the event's start time is still in the future, as set by SetLeftTime;
	/// SettingAllUI shows Sprite_Shadow from it.
	/// </summary>
	bool isReady = false;

	public EventDetailHeatDlg()
	{

	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Event);

		sliderProgress = GetControl<UIProgressBar>(Components.Slider_Progress);
		sliderComplete = GetControl<UIProgressBar>(Components.Slider_Complete);
		sliderBack = GetControl<UIProgressBar>(Components.Slider_Back);
		labelEventTime = GetControl<UILabel>(Components.Label_Close_Time);
		labelEventTimeTitle = GetControl<UILabel>(Components.Label_Close_Time_Title);
		pbBackground = GetControl<UISprite>(Components.Background_Lock_01);
		thumb = GetGameObject(Components.Thumb_01);
		thumbSprite = GetControl<UISprite>(Components.Sprite_Thumb);
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Link_Rank, OnClick_Rank);
		BindEvent<UIButton>(Components.Button_Return, OnClick_Close);

		// Needs thumb from BindUIControls. The captured x is the prefab layout position and serves
		// as the zero point for placing the buttons.
		firstThumbXPosition = thumb.transform.position.x;
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	public override void Init()
	{
		base.Init();

		// The grid must be bound here, before Open calls AddItem, which inserts rows into it.
		InitGrid();
	}
	public override void Open()
	{
		base.Open();

		// Until SetHellEvent has run, hellEventData is null and AddItem only empties the grid.
		AddItem();
	}

	public override void Close()
	{
		base.Close();

		// Clearing the data makes SetLeftTime and the other data-driven methods return early.
		hellEventData = null;
	}

	public override void Close_End()
	{
		base.Close_End();

		ClearGridItem();
	}

	public void SetHellEvent(HellEventData data)
	{
		// A null argument is ignored, leaving the current data and timer unchanged.
		if (data == null)
			return;

		hellEventData = null;

		hellEventData = data;
		tempKind = hellEventData.kind;

		SettingAllUI();

		// CancelInvoke stops any earlier timer, including the waiting poll, so only one repeating
		// timer runs at a time.
		CancelInvoke();
		InvokeRepeating("SetLeftTime", 1.0f, 1.0f);
	}
	public void SetWaitingUI(int kind = 0)
	{
		tempKind = kind;
		hellEventData = null;

		SettingWaitingUI();

		CancelInvoke();
		// Polls every three seconds after a one-second delay. SettingWaitingUI has already sent
		// one request immediately.
		InvokeRepeating("SetLeftWaitingTime", 1.0f, 3.0f);
	}

	private void SetLeftTime()
	{
		if (hellEventData == null)
			return;

		// Both times are measured against the same UTC value. Example: with startTime 1000, a due
		// of 900 gives leftTimeStart 100 and the ready countdown, while a due of 1100 gives the
		// progress countdown to completeTime.
		var due = PublicMethod.GetDueDay_UTC();
		var leftTimeComplete = hellEventData.completeTime - due;
		var leftTimeStart = hellEventData.startTime - due;

		if (leftTimeStart > 0)
		{
			if (isReady != true)
			{
				isReady = true;
				SetActive(Components.Sprite_Shadow, false);
			}

			isReady = true;

			if (labelEventTime != null)
				labelEventTime.text = PublicMethod.TimeToString(leftTimeStart);

			if (labelEventTimeTitle != null)
				labelEventTimeTitle.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_READY");
		}
		else
		{
			if (isReady == true)
			{
				isReady = false;
				SetActive(Components.Sprite_Shadow, false);
			}

			isReady = false;

			if (labelEventTime != null)
				labelEventTime.text = PublicMethod.TimeToString(leftTimeComplete);

			if (labelEventTimeTitle != null)
				labelEventTimeTitle.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_PROGRESS");
		}

		// Once completion has passed, the labels show zero and the dialog switches to waiting
		// mode, which cancels this timer and clears hellEventData.
		if (leftTimeComplete <= 0)
		{
			if (labelEventTime != null)
				labelEventTime.text = PublicMethod.TimeToString(0);

			if (labelEventTimeTitle != null)
				labelEventTimeTitle.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_READY");

			SetWaitingUI(hellEventData.kind);
		}
	}

	private void SetLeftWaitingTime()
	{
		var due = PublicMethod.GetDueDay_UTC();

		if (labelEventTime != null)
			labelEventTime.text = PublicMethod.TimeToString(0);

		if (labelEventTimeTitle != null)
			labelEventTimeTitle.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_READY");

		

		SetActive(Components.EventInfo, false);

		// SendBytes receives this builder function rather than finished bytes; the request carries
		// the user id and tempKind.
		Func<object> func = () =>
		{
			var bb = GS_HELLEVENT_SETTING_GET_REQ.CreateGS_HELLEVENT_SETTING_GET_REQ
				(NFlatBufferBuilder.FBB
				, NrTSingleton<User>.Instance.UID
				, tempKind);

			return bb;
		};

		NFlatBufferBuilder.SendBytes<GS_HELLEVENT_SETTING_GET_REQ>(
			ePACKET_ID.GS_HELLEVENT_SETTING_GET_REQ
			, ePACKET_ID.GS_HELLEVENT_SETTING_GET_ACK
			, func);
	}

	/// <summary>
	/// Recomputes pointState for the three tiers and redraws the icons without moving any button.
	/// Example with grades 100, 200 and 300, currentPoint 150 and currentStep 2: tier 0 is
	/// REWARDED, and tiers 1 and 2 are NOT_COMPLETED.
	/// </summary>
	public void SettingButtonPosition()
	{
		if (hellEventData == null)
			return;

		for (int i = 0; i < 3; i++)
		{
			points[i] = GetGameObject(Components.Reward_01 + i);

			// currentStep counts from 1 as the next tier to claim, so a tier whose number i + 1 is
			// below it has been claimed. This test comes before the point test.
			if (this.hellEventData.currentStep > i + 1)
			{
				pointState[i] = PointState.REWARDED;
			}
			else if (this.hellEventData.currentPoint >= hellEventData.achivementGradeList[i])
			{
				pointState[i] = PointState.COMPLEDTED;
			}
			else
			{
				pointState[i] = PointState.NOT_COMPLETED;
			}
		}

		UpdateIcon();
	}
	public void SettingAllUI()
	{
		if (this.hellEventData == null)
			return;

		SetActive(Components.EventInfo, true);

		// Upside
		SetText(EventDetailHeatDlg.Components.Label_Event_Title,
				ValtaNix.NTextManager.Instance.GetText(this.hellEventData.title));
		SetText(EventDetailHeatDlg.Components.Label_Title,
				ValtaNix.NTextManager.Instance.GetText(this.hellEventData.title));

		SetText(EventDetailHeatDlg.Components.Label_My_Point_Title,
				ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_POINT"));
		SetText(EventDetailHeatDlg.Components.Label_Next_Point_Title,
				ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_POINT_NEXT"));

		SetText(EventDetailHeatDlg.Components.Label_Rank,
			ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING"));

		// The thumb is reset to its baseline before the loops below use its position.
		thumb.transform.position = new Vector3(firstThumbXPosition, thumb.transform.position.y, thumb.transform.position.z);

		if (pbBackground == null ||
			thumb == null)
		{
			return;
		}

		// 이벤트 버튼들의 위치 정렬
		for (int i = 0; i < 3; i++)
		{
			// Every reward button starts at the thumb's baseline x, so the offsets added in the
			// next loop share one origin.
			points[i] = GetGameObject(Components.Reward_01 + i);
			points[i].transform.position = new Vector3(firstThumbXPosition, points[i].transform.position.y, points[i].transform.position.z);
		}

		int currentIndex = -1;

		for (int i = 0; i < 3; i++)
		{
			points[i] = GetGameObject(Components.Reward_01 + i);

			// slider_Progress value 재조정
			this.sliderProgress.value = (i + 1) * (this.hellEventData.achivementGradeList[2] / 3F) / this.hellEventData.achivementGradeList[2];
			this.sliderProgress.ForceUpdate();
			float offset = thumb.transform.position.x - firstThumbXPosition;

			// 보상버튼 좌표 조정
			this.points[i].transform.position = points[i].transform.position + new Vector3(offset, 0f, 0f);

			UILabel lable = GetControl<UILabel>(Components.Label_Reward_01 + i);
			lable.text = this.hellEventData.achivementGradeList[i].ToString();

			// Change gift box icon's state
			if (this.hellEventData.currentStep > (i + 1))
			{
				pointState[i] = PointState.REWARDED;
				// currentIndex ends as the highest tier reached or claimed, or -1 when none is; it
				// drives sliderComplete below.
				currentIndex = i;
			}
			else if (this.hellEventData.currentPoint >= this.hellEventData.achivementGradeList[i])
			{
				pointState[i] = PointState.COMPLEDTED;
				currentIndex = i;
			}
			else
			{
				pointState[i] = PointState.NOT_COMPLETED;
			}

			UIButton button = GetControl<UIButton>(Components.Reward_01 + i);

			UISprite sprite = GetControl<UISprite>(Components.Sprite_Item_01 + i);

			if (button != null && sprite != null)
			{
				// Clearing the listener first keeps repeated SettingAllUI calls from stacking
				// click handlers on one button.
				UIEventListener.Get(button.gameObject).Clear();
				UIEventListener.Get(button.gameObject).onClick += OnClickRewardButton;
				ChangeSprite(i, pointState[i], button, sprite);
			}
		}

		// 해당 포인트에 맞는 '현재 포인트 기준으로 게이지 값 조정
		this.sliderProgress.value = GetCorrectionPoint(this.hellEventData.currentPoint) / this.hellEventData.achivementGradeList[2];

		// 라벨에 포인트 출력
		UILabel mypoint = GetControl<UILabel>(Components.Label_My_Point);
		mypoint.text = PublicUIMethod.ThousandSeparateString(this.hellEventData.currentPoint);

		// Icon reset
		UpdateIcon();

		// Grid update
		UpdateGridItem();

		// 전체 진행설정 관련 초기화
		SetLeftTime();

		// GetCurrentStep gives the first tier not yet passed. A value of -1 means the points
		// exceed every grade, so the next-point label shows 0 and the back bar is emptied.
		if (GetCurrentStep() == -1 || GetCurrentStep() > 2 /*최대인 3단계까지 다달았을때*/)
		{
			SetText(EventDetailHeatDlg.Components.Label_Next_Point, 0, false);
			this.sliderBack.value = 0f;
		}
		else
		{
			// Example: grades 100, 200 and 300 with 150 points give step 1, 50 points needed and a
			// back bar of 2/3, marking the segment being worked toward.
			var neededPoint = this.hellEventData.achivementGradeList[GetCurrentStep()] - this.hellEventData.currentPoint;

			if (neededPoint < 0)
				neededPoint = 0;

			SetText(EventDetailHeatDlg.Components.Label_Next_Point, PublicUIMethod.ThousandSeparateString(neededPoint));
			if (GetCurrentStep() != 2)
			{
				this.sliderBack.value = (GetCurrentStep() + 1) * (this.hellEventData.achivementGradeList[2] / 3F) / this.hellEventData.achivementGradeList[2];
			}
			else
			{
				this.sliderBack.value = 1f;
			}
		}

		if (currentIndex == -1 || currentIndex > 2 /*최대인 3단계까지 다달았을때*/)
		{
			sliderComplete.value = 0;
		}
		else
		{
			// Fills the bar up to the highest tier reached; with currentIndex 0 it is 1/3.
			sliderComplete.value = (currentIndex + 1) * (this.hellEventData.achivementGradeList[2] / 3F) / this.hellEventData.achivementGradeList[2];
		}


		// SetLeftTime has just refreshed isReady, so the shadow shows only before the event
		// starts.
		if (isReady == false)
		{
			SetActive(Components.Sprite_Shadow, false);
		}
		else
		{
			SetActive(Components.Sprite_Shadow, true);
		}

		SettingTexture();
	}

	/// <summary>
	/// Returns the first tier index whose grade is at or above currentPoint, or -1 past the last
	/// grade. Example with grades 100, 200 and 300: 150 gives 1, 200 gives 1, and 350 gives -1.
	/// </summary>
	private int GetCurrentStep()
	{
		if (this.hellEventData == null)
			return -1;

		int point = 0;
		int result = -1;

		for (int i = 0; i < 3; i++)
		{
			point = this.hellEventData.achivementGradeList[i];

			if (point >= this.hellEventData.currentPoint)
			{
				result = i;
				break;
			}
		}

		return result;
	}

	/*
	 * 지옥 이벤트 포인트별 슬라이드 설정
	 * 0 => 0.1 => 0.2 => 0.3
	 * 0 => 0.33 => 0.66 => 1
	 * 
	 * 0.9 point => 1/3 to 2/3 => 0.9 (0.33 ~ 0.66 사이에 위치하게함)
	 * 10 포인트 => 0 ~ 1/3 => 0.2 (0.0 ~ 0.33 사이에 위치하게함)
	 */
	private float GetCorrectionPoint(float point)
	{
		// Maps a raw point value onto a scale where each tier spans g / 3 units, with g the last
		// grade, interpolating linearly within the tier's segment; the caller divides by g to get
		// the bar value. Example with grades 100, 200 and 400 and 300 points: the segment is 200
		// to 400, result 100 of limit 200, step 2, so 133.3 * 2 + 133.3 * 0.5 = 333.3 and the bar
		// is 0.83.
		if (this.hellEventData == null)
			return 0f;

		// At or beyond the last grade the raw point is returned, so the bar value is 1 or more.
		if (point >= this.hellEventData.achivementGradeList[2])
		{
			return point;
		}

		float result = 0f;
		float limit = 0f;

		float prevpoint = 0f;
		float curpoint = 0f;

		float rate = 0f;
		int currentStep = 0;

		for (int i = 0; i < 3; i++)
		{
			prevpoint = curpoint;
			curpoint = this.hellEventData.achivementGradeList[i];

			// Segments are found by scanning the grades in order, so the grades must ascend for a
			// point to land in one.
			if (curpoint > point && point >= prevpoint)
			{
				limit = curpoint - prevpoint;
				result = point - prevpoint;
				currentStep = i;
				break;
			}
		}

		float offset = this.hellEventData.achivementGradeList[2] / 3F;
		float correction = offset * currentStep + offset * (result / limit);

		return correction;
	}

	// 이벤트 준비중일때
	public void SettingWaitingUI()
	{
		// Hides the event details, shows the ready text and shadow, and empties the grid.
		// SettingTexture greys the title because the data is null, and the first settings request
		// is sent immediately.
		SetActive(Components.EventInfo, false);

		SetText(EventDetailHeatDlg.Components.Label_Event_Title, ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_READY"));
		SetText(EventDetailHeatDlg.Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_READY"));

		ClearGridItem();

		SetActive(Components.Sprite_Shadow, true);

		SettingTexture();
		SetLeftWaitingTime();
	}

	/// <summary>
	/// 텍스처 세팅
	/// </summary>
	private void SettingTexture()
	{
		UILabel titleLabel = GetControl<UILabel>(Components.Label_Event_Title);

		// Null data means waiting mode, where the title is flat grey with no gradient.
		if (this.hellEventData == null)
		{
			titleLabel.color = new Color(0.7019608f, 0.7019608f, 0.7019608f);
			titleLabel.applyGradient = false;
			return;
		}

		// image is read as a prefab name and a sprite name joined by '/'. With fewer than two
		// parts, the illustration and gradient are left unchanged.
		string[] names = this.hellEventData.image.Split('/');

		if (names.Length < 2)
		{
			return;
		}

		string prefabName = names[0];
		string spriteName = names[1];

		SetSprite(Components.Sprite_Illust, prefabName, spriteName);

		titleLabel.applyGradient = true;

		// 헬 이벤트 
		if (hellEventData.kind == 1)
		{
			titleLabel.gradientBottom = new Color(1.0f, 0.8235294f, 0.2980392f);
		}
		// 소환 이벤트
		else
		{
			titleLabel.gradientBottom = new Color(0.6784314f, 0.7215686f, 0.8f);
		}
	}

	public void ChangeSprite(int index, PointState state, UIButton button, UISprite sprite)
	{
		string iconName = string.Empty;

		var tweenScale = sprite.gameObject.GetComponent<TweenScale>();

		// The lock overlay is hidden for every state.
		SetActive(Components.Sprite_Lock_01 + index, false);

		switch (state)
		{
			// Claimed tiers share one open-box icon. The other states keep the tier's own box icon
			// and differ only in whether the scale tween runs.
			case PointState.REWARDED:
				iconName = "item_guild_reward_box_open";

				if (tweenScale != null)
				{
					tweenScale.enabled = false;
				}

				break;
			case PointState.COMPLEDTED:

				if (index == 0)
				{
					iconName = "item_guild_reward_box_1";
				}
				else if (index == 1)
				{
					iconName = "item_guild_reward_box_2";
				}
				else if (index == 2)
				{
					iconName = "item_guild_reward_box_3";
				}

				if (tweenScale != null)
				{
					tweenScale.enabled = true;
				}

				break;
			case PointState.NOT_COMPLETED:

				if (index == 0)
				{
					iconName = "item_guild_reward_box_1";
				}
				else if (index == 1)
				{
					iconName = "item_guild_reward_box_2";
				}
				else if (index == 2)
				{
					iconName = "item_guild_reward_box_3";
				}


				if (tweenScale != null)
				{
					tweenScale.enabled = false;
				}

				break;
		}

		if (sprite != null)
		{
			sprite.spriteName = iconName;
		}
	}


	private void UpdateIcon()
	{
		for (int i = 0; i < 3; i++)
		{
			PointState state = pointState[i];
			UIButton button = GetControl<UIButton>(Components.Reward_01 + i);
			UISprite sprite = GetControl<UISprite>(Components.Sprite_Item_01 + i);
			ChangeSprite(i, state, button, sprite);
			// Completed but unclaimed tiers get their effect object and a tween restarted from the
			// beginning, which the plain enable in ChangeSprite does not do.
			if (PointState.COMPLEDTED == state)
			{
				GetGameObject(Components.FX_UI_Event_Point_01 + i).SetActive(true);
				ActivateTween(sprite, true);
			}
			else
			{
				GetGameObject(Components.FX_UI_Event_Point_01 + i).SetActive(false);
				ActivateTween(sprite, false);
			}
		}
	}

	/// <summary>
	/// 보상 획득 이펙트 출력
	/// </summary>
	private void AcquireEffect(int index, UIButton button)
	{
		// Acquires at most one pooled instance per tier for the button's GameObject, until
		// ReleaseEffect empties the slot.
		if (rewardEffect[index] == null)
		{
			rewardEffect[index] = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_EVENT_POINT, button.gameObject);
		}
	}

	/// <summary>
	/// 보상 획득 이펙트 해제
	/// </summary>
	private void ReleaseEffect(int index)
	{
		if (rewardEffect[index] != null)
		{
			// The slot is cleared after returning the instance, so a later AcquireEffect fetches a
			// new one.
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_EVENT_POINT, rewardEffect[index]);
			rewardEffect[index] = null;
		}
	}

	private void ActivateTween(UISprite sprite, bool state)
	{
		TweenScale tweenScale = null;

		if (sprite != null)
		{
			tweenScale = sprite.GetComponent<TweenScale>();
		}

		if (tweenScale != null)
		{
			if (state == false)
			{
				tweenScale.enabled = false;
			}
			else
			{
				tweenScale.enabled = true;
				tweenScale.ResetToBeginning();
			}
		}
	}

	/// <summary>
	/// 아이템 입구버튼 클릭시 이벤트
	/// </summary>
	private void OnClickRewardButton(GameObject sender)
	{
		// Button names other than the three reward buttons map to index 0.
		int resultIndex = GetRewardIndexByButtonName(sender.name);

		if (resultIndex >= 3)
			return;

		switch (pointState[resultIndex])
		{
			case PointState.NOT_COMPLETED:
				OpenRewardList(sender);
				break;
			case PointState.COMPLEDTED:

				// Only the tier matching currentStep may be claimed; a reached tier further along
				// shows an alarm instead of sending.
				if (this.hellEventData.currentStep != (resultIndex + 1))
				{
					PopUpAlarmDlg popDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
					popDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_DAILY_EVENT_BEFORE_PRESENT_GET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
				else
				{
					Send_Server_Reward_Get(resultIndex + 1);
				}

				break;
			case PointState.REWARDED:
				OpenRewardList(sender);
				break;
		}
	}

	private int GetRewardIndexByButtonName(string name)
	{
		int index = 0;

		switch (name)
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

	private void OpenRewardList(GameObject sender)
	{
		PublicSoundMethod.PlayClickCommon();

		int index = GetRewardIndexByButtonName(sender.name);

		if (index > 2)
			return;

		// 헬데이터 없을경우 보상얻어올수가 없음
		if (this.hellEventData != null)
		{
			// Nothing opens when the tier has no rewards and there are no key items.
			if (this.hellEventData.rewardList[index].Count <= 0 && this.hellEventData.keyItemList.Count <= 0)
			{
			}
			else
			{
				// The popup is fetched and filled before OpenUIForm shows it.
				HellEventItemListDlg popupDlg = UIFormManager.Instance.GetUIForm<HellEventItemListDlg>("GetItemExPopupDlg", "UI Root") as HellEventItemListDlg;

				if (index == 2)
				{
					// The last tier's list also includes the key items, added before the tier
					// rewards.
					popupDlg.AddItems(this.hellEventData.keyItemList);
				}

				popupDlg.AddItems(this.hellEventData.rewardList[index]);

				int point = this.hellEventData.achivementGradeList[index];
				popupDlg.SetPoint(point);
				UIFormManager.Instance.OpenUIForm<HellEventItemListDlg>("GetItemExPopupDlg", "UI Root", true);
			}
		}
	}


	private void Send_Server_Reward_Get(int rewardStep)
	{

		if (this.hellEventData == null)
		{
			return;
		}

		// The point value is copied into a local that the builder closure captures.
		int currentPoint = this.hellEventData.currentPoint;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2", AudioManager.ePlayType.OVERLAP);

		Func<object> func = () =>
		{
			// rewardStep = 원하는 보상 인덱스 + 1
			var bb = GS_HELLEVENT_POINT_REWARD_SET_REQ.CreateGS_HELLEVENT_POINT_REWARD_SET_REQ
				(NFlatBufferBuilder.FBB
				, (int)this.hellEventData.kind
				, rewardStep + 1
				, currentPoint);

			return bb;
		};

		NFlatBufferBuilder.SendBytes<GS_HELLEVENT_POINT_REWARD_SET_REQ>(
			ePACKET_ID.GS_HELLEVENT_POINT_REWARD_SET_REQ
			, ePACKET_ID.GS_HELLEVENT_POINT_REWARD_SET_ACK
			, func
			, false);
	}

	private void InitGrid()
	{
		// The template item is renamed, given the GridItem_HellEvent component and hidden, then
		// passed to Init together with listGridItem.
		_grid._serializeInfo.item.name = "GridItem_Method";
		_grid._serializeInfo.item.AddComponent<GridItem_HellEvent>();
		_grid._serializeInfo.item.SetActive(false);

		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}

	private void ClearGridItem()
	{
		// Removes every row the grid's data manager counts, starting at index 0.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	public void UpdateGridItem()
	{
		ClearGridItem();
		AddItem();
	}

	private void AddItem()
	{
		// The backing list and the grid rows are both emptied first so repeated calls never
		// duplicate rows; a null event leaves the grid empty.
		listGridItem.Clear();
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

		if (this.hellEventData == null)
			return;

		string description = string.Empty;
		// Both rows share the same point-kind list and event data; the boolean flag is true only
		// for the point-acquisition row.
		listGridItem.Add(new GridItem_HellEventInfo(ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_GET_POINT"), this.hellEventData.pointKindList, true, description, hellEventData));
		listGridItem.Add(new GridItem_HellEventInfo(ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD"), this.hellEventData.pointKindList, false, description, hellEventData));

		_grid.InsertRange(0, listGridItem);

		var uiPanel = GetControl<UIPanel>(Components.ScrollView);
		// The panel is updated before ResetPosition so that the scroll view accounts for the newly
		// inserted rows.
		uiPanel.Update();

		var scrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
		scrollView.ResetPosition();
	}


	public void OnClick_Rank()
	{
		PublicSoundMethod.PlayClickCommon();

		// The ranking popup opens only when rankings exist, and the configured level maximum is
		// passed along with the list.
		if (this.hellEventData != null && this.hellEventData.rankingList.Count > 0)
		{
			GetItemRankingPopupDlg dlg = UIFormManager.Instance.GetUIForm<GetItemRankingPopupDlg>("GetItemRankingPopupDlg", "UI Root") as GetItemRankingPopupDlg;
			dlg.AddItems(this.hellEventData.rankingList, Datas.ConstInfo.EventcenterHellRankingLevelMax);
			UIFormManager.Instance.OpenUIForm<GetItemRankingPopupDlg>("GetItemRankingPopupDlg", "UI Root", true);
		}
	}
	public void HellEventSliderUpdate(int curPoint, int curStep)
	{
		if (this.hellEventData == null)
		{
			return;
		}

		// Only the step is stored. Tier states and icons are recomputed, while the bars, labels
		// and button positions keep their earlier values.
		this.hellEventData.currentStep = curStep;
		SettingButtonPosition();
	}
}
