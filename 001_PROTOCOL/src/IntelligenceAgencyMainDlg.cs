/*
 * Shows the treasure-collection active skills in a scrolling grid, with a detail panel for
 * whichever item sits in the centre. Init sets up the grid template and the centre callback. Open
 * fills the grid with one entry per TreasureCollectionInfo row and jumps to index 0. Only then
 * does it set _isOpenComplete, so OnCenterCallback ignores centring that happens earlier. Each
 * accepted centre stores _selectedInfo, restyles every grid object, rebuilds the detail and
 * replays the display animation. UIUpdate rebuilds the detail when the skill state changes and
 * refreshes the timer bar on every call, while the use button sends a skill-use request packet.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using ScrollGrid;


public class IntelligenceAgencyMainDlg : UIForm
{
	/// <summary>
	/// GetControl, GetGameObject and SetActive look up controls by these members after BindControl
	/// binds them.
	/// </summary>
	public enum Components
	{
		Button_Return,
		Button_Help,

		Grid_ActiveSkill,

		Label_SkillName,
		Label_SkillLevel,
		Label_SkillExperience,

		//SkillInfo
		Sprite_Illust,
		FX_display_Flare,
		FX_Deco,
		Sprite_Icon_SkillCard,
		Label_SkillCard,

		//Using
		UsingSkill,
		Btn_UsingSkill,
		Sprite_Resources_02,

		//Waiting
		Waiting,
		Label_ExplainTime,
		Progressbar_Time,
		Label_ProgressbarTime,
		Sprite_Icon_USB,

		Label_Explain,
		Progressbar_SkillExperience,

		FX_UI_LevelUp,
		FX_UI_Progressbar,
		New_Left,
		New_Right,
	}

	InfinityGrid                _grid;
	List<object>                _listGridItem = new List<object>();
	/// <summary>
	/// Stays false until SetCenter runs, and OnCenterCallback returns early while it is false.
	/// </summary>
	bool						_isOpenComplete = false;
	GameObject					_centerObject;

	/// <summary>
	/// Holds the info of the centred grid item and is null until OnCenterCallback accepts an item.
	/// UIUpdate and the detail setters return early on null, and CloseProcess clears the grid only
	/// while it is null.
	/// </summary>
	GridItem_ActiveSkillInfo	_selectedInfo= null;

	UILabel						_SkillName;
	UILabel						_SkillLevel;
	GameObject					_UsingSkill;
	UIButton					_btnSkillUse;
	UISprite					_sprSkillUse;


	GameObject					_waiting;
	UILabel						_explainTime;
	UILabel						_progressbarTime;

	//skillcard
	UILabel						_skillCardCount;

	Animator _animator;
	Transform _fxDisplayFlare;
	Coroutine _animationCoroution;
	Coroutine _fxLevelup;

	Color _activecolor = new Color(1f, 1f, 1f);
	Color _inactivecolor = new Color(0.5f, 0.5f, 0.5f);
	Color _warningcolor = new Color(1.0f, 0.09f, 0.09f);

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_grid = GetControl<InfinityGrid>(Components.Grid_ActiveSkill);

		_SkillName = GetControl<UILabel>(Components.Label_SkillName);
		_SkillLevel = GetControl<UILabel>(Components.Label_SkillLevel);

		_UsingSkill = GetGameObject(Components.UsingSkill);
		_btnSkillUse = GetControl<UIButton>(Components.Btn_UsingSkill);
		// Both fields come from the same control, so SetSkillState switches the button's enabled
		// flag and the sprite's gray flag together.
		_sprSkillUse = GetControl<UISprite>(Components.Btn_UsingSkill);

		_skillCardCount = GetControl<UILabel>(Components.Label_SkillCard);
		SetActive(Components.Label_SkillCard, false);

		_waiting = GetGameObject(Components.Waiting);
		_explainTime = GetControl<UILabel>(Components.Label_ExplainTime);
		_progressbarTime = GetControl<UILabel>(Components.Label_ProgressbarTime);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		BindEvent<UIButton>(Components.Btn_UsingSkill, OnClick_UseSkill);
		BindEvent<UIButton>(Components.Button_Help, OnClick_Help);
	}

	public override void Init()
	{
		base.Init();

		_selectedInfo = null;

		// The template is renamed, given a GridItem_ActiveSkill component and hidden before
		// _grid.Init, so cloned rows carry the component that OnCenterCallback and the row loops
		// read.
		_grid._serializeInfo.item.name = "GridItem_ActiveSkill";
		_grid._serializeInfo.item.AddComponent<GridItem_ActiveSkill>();
		_grid._serializeInfo.item.SetActive(false);

		_grid.AddOnCenterCallback(OnCenterCallback);
		_grid.Init(_listGridItem, _grid._serializeInfo.item, new Type[] { } );

		InitAnimator();
	}

	void InitAnimator()
	{
		// The "Monitor" child carries the Animator that StartAnimation plays, and CloseProcess
		// hides it again.
		_fxDisplayFlare = this.transform.FindChildRecursive( "Monitor" );
		_fxDisplayFlare.gameObject.SetActive(true);
		_animator = _fxDisplayFlare.GetComponent<Animator>();
	}

	public override void Open()
	{
		base.Open();

		// AddItem must fill the grid before SetCenter jumps to index 0, and SetCenter is what
		// allows later centre callbacks through.
		AddItem();
		SetCenter( 0 );

		Inventory.Instance.TreasureInven.Send_TreasureItemUserAll();
	}

	/// <summary>
	/// A full SetDetail runs only when PrevState differs from CurState, while the timer bar is
	/// refreshed on every call.
	/// </summary>
	public override void UIUpdate()
	{
		if (_selectedInfo == null)
		{
			return;
		}

		ActiveSkill skill = ActiveSkillManager.Instance.Get(_selectedInfo.skillKind);
		if (skill == null)
		{
			return;
		}

		if (skill.PrevState != skill.CurState)
		{
			SetDetail();
		}

		UpdateSkill();
	}

	/// <summary>
	/// The bar shows ActiveTime over SkillDuration while active, and RemainCooldown over
	/// SkillCooltime while cooling down. For example, 15 of 60 gives 0.25 and 30 of 120 also gives
	/// 0.25. In any other state the bar keeps its last value and only the progress effect is
	/// hidden. It returns early if the skill or set data is missing.
	/// </summary>
	void UpdateSkill()
	{
		Datas.TreasureCollectionInfoData tre = Datas.TreasureCollectionInfo.FindBySetKind(_selectedInfo.setKind);
		ActiveSkill skill = ActiveSkillManager.Instance.Get(_selectedInfo.skillKind);
		if(skill == null || tre == null)
		{
			return;
		}

		switch(skill.State())
		{
		case ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE:
			{
				float val = skill.ActiveTime() / (float)tre.SkillDuration;
				GetControl<UIProgressBar>(Components.Progressbar_Time).value = val;
				_explainTime.text = NTextManager.Instance.GetText( "TREASURE_SKILL_UI_SKILLTIME" );
				_progressbarTime.text = PublicMethod.TimeToString(skill.ActiveTime());
				SetActive( Components.FX_UI_Progressbar, true );
				break;
			}
		case ActiveSkill.ACTIVE_SKILL_STATE.ONCOOLDOWN:
			{
				float val = skill.RemainCooldown() / (float)tre.SkillCooltime;
				GetControl<UIProgressBar>(Components.Progressbar_Time).value = val;
				_explainTime.text = NTextManager.Instance.GetText( "TREASURE_SKILL_UI_COOLTIME" );
				_progressbarTime.text = PublicMethod.TimeToString(skill.RemainCooldown());
				SetActive( Components.FX_UI_Progressbar, false );
				break;
			}
		default:
			SetActive( Components.FX_UI_Progressbar, false );
			break;
		}
	}

	/// <summary>
	/// SetSideNew runs last because it clears the centred set's new flag after FxLevelUp has read
	/// it.
	/// </summary>
	void SetDetail()
	{
		SetItemInfo();
		SetSkillState();
		SetSideNew();
	}

	/// <summary>
	/// Progress is read from the set's first position item, and an item the player does not own
	/// counts as level 0 with 0 exp. For example, exp 30 against 120 required shows "30/120" and
	/// fills the bar to 0.25.
	/// </summary>
	void SetItemInfo()
	{
		if(_selectedInfo == null)
		{
			return;
		}

		Datas.TreasureCollectionInfoData tre = Datas.TreasureCollectionInfo.FindBySetKind(_selectedInfo.setKind);

		if(tre == null)
		{
			return;
		}

		int tid = tre.GetPosition(0);
		SetSprite(Components.Sprite_Icon_USB, "Atlas_Item_new", tre.UsbIcon );

		long exp = 0;
		int level = 0;
		TreasureInventory.TreasureItem treasureItem = Inventory.Instance.TreasureInven.GetItem(tid);
		if (treasureItem != null)
		{
			exp = treasureItem.Exp;
			level = treasureItem.Level;
		}

		long needE = Datas.TreasureCollectionInfo.GetRequiredExp(tre, level);
		float val = exp / (float)needE;

		string expText = string.Format("{0}/{1}", exp, needE);

		SetText(Components.Label_SkillExperience, expText);
		GetControl<UIProgressBar>(Components.Progressbar_SkillExperience).value = val;

	}

	/// <summary>
	/// A skill missing from ActiveSkillManager is shown as LOCK. LOCK and UNLOCK both disable and
	/// gray the button and differ only in label colour, and only READY enables it. ONACTIVE and
	/// ONCOOLDOWN swap the use panel for the waiting panel and leave the button flags as they were.
	/// </summary>
	void SetSkillState()
	{
		if(_selectedInfo == null)
		{
			return;
		}

		ActiveSkill.ACTIVE_SKILL_STATE st = ActiveSkill.ACTIVE_SKILL_STATE.LOCK;
		ActiveSkill skill = ActiveSkillManager.Instance.Get(_selectedInfo.skillKind);
		if (skill != null)
		{
			st = skill.State();
		}

		switch (st)
		{
		case ActiveSkill.ACTIVE_SKILL_STATE.LOCK:
			_waiting.SetActive(false);
			_UsingSkill.SetActive(true);
			_btnSkillUse.enabled = false;
			_sprSkillUse.gray = true;
			_SkillName.color = _inactivecolor;
			_SkillLevel.color = _inactivecolor;
			break;

		case ActiveSkill.ACTIVE_SKILL_STATE.UNLOCK:
			_waiting.SetActive(false);
			_UsingSkill.SetActive(true);
			_btnSkillUse.enabled = false;
			_sprSkillUse.gray = true;
			_SkillName.color = _activecolor;
			_SkillLevel.color = _activecolor;
			break;

		case ActiveSkill.ACTIVE_SKILL_STATE.READY:
			_waiting.SetActive(false);
			_UsingSkill.SetActive(true);
			_btnSkillUse.enabled = true;
			_sprSkillUse.gray = false;
			_SkillName.color = _activecolor;
			_SkillLevel.color = _activecolor;
			break;

		case ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE:
			_waiting.SetActive(true);
			_UsingSkill.SetActive(false);
			_SkillName.color = _activecolor;
			_SkillLevel.color = _activecolor;
			break;

		case ActiveSkill.ACTIVE_SKILL_STATE.ONCOOLDOWN:
			_waiting.SetActive(true);
			_UsingSkill.SetActive(false);
			_SkillName.color = _activecolor;
			_SkillLevel.color = _activecolor;
			break;
		}
	}

	/// <summary>
	/// Checks sequences 1 to 5 for sets flagged new, counting only those more than one step from
	/// the current set. For example, from sequence 2, a new set at 4 lights the right marker, while
	/// one at 3 or 1 lights neither. IsGridItem_New only looks at live grid objects, so a set
	/// without one counts as not new.
	/// </summary>
	void SetSideNew()
	{
		if(_selectedInfo == null)
		{
			return;
		}

		Datas.TreasureCollectionInfoData tre = Datas.TreasureCollectionInfo.FindBySetKind(_selectedInfo.setKind);

		if(tre == null)
		{
			return;
		}

		bool isLeft = false;
		bool isRight = false;

		for(int i=1; i<=5; i++)
		{
			Datas.TreasureCollectionInfoData t = Datas.TreasureCollectionInfo.GetFromSequence(i);
			if(IsGridItem_New(t.SetKind))
			{
				if (t.Sequence > tre.Sequence+1)
				{
					isRight = true;
				}
				else if (t.Sequence < tre.Sequence-1)
				{
					isLeft = true;
				}
			}
		}

		if (isRight)
		{
			SetActive( Components.New_Right, true );
		}
		else
		{
			SetActive( Components.New_Right, false );
		}

		if (isLeft)
		{
			SetActive( Components.New_Left, true );
		}
		else
		{
			SetActive( Components.New_Left, false );
		}

		FxLevelUp();

		SetGridItem_New( tre.SetKind, false);
	}

#region levelup
	/// <summary>
	/// Any running level-up coroutine is stopped first, so at most one instance drives
	/// FX_UI_LevelUp.
	/// </summary>
	void FxLevelUp()
	{
		if(_fxLevelup != null)
		{
			StopCoroutine(_fxLevelup);
		}

		if (_selectedInfo.isNew)
		{
			_fxLevelup = StartCoroutine(CoLevelUp());
		}
		else
		{
			SetActive( Components.FX_UI_LevelUp, false );
		}
	}

	/// <summary>
	/// Hiding the effect for one frame before showing it restarts it when it was already visible.
	/// It then stays on until about 2 seconds of deltaTime have added up.
	/// </summary>
	IEnumerator CoLevelUp()
	{
		SetActive( Components.FX_UI_LevelUp, false );

		yield return null;

		SetActive( Components.FX_UI_LevelUp, true );
		float fTime = 0f;
		while( fTime < 2.0f )
		{
			fTime += Time.deltaTime;
			yield return null;
		}
		SetActive( Components.FX_UI_LevelUp, false );
	}
#endregion //levelup


#region skillcard
	/// <summary>
	/// The text reads "required 1 / owned count", and when no card is owned the 1 is wrapped in an
	/// NGUI colour tag. For example, with 0 cards it becomes "... [ff6a4c]1[-]/0".
	/// </summary>
	void SetSkillCard()
	{
		int cardCount = Inventory.Instance.GetItemKindNum(Datas.ConstInfo.TreasureUseItemKind);
		string cardCountText = string.Format("{0} {1}/{2}",NTextManager.Instance.GetText( "TREASURE_SKILL_CARD_COUNT" ), 1, cardCount);
		if (1 > cardCount)
		{
			cardCountText = string.Format("{0} [ff6a4c]{1}[-]/{2}",NTextManager.Instance.GetText( "TREASURE_SKILL_CARD_COUNT" ), 1, cardCount);
		}

		_skillCardCount.text = cardCountText;
	}

#endregion //skillcard

	/// <summary>
	/// The UI camera's AudioSource is stopped only when its clip has this name, so other sounds on
	/// it keep playing.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End ();

		AudioSource source =  UICamera.mainCamera.gameObject.GetComponent<AudioSource>();
		if( source != null && source.clip!=null && source.clip.name == "ui_repositorium_tresureEvent" )
		{
			source.Stop ();
		}
	}

	/// <summary>
	/// Grid data is removed only when nothing was ever selected, the Monitor is hidden, and the
	/// main UI is restored only when no previous form is open.
	/// </summary>
	public override void CloseProcess()
	{
		base.CloseProcess();

		if( _selectedInfo == null )
			_grid.RemoveRange( 0, _grid._dataManager._TotalDataCount );

		if( _fxDisplayFlare != null )
		{
			_fxDisplayFlare.gameObject.SetActive( false );
		}

		if(!UIFormManager.IsPrevUIFormOpen(this))
		{
			PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		}
	}

	void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	void OnClick_Help()
	{
		PublicSoundMethod.PlayClickCommon();

		IntelligenceSkillInfoPopupDlg dlg = UIFormManager.Instance.GetUIForm< IntelligenceSkillInfoPopupDlg >( "IntelligenceSkillInfoPopupDlg", "UI Root" );
		if( dlg != null )
		{
			dlg.OpenWith(_selectedInfo.skillKind);
		}
	}

#region useskill
	void OnClick_UseSkill()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE );
		UseSkill();
	}

	/// <summary>
	/// Sends GS_ACTIVE_SKILL_USE_REQ only when the set data exists, the skill has level above 0 and
	/// CanUse passes. Nothing local changes here, and the panel updates later through UIUpdate when
	/// the skill state changes. The kind is copied to a local so the builder lambda can build the
	/// table on the shared FBB.
	/// </summary>
	void UseSkill()
	{
		Datas.TreasureCollectionInfoData tre = Datas.TreasureCollectionInfo.GetFromSkillKind(_selectedInfo.skillKind);
		if (tre == null)
		{
			return;
		}

		ActiveSkill skill = ActiveSkillManager.Instance.Get(tre.SkillKind);
		if (skill == null || skill.Level <= 0)
		{
			return;
		}

		if(!skill.CanUse())
		{
			return;
		}

		int kind = tre.SkillKind;
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_REQ,
			() => PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_USE_REQ.CreateGS_ACTIVE_SKILL_USE_REQ(
				FlatBuffers.NFlatBufferBuilder.FBB, kind));
	}
#endregion //useskill

	/// <summary>
	/// Clears the glow on every row before lighting the centre, and resets every row's scale to one
	/// before tweening the centred one. It stores the selection before SetSelect_AllGridItem
	/// compares against it and before SetDetail reads it.
	/// </summary>
	void OnCenterCallback(GameObject centerObject)
	{
		if (centerObject == null)
		{
			return;
		}

		if(!_isOpenComplete)
		{
			return;
		}

		GridItem_ActiveSkill item = centerObject.GetComponent<GridItem_ActiveSkill>();
		if (item == null)
		{
			return;
		}

		SetGlow_AllGridItem(false);
		item.SetGlow(true);

		_centerObject = centerObject;
		_selectedInfo = item.GetInfo();
		SetSelect_AllGridItem();

		SetInitScaling();
		OnDragFinished();

		SetDetail();

		if( _isOpenComplete )
		{
			PublicSoundMethod.PlayClickCommon();
		}

		PlayAnimation();
	}

	/// <summary>
	/// The old rows are removed using the list's count before the list is cleared, which keeps the
	/// grid and _listGridItem the same length.
	/// </summary>
	void AddItem()
	{
		_grid.RemoveRange( 0, _listGridItem.Count );
		_listGridItem.Clear();

		for(int i = 0; i< Datas.TreasureCollectionInfo.Length;++i)
		{
			GridItem_ActiveSkillInfo act = new GridItem_ActiveSkillInfo(Datas.TreasureCollectionInfo.Get(i));
			_listGridItem.Add(act);
		}

		_grid.InsertRange( 0, _listGridItem );
	}

	public void SetCenter(int index)
	{
		_grid.JumpOnTarget(index,true,true);
		_isOpenComplete = true;
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	/// <summary>
	/// Each call starts a new coroutine and overwrites the stored handle, so StopAnimation can stop
	/// only the latest one.
	/// </summary>
	public void PlayAnimation()
	{
		_animationCoroution = StartCoroutine(StartAnimation());
	}

	/// <summary>
	/// All the work runs inside StartCoroutine up to the final yield. A skill with level above 0
	/// shows its full comment, a white illustration and the flare and deco effects. Otherwise it
	/// shows a placeholder text, a dark 64/255 tint and no effects. Rebind resets the animator so
	/// "UI_Display_Anim" starts from its beginning.
	/// </summary>
	IEnumerator StartAnimation()
	{
		if (_selectedInfo == null)
		{
			yield break;
		}

		ActiveSkill skill = ActiveSkillManager.Instance.Get(_selectedInfo.skillKind);
		if (skill == null)
		{
			yield break;
		}

		GetControl<UITextTypeWriter>(Components.Label_SkillName).PlayText(NTextManager.Instance.GetText(_selectedInfo.setName));

		if (skill.Level > 0)
		{
			GetControl<UITextTypeWriter>(Components.Label_SkillLevel).PlayText(string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), skill.Level));
		}
		else
		{
			GetControl<UITextTypeWriter>(Components.Label_SkillLevel).PlayText(string.Format(NTextManager.Instance.GetText("UI_TREASURE_SKILL_NOT_ACTIVATED")));
		}

		SetSprite( Components.Sprite_Illust, _selectedInfo.illustName);
		if (skill.Level > 0)
		{
			Datas.TreasureCollectionInfoData tre = Datas.TreasureCollectionInfo.GetFromSkillKind(skill.Kind);
			GetControl<UILabel>( Components.Label_Explain ).text = tre.FullSkillComment(skill.Level);

			GetControl<UISprite>( Components.Sprite_Illust ).color = Color.white;// 255,255,255
			SetActive( Components.FX_display_Flare, true );
			SetActive( Components.FX_Deco, true );
		}
		else
		{
			GetControl<UILabel>( Components.Label_Explain ).text = NTextManager.Instance.GetText("UI_TREASURE_DETAIL_DESC1");

			GetControl<UISprite>( Components.Sprite_Illust ).color = new Color32( 64, 64, 64, 255 );// 64,64,64
			SetActive( Components.FX_display_Flare, false );
			SetActive( Components.FX_Deco, false );
		}

		_animator.Rebind();
		_animator.Play("UI_Display_Anim", 0);
		yield return null;
	}

	public void StopAnimation()
	{
		if(_animationCoroution == null)
		{
			return;
		}

		StopCoroutine(_animationCoroution);
	}

	/// <summary>
	/// Restarts the centred object's TweenScale toward its own "to" value with its own duration.
	/// Because SetInitScaling has just set every row to scale one, the centred row grows from that
	/// size.
	/// </summary>
	void OnDragFinished()
	{
		TweenScale ts = _centerObject.GetComponent<TweenScale>();
		TweenScale.Begin(_centerObject, ts.duration, ts.to);
	}

	void SetInitScaling()
	{
		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_grid._rollingObjManager.RollingObjList[i] == null)
				continue;

			TweenScale ts = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
			ts.enabled = false;
			_grid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// The loop returns at the first object without GridItem_ActiveSkill, which leaves later
	/// objects unchanged.
	/// </summary>
	void SetGlow_AllGridItem(bool pState)
	{
		if (_grid._rollingObjManager.RollingObjList.Count == 0)
			return;

		GridItem_ActiveSkill item = null;

		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_grid._rollingObjManager.RollingObjList[i] == null)
				continue;

			item = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ActiveSkill>();
			if (item == null)
				return;

			item.SetGlow(pState);
		}
	}

	void SetSelect_AllGridItem()
	{
		if (_grid._rollingObjManager.RollingObjList.Count == 0)
			return;

		GridItem_ActiveSkill item = null;

		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_grid._rollingObjManager.RollingObjList[i] == null)
				continue;

			item = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ActiveSkill>();
			if (item == null)
				return;
			if(item.GetInfo() == _selectedInfo)
			{
				item.Select(true);
			}
			else
			{
				item.Select(false);
			}
		}
	}

#region new
	/// <summary>
	/// Returns the new flag of the first live row whose setKind matches, and false when there is no
	/// such row.
	/// </summary>
	bool IsGridItem_New(int setkind)
	{
		if (_grid._rollingObjManager.RollingObjList.Count == 0)
			return false;

		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_grid._rollingObjManager.RollingObjList[i] == null)
				continue;

			GridItem_ActiveSkill item = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ActiveSkill>();
			if (item == null)
				continue;

			GridItem_ActiveSkillInfo info = item.GetInfo();
			if(info != null && setkind == info.setKind)
			{
				return info.isNew;
			}
		}

		return false;
	}

	/// <summary>
	/// Unlike IsGridItem_New, this sets the flag on every live row whose setKind matches.
	/// </summary>
	void SetGridItem_New(int setkind, bool setnew)
	{
		if (_grid._rollingObjManager.RollingObjList.Count == 0)
			return;

		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_grid._rollingObjManager.RollingObjList[i] == null)
				continue;

			GridItem_ActiveSkill item = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ActiveSkill>();
			if (item == null)
				continue;

			GridItem_ActiveSkillInfo info = item.GetInfo();
			if(info != null && setkind == info.setKind)
			{
				item.SetNew(setnew);
			}
		}
	}
#endregion new

#region Common

	public override InfinityGrid GetInfinityGrid()
	{
		return _grid;
	}

	/// <summary>
	/// Searches the full data list by skillKind, not setKind. The result is (index, -1) on a match
	/// and (-1, -1) when the grid is null or nothing matches, so the second value is always -1.
	/// </summary>
	public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(InfinityGrid infinityGrid, int itemKind)
	{
		if (infinityGrid == null)
		{
			return new KeyValuePair<int, int>(-1, -1);
		}

		for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
		{
			GridItem_ActiveSkillInfo item = infinityGrid._dataManager._TotalDataList[i] as GridItem_ActiveSkillInfo;
			if (item == null)
			{
				continue;
			}

			if (item.skillKind == itemKind)
			{
				return new KeyValuePair<int, int>(i, -1);
			}
		}

		return new KeyValuePair<int, int>(-1, -1);
	}
#endregion
}
