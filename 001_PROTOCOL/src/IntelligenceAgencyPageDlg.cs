/*
 * Shows the treasure set collection as a scrolling grid of research kinds. The item snapped to the
 * center becomes the selection, and that selection drives the name, level, bonus text,
 * illustration and active skill panel. Opening rebuilds the grid from Datas.TreasureCollectionInfo
 * and jumps to a start index. The grid's center callback then updates _selectedInfo, resets item
 * scales and glow, hands the set to the attached IntelligenceAgencyPageControl and replays the
 * display animation. UIUpdate reads the selected skill from ActiveSkillManager to switch between
 * the use button and the cooldown bar, and closing reopens IntelligenceAgencyDlg without its
 * tween.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class IntelligenceAgencyPageDlg : global::UIForm
{
	/// <summary>
	/// These values are the keys passed to BindEvent, GetControl, GetGameObject and SetActive to
	/// reach the bound widgets.
	/// </summary>
	public enum Components
	{
		Button_Return = 0,
		Grid_ReserchKind = 1,
		Label_SkillName = 2,
		Label_SkillLevel = 3,
		Label_MyPoint = 4,
		Bonus_Progress = 5,
		Label_Bonus_Number = 6,
		Label_Bonus = 7,
		Sprite_Illust = 8,
		FX_display_Flare = 9,
		FX_Deco = 10,
		Label_SkillName2 = 11,
		Button_DetailInfo = 12,
		Btn_Help = 13,
		Btn_UseSkill = 14,
		Sprite_UseSkill = 15,
		CoolTime = 16,
		Label_TimeLeft = 17,
		Slider_Time = 18
	}

	private ScrollGrid.InfinityGrid _grid;

	/// <summary>
	/// SetCenter sets this, and nothing in this class clears it; OnCenterCallback ignores every
	/// centering event until it is true.
	/// </summary>
	private bool _isOpenComplete;

	private GameObject _centerObject;

	/// <summary>
	/// Info of the centered grid item, null until the first accepted center callback; it gates
	/// UIUpdate and decides whether CloseProcess removes the grid rows.
	/// </summary>
	private GridItem_ReserchKindInfo _selectedInfo;

	/// <summary>
	/// Backing list handed to the grid in Init; AddItem refills it and mirrors the change into the
	/// grid with RemoveRange and InsertRange.
	/// </summary>
	private System.Collections.Generic.List<object> _listGridItem = new System.Collections.Generic.List<object>();

	private UILabel _SkillName;

	private UILabel _SkillLevel;

	private IntelligenceAgencyPageControl _IAControl;

	private Animator _animator;

	private Transform _fxDisplayFlare;

	private Coroutine _animationCoroution;

	private UISlider _slider;

	private UILabel _cooldowntimelebel;

	public override void BindUIControls()
	{
		base.BindUIControls();
		// BindControl has to run before the GetControl lookups below, which cache the widgets
		// later used by SetCooldown and the text setters.
		BindControl<Components>();
		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_ReserchKind);
		_SkillName = GetControl<UILabel>(Components.Label_SkillName);
		_SkillLevel = GetControl<UILabel>(Components.Label_SkillLevel);
		_slider = GetControl<UISlider>(Components.Slider_Time);
		_cooldowntimelebel = GetControl<UILabel>(Components.Label_TimeLeft);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent(Components.Button_Return, OnClick_Exit);
		BindEvent(Components.Button_DetailInfo, OnClick_Help);
		// Btn_Help opens the skill detail popup for the selected set, while Button_DetailInfo
		// opens the general help dialog.
		BindEvent(Components.Btn_Help, OnClick_BonusDetail);
		BindEvent(Components.Btn_UseSkill, OnClick_UseSkill);
	}

	public override void Init()
	{
		base.Init();
		// The page control is only created here, so Init must run before Open, OnCenterCallback or
		// the close handlers use _IAControl.
		_IAControl = base.gameObject.AddComponent<IntelligenceAgencyPageControl>();
		_IAControl.Init(base.gameObject);
		_selectedInfo = null;
		// The template is renamed, given its item component and hidden before it is passed to the
		// grid as the row template.
		_grid._serializeInfo.item.name = "GridItem_ReserchKind";
		_grid._serializeInfo.item.AddComponent<GridItem_ReserchKind>();
		_grid._serializeInfo.item.SetActive(false);
		// The center callback is registered before the grid is initialised; until SetCenter has
		// run once, OnCenterCallback drops these calls.
		_grid.AddOnCenterCallback(OnCenterCallback);
		_grid.Init(_listGridItem, _grid._serializeInfo.item);
		InitAnimator();
	}

	private void InitAnimator()
	{
		_fxDisplayFlare = base.transform.FindChildRecursive("Monitor");
		_fxDisplayFlare.gameObject.SetActive(value: true);
		_animator = _fxDisplayFlare.GetComponent<Animator>();
	}

	/// <summary>
	/// Rebuilds the rows on every open and centers the first set.
	/// </summary>
	public override void Open()
	{
		base.Open();
		AddItem();
		SetCenter(0);
	}

	/// <summary>
	/// Opens centered on the set whose kind is setKind; Sequence counts from 1, so a set with
	/// Sequence 3 centers index 2. If no set matches, rows are built but no jump happens and
	/// _isOpenComplete keeps its previous value.
	/// </summary>
	public void OpenPage(int setKind)
	{
		base.Open();
		AddItem();
		Datas.TreasureCollectionInfoData treasureCollectionInfoData = Datas.TreasureCollectionInfo.FindBySetKind(setKind);
		if (treasureCollectionInfoData != null)
		{
			SetBonus(treasureCollectionInfoData);
			SetCenter(treasureCollectionInfoData.Sequence - 1);
		}
	}

	/// <summary>
	/// Refreshes the cooldown display every frame while a set is selected, so the end of a
	/// cooldown or active period switches back to the ready state.
	/// </summary>
	public override void UIUpdate()
	{
		if (_selectedInfo != null)
		{
			ActiveSkill activeSkill = NrTSingleton<ActiveSkillManager>.Instance.Get(_selectedInfo.skillKind);
			if (activeSkill != null)
			{
				SetCooldown(activeSkill);
			}
		}
	}

	private void SetBonus(Datas.TreasureCollectionInfoData info)
	{
		NrTSingleton<ActiveSkillManager>.Instance.Get(info.SkillKind);
	}

	/// <summary>
	/// After the close finishes, the parent IntelligenceAgencyDlg is reopened with its tween
	/// skipped. The camera AudioSource is stopped only when its clip is the treasure event clip, so
	/// other audio keeps playing.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();
		_IAControl.Close_End();
		UIFormManager.Instance.GetUIForm<IntelligenceAgencyDlg>("IntelligenceAgencyDlg", "UI Root").IsPlayTweenOpenClose = ePlayTween.SkipTween;
		UIFormManager.Instance.OpenUIForm<IntelligenceAgencyDlg>("IntelligenceAgencyDlg", "UI Root", true);
		AudioSource cameraAudio = UICamera.mainCamera.gameObject.GetComponent<AudioSource>();
		if (cameraAudio != null && cameraAudio.clip != null && cameraAudio.clip.name == "ui_repositorium_tresureEvent")
		{
			cameraAudio.Stop();
		}
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		// Rows are removed here only when nothing was selected; otherwise they stay until AddItem
		// removes them on the next open.
		if (_selectedInfo == null)
		{
			_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		}
		if (_fxDisplayFlare != null)
		{
			_fxDisplayFlare.gameObject.SetActive(value: false);
		}
		// The main UI is restored only when UIFormManager reports no previous form open for this
		// page.
		if (!UIFormManager.IsPrevUIFormOpen(this))
		{
			PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		}
	}

	private void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon();
		_IAControl.Close();
		Close();
	}

	private void OnClick_Help()
	{
		PublicSoundMethod.PlayClickCommon();
		IntelligenceAgencyHelpDlg helpDlg = UIFormManager.Instance.GetUIForm<IntelligenceAgencyHelpDlg>("IntelligenceAgencyHelpDlg");
		helpDlg.Open();
	}

	private void OnClick_BonusDetail()
	{
		PublicSoundMethod.PlayClickCommon();
		IntelligenceSkillInfoPopupDlg skillInfoPopupDlg = UIFormManager.Instance.GetUIForm<IntelligenceSkillInfoPopupDlg>("IntelligenceSkillInfoPopupDlg");
		if (skillInfoPopupDlg != null)
		{
			skillInfoPopupDlg.OpenWith(_selectedInfo.skillKind);
		}
	}

	/// <summary>
	/// The use button is shown only by SetCooldown after a set is selected, so _selectedInfo is
	/// expected to be set here; the sound plays before the checks, even when no request is sent.
	/// </summary>
	private void OnClick_UseSkill()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);
		Datas.TreasureCollectionInfoData fromSkillKind = Datas.TreasureCollectionInfo.GetFromSkillKind(_selectedInfo.skillKind);
		if (fromSkillKind != null)
		{
			ActiveSkill activeSkill = NrTSingleton<ActiveSkillManager>.Instance.Get(fromSkillKind.SkillKind);
			// The request goes out only for a learned skill (level above zero) that CanUse allows;
			// kind is copied to a local that the packet builder lambda captures.
			if (activeSkill != null && activeSkill.Level > 0 && activeSkill.CanUse())
			{
				int kind = fromSkillKind.SkillKind;
				NFlatBufferBuilder.SendBytes<GS_ACTIVE_SKILL_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_REQ, () => GS_ACTIVE_SKILL_USE_REQ.CreateGS_ACTIVE_SKILL_USE_REQ(NFlatBufferBuilder.FBB, kind), false);
			}
		}
	}

	/// <summary>
	/// Runs when the grid snaps an item to its center. The order matters: all glow is cleared
	/// before the new item glows, every scale is reset before the center tween starts, and
	/// _selectedInfo is set before SetBonus, the page control and the animation read it.
	/// </summary>
	private void OnCenterCallback(GameObject centerObject)
	{
		if (centerObject == null || !_isOpenComplete)
		{
			return;
		}
		GridItem_ReserchKind centerItem = centerObject.GetComponent<GridItem_ReserchKind>();
		if (centerItem == null)
		{
			return;
		}
		SetGlow_AllGridItem(pState: false);
		centerItem.SetGlow(true);
		_centerObject = centerObject;
		_selectedInfo = centerItem.GetInfo();
		SetInitScaling();
		OnDragFinished();
		SetBonus(Datas.TreasureCollectionInfo.FindBySetKind(_selectedInfo.setKind));
		_IAControl.TreasureSetKind = _selectedInfo.setKind;
		_IAControl.SetCurLevel(_selectedInfo.skillLevel);
		_IAControl.Open();
		if (_isOpenComplete)
		{
			PublicSoundMethod.PlayClickCommon();
		}
		PlayAnimation();
	}

	private void AddItem()
	{
		// Rows are removed by the old list count before the list is cleared, so the grid drops
		// exactly the rows it was last given; on the first open that count is zero.
		_grid.RemoveRange(0, _listGridItem.Count);
		_listGridItem.Clear();
		for (int i = 0; i < Datas.TreasureCollectionInfo.Length; i++)
		{
			_listGridItem.Add(new GridItem_ReserchKindInfo(Datas.TreasureCollectionInfo.Get(i)));
		}
		_grid.InsertRange(0, _listGridItem);
	}

	/// <summary>
	/// The jump happens first and the flag is set afterwards; from then on, center callbacks update
	/// the selection.
	/// </summary>
	public void SetCenter(int index)
	{
		_grid.JumpOnTarget(index);
		_isOpenComplete = true;
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	public void PlayAnimation()
	{
		// Each call starts a new coroutine and overwrites the handle, so StopAnimation can stop
		// only the most recent one.
		_animationCoroution = StartCoroutine(StartAnimation());
	}

	/// <summary>
	/// All of the work runs before the single yield, so the panel is filled during the
	/// StartCoroutine call itself.
	/// </summary>
	private System.Collections.IEnumerator StartAnimation()
	{
		GetControl<UITextTypeWriter>(Components.Label_SkillName).PlayText(NTextManager.Instance.GetText(_selectedInfo.setName));
		// At a level above zero the panel shows the level text, the full bonus comment, a white
		// illustration and both FX. At level zero it shows the not-activated text, a default
		// description, a dark grey (64,64,64) illustration and hidden FX.
		if (_selectedInfo.skillLevel > 0)
		{
			GetControl<UITextTypeWriter>(Components.Label_SkillLevel).PlayText(string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), _selectedInfo.skillLevel));
			GetControl<UILabel>(Components.Label_SkillName2).text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), _selectedInfo.skillLevel) + " " + NTextManager.Instance.GetText(_selectedInfo.setName);
		}
		else
		{
			GetControl<UITextTypeWriter>(Components.Label_SkillLevel).PlayText(string.Format(NTextManager.Instance.GetText("UI_TREASURE_SKILL_NOT_ACTIVATED")));
			GetControl<UILabel>(Components.Label_SkillName2).text = NTextManager.Instance.GetText(_selectedInfo.setName);
		}
		SetSprite(Components.Sprite_Illust, _selectedInfo.illustName);
		ActiveSkill skill = NrTSingleton<ActiveSkillManager>.Instance.Get(_selectedInfo.skillKind);
		if (_selectedInfo.skillLevel > 0)
		{
			// Reads skill.Kind, so this branch relies on the skill manager returning a skill for
			// every set whose level is above zero.
			Datas.TreasureCollectionInfoData fromSkillKind = Datas.TreasureCollectionInfo.GetFromSkillKind(skill.Kind);
			GetControl<UILabel>(Components.Label_Bonus).text = TreasureCollectionInfoExtention.FullSkillComment(fromSkillKind, _selectedInfo.skillLevel);
			GetControl<UISprite>(Components.Sprite_Illust).color = Color.white;
			SetActive(Components.FX_display_Flare, true);
			SetActive(Components.FX_Deco, true);
		}
		else
		{
			GetControl<UILabel>(Components.Label_Bonus).text = NTextManager.Instance.GetText("UI_TREASURE_DETAIL_DESC1");
			GetControl<UISprite>(Components.Sprite_Illust).color = new Color32(64, 64, 64, byte.MaxValue);
			SetActive(Components.FX_display_Flare, false);
			SetActive(Components.FX_Deco, false);
		}
		// Rebind resets the animator before Play, so the display animation restarts from its first
		// frame on each selection.
		_animator.Rebind();
		_animator.Play("UI_Display_Anim", 0);
		SetCooldown(skill);
		yield return null;
	}

	public void StopAnimation()
	{
		if (_animationCoroution != null)
		{
			StopCoroutine(_animationCoroution);
		}
	}

	private void OnDragFinished()
	{
		// Restarts the center item's scale tween with the duration and target stored on its own
		// TweenScale, after SetInitScaling has set every item back to scale one.
		TweenScale centerTween = _centerObject.GetComponent<TweenScale>();
		TweenScale.Begin(_centerObject, centerTween.duration, centerTween.to);
	}

	private void SetInitScaling()
	{
		// Only non-null rolling slots are touched; their tweens are disabled so an earlier center
		// enlargement stops before the scale is forced back to one.
		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_grid._rollingObjManager.RollingObjList[i] != null)
			{
				TweenScale itemTween = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
				itemTween.enabled = false;
				_grid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
			}
		}
	}

	private void SetGlow_AllGridItem(bool pState)
	{
		if (_grid._rollingObjManager.RollingObjList.Count == 0)
		{
			return;
		}
		// The loop returns at the first live item that lacks a GridItem_ReserchKind, leaving the
		// items after it unchanged.
		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_grid._rollingObjManager.RollingObjList[i] != null)
			{
				GridItem_ReserchKind reserchItem = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ReserchKind>();
				if (reserchItem == null)
				{
					return;
				}
				reserchItem.SetGlow(pState);
			}
		}
	}

	/// <summary>
	/// There are three states. No skill or level zero hides both the use button and the cooldown
	/// bar. An idle skill, neither on cooldown nor active, shows the use button with a full bar.
	/// Any other skill shows the bar with its time left.
	/// </summary>
	private void SetCooldown(ActiveSkill skill)
	{
		if (skill == null || skill.Level == 0)
		{
			_cooldowntimelebel.text = string.Empty;
			_slider.value = 0f;
			GetGameObject(Components.Btn_UseSkill).gameObject.SetActive(value: false);
			GetGameObject(Components.CoolTime).gameObject.SetActive(value: false);
		}
		else if (!skill.OnCooldown() && !skill.OnActive())
		{
			Datas.TreasureCollectionInfoData fromSkillKind = Datas.TreasureCollectionInfo.GetFromSkillKind(skill.Kind);
			// The full bar is set only when the skill maps back to a collection entry; otherwise
			// the slider keeps its last value.
			if (fromSkillKind != null)
			{
				_slider.value = 1f;
			}
			GetGameObject(Components.Btn_UseSkill).gameObject.SetActive(value: true);
			GetGameObject(Components.CoolTime).gameObject.SetActive(value: false);
		}
		else
		{
			GetGameObject(Components.Btn_UseSkill).gameObject.SetActive(value: false);
			GetGameObject(Components.CoolTime).gameObject.SetActive(value: true);
			if (skill.OnActive())
			{
				// While the skill is active, the bar is ActiveTime over the set's SkillDuration,
				// so 150 of 600 gives 0.25, and the label is amber.
				Datas.TreasureCollectionInfoData activeCollection = Datas.TreasureCollectionInfo.GetFromSkillKind(skill.Kind);
				long activeDuration = skill.ActiveTime();
				if (activeCollection != null)
				{
					activeDuration = activeCollection.SkillDuration;
				}
				_slider.value = skill.ActiveTime() / (float)activeDuration;
				_cooldowntimelebel.text = PublicMethod.TimeToString(skill.ActiveTime());
				_cooldowntimelebel.color = new Color32(byte.MaxValue, 210, 76, byte.MaxValue);
			}
			else
			{
				// On cooldown, the bar is RemainCooldown over CooldownTime, so 30 of 120 gives
				// 0.25, and the label is white.
				_slider.value = skill.RemainCooldown() / (float)skill.CooldownTime;
				_cooldowntimelebel.text = PublicMethod.TimeToString(skill.RemainCooldown());
				_cooldowntimelebel.color = Color.white;
			}
		}
	}
}
