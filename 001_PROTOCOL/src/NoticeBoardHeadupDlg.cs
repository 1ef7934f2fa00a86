/*
 * Shows a fixed reward icon above the notice board building; UpdateState always sets the same
 * sprite and binds the click handler. SetControl draws the icon first, then hides it while quest
 * 551 is being processed and closes when there is no building data. When _curState is NONE, the
 * icon is hidden rather than the dialog closed.
 */
using UnityEngine;

public class NoticeBoardHeadupDlg : HeadupDlg
{
	[System.Flags]
	public enum State
	{
		NONE		= 0,

		WEBPAGE		= 1,

		/// <summary>
		/// Passing ALL to removeFlag clears every non-negative flag bit.
		/// </summary>
		ALL			= int.MaxValue,
	}
	
	private State _curState;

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

		SetActive(Components.Icon, true);
		SetActive(Components.Sprite_Icon, true);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
		SetActive(Components.Sprite_IconFree, false);
	}

	void HideIcon()
	{
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		SetActive(Components.Icon, false);

		// Clearing onClick leaves the hidden icon with no handler until UpdateState binds it
		// again.
		this.GetControl<UIButton>(Components.Button_Icon).onClick.Clear();
	}

	public override void SetControl()
	{
		base.SetControl();

		// UpdateState runs before the controller check, so the icon is drawn even when there is no
		// building controller.
		UpdateState();	// 이미지 설정
		if(territoryBuildingController == null)
			return;

		if(Check_Tutorial())
		{
			HideIcon();
		}

		_buildingData = territoryBuildingController.BuildingData;
		if(_buildingData == null)
		{
			Close();
			return;
		}

		Check_Show();

		if(_curState == State.NONE)
		{
			HideIcon();
			return;	// 출력할 상태가 없으면 출력하지 않는다.
		}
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
	#endregion

	#region Effect	
	void OnClick_NoticeBoard(GameObject pGO)
	{
	}
	#endregion

	#region statue control
	public void NextState(State removeState)
	{
		// Removes the bits and redraws, then closes if no flag remains.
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

		base.gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
		gameObject.transform.SetLayersRecursively("C4");		//레이어 순서를 조정해 준다.

		SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		SetActive(Components.Icon, true);
		spriteName = "Pic_Reward";
		
		SetSprite(Components.Sprite_Icon, spriteName);
		this.BindEvent(Components.Button_Icon, OnClick_NoticeBoard);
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

	bool Check_Tutorial()
	{
		// Returns true only when quest 551 is found in the normal quest list as PROCESSING.
		IQuest quest = NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.PROCESSING, 551);
		if(quest != null)
		{
			return true;
		}
		return false;
	}

	void Check_Show()
	{
	}
}
