/*
 * Shows a daily headup icon: the event icon when EventManager reports rewards, otherwise the daily
 * check icon. SetControl sets exactly one of DAILY_EVENT or DAILY_ACTIVE, so the NONE check there
 * never closes and UpdateState always runs. Clicking the daily check only plays a sound, while the
 * event icon sends a daily event data request. A TIME flag would start Update_Progressbar, which
 * clears every flag on its first tick, and NextState then closes the dialog.
 */
using UnityEngine;

using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

public class MylordHeadupDlg : HeadupDlg
{
	//상태값
	public enum State
	{
		NONE		= 0,

		DAILY_ACTIVE= 1,
		DAILY_EVENT	= 2,

		TIME		= 4,
	}

	private State _curState;

	private long _freeWorkTime = 0;

	#region Base Method
	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();

		// Icon is enabled here, but UpdateState first hides it and then enables it again for the
		// chosen state.
		SetActive(Components.Icon, true);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
	}

	public override void SetControl()
	{
		base.SetControl();

		// 상태값 세팅
		_curState = State.NONE;

		// The two branches exclude each other, so only one daily flag is ever set here.
		if(NrTSingleton<EVENT.EventManager>.Instance.IsExistRewards())
		{
			if(IsFlag(State.DAILY_EVENT) == false)
			{
				SetFlag(State.DAILY_EVENT);
			}
		}
		else
		{
			if(IsFlag(State.DAILY_ACTIVE) == false)
			{
				SetFlag(State.DAILY_ACTIVE);
			}
		}

		if(_curState == State.NONE)
		{
			Close();
			return;	// 출력할 상태가 없으면 출력하지 않는다.
		}

		UpdateState();	// 이미지 설정
	}

	public override void Close()
	{
		base.Close();
	}

	public override void ReleaseState(System.Enum pEnum)										// 상태 해제
	{
		base.ReleaseState(pEnum);
		NextState((State)pEnum);
	}

	public override void ReleaseFreeWork()														// 무료화
	{
		base.ReleaseFreeWork();

		// 모든 상태 제거
		ReleaseState(State.DAILY_ACTIVE | State.DAILY_EVENT | State.TIME);
	}
	#endregion

	#region Effect	
	void OnClick_DailyActive(GameObject pGo)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);	//사운드 재생
	}

	void OnClick_DailyEvent(GameObject pGo)
	{	
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);	//사운드 재생

		// The lambda builds the request with the page argument 1, which SendBytes then pairs with
		// the ACK packet id.
		System.Func<object> WriteOneBufLambda = () => 
		{
			var flatBufferBuilder = NFlatBufferBuilder.FBB;
			var outData = GS_DAILY_EVENT_DATA_GET_REQ.CreateGS_DAILY_EVENT_DATA_GET_REQ(
					flatBufferBuilder, 
					1// 이벤트 페이지 열기
				);		
			return outData;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_DAILY_EVENT_DATA_GET_REQ>( PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_DATA_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_DATA_GET_ACK, WriteOneBufLambda, false);
	}
	#endregion

	#region statue control
	public void NextState(State removeState)
	{
		removeFlag(removeState);
		UpdateState();

		if(_curState == State.NONE)
		{
			Close();
			return;	// 출력할 상태가 없으면 출력하지 않는다.
		}
	}

	public void UpdateState()
	{
		string spriteName = string.Empty;

		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		SetActive(Components.Icon, false);

		gameObject.transform.localScale = new Vector3(0.063f, 0.063f, 0.063f);
		gameObject.transform.SetLayersRecursively("C4");	//레이어 순서를 조정해 준다.

		// DAILY_ACTIVE is checked first, so it wins if both daily flags are set.
		if(IsFlag(State.DAILY_ACTIVE))
		{
			this.BindEvent(Components.Button_Icon, OnClick_DailyActive);

			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			spriteName = "Pic_DailyCheck";
		}
		else if(IsFlag(State.DAILY_EVENT))
		{
			this.BindEvent(Components.Button_Icon, OnClick_DailyEvent);

			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			spriteName = "Pic_DailyEvent";
		}

		if(IsFlag(State.TIME))
		{
			SetActive(Components.BottomProgress, true);			
			SetActive(Components.Label_BottomProgressTitle, false);
			SetActive(Components.Slider_BottomProgressTime, true);
			SetActive(Components.Sprite_BottomProgressIcon, false);		

			// The guard keeps repeated UpdateState calls from starting more than one repeating
			// call.
			if(!IsInvoking("Update_Progressbar"))
			{	
				InvokeRepeating("Update_Progressbar", 0f, 1);
			}
		}

		// spriteName 으로 출력 설정
		if(string.IsNullOrEmpty(spriteName))
		{
			SetActive(Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(Components.Sprite_Icon, true);
			SetSprite(Components.Sprite_Icon, spriteName);
		}
	}

	/// <summary>
	/// Runs immediately, because the delay is 0, and hides the bar, clears every flag and stops
	/// itself; NextState then closes the dialog.
	/// </summary>
	void Update_Progressbar()
	{
		SetProgress(false, Components.BottomProgress);
		NextState(State.DAILY_ACTIVE | State.DAILY_EVENT | State.TIME);
		CancelInvoke("Update_Progressbar");
	}

	bool IsFlag(State _state)
	{
		return (_curState & _state) != 0;
	}

	void SetFlag(State _state)
	{
		_curState |= _state;
	}

	void removeFlag(State _removeState)
	{
		_curState &= ~(_removeState);
	}
	#endregion
}
