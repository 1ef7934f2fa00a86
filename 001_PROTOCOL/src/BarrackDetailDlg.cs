/*
 * Displays one normal-category unit kind at a time, showing its name, tier art, class, buffed
 * attack, defense and durability, and owned count, and lets the player step through kinds and pick
 * a number to disband. The kind list is built once from the army table and sorted, and
 * m_currentIndex points into it. The currentTier setter, the arrow buttons and Open all go through
 * Refresh, which redraws only when m_indexChanged is set. The slider, the number input and the
 * plus/minus buttons share MaxItemCount and CurItemCount, which Refresh resets for each kind, and
 * confirming opens a sell popup for the chosen count.
 */
using DEFINE;
using DG.Tweening;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using ValtaNix;

public class BarrackDetailDlg: UIForm
{
	/// <summary>
	/// Member order matters: BindUIControls walks Label_Contents2 through Label_Contents4 by enum
	/// arithmetic, so those three must stay consecutive and in attack, defense, durability order.
	/// </summary>
	public enum Components
	{
		// 타이틀
		Sprite_Tier,
		Sprite_Level,
		Label_Name,

		// 상세 정보 - 급수, 병과, 특성
		Label_KindInfo1, // [병과상세보기]
		Label_KindInfo2, // 공격력
		Label_KindInfo3, // 방어력
		Label_KindInfo4, // 내구력
		Label_Contents1,
		Label_Contents2,
		Label_Contents3,
		Label_Contents4,

		// 이동/전체닫기
		Back_Collider,
		Button_Left, // 좌
		Button_Right, // 우

		Button_Ext,
		Button_Sprite_Plus,
		Button_Sprite_Minus,
		Label_HaveSoldierNum,
		Slider_UseNum,
		Input_UseNum,
		Button_X,

		Label_DetailInfo, // 병종 설명

		Sprite_Type,
		Sprite_Type2,		//병종 마크 뒷배경
		Label_Type,			//병과 
		Label_Tier,
	}
	
	[SerializeField] UISprite spr_tier;
	[SerializeField] UISprite spr_level;
	[SerializeField] UILabel lbl_name;
	[SerializeField] UILabel lbl_class;
	/// <summary>
	/// Holds the three stat labels; indices 0 to 2 match eStats Attack, Defense and Health and the
	/// three tooltips Refresh looks up.
	/// </summary>
	readonly UILabel[] lbl_stats = new UILabel[3];
	/// <summary>
	/// Reused buffer for each stat label's text; its Length is reset to 0 before every label is
	/// built.
	/// </summary>
	readonly StringBuilder localstr = new StringBuilder(32);
	[SerializeField] UISprite spr_btn_prev;
	[SerializeField] UISprite spr_btn_next;
	[SerializeField] UILabel lbl_num;
	[SerializeField] UIInput ip_destroyNum;
	[SerializeField] UILabel lbl_tier;

	[SerializeField] UISlider sl_destroy;
	/// <summary>
	/// Upper bound for the disband count; Refresh sets it to the owned count of the shown kind
	/// whenever the dialog isn't in detail-only mode.
	/// </summary>
	int MaxItemCount = 10;
	int CurItemCount = 1;

	/// <summary>
	/// When true, Refresh hides the slider and the disband button so the dialog only shows
	/// information.
	/// </summary>
	bool OnlyDetailInfo = false;
	/// <summary>
	/// A positive value replaces the owned count read from Territory in Refresh; zero means the
	/// territory count is used.
	/// </summary>
	protected int m_detailCount;

	/// <summary>
	/// Cast from the stat-label loop index; only the first three members are reached because
	/// lbl_stats has three entries.
	/// </summary>
	enum eStats
    {
		Attack,
		Defense,
		Health,
		Labor,

		_Max,
    }

	public BarrackDetailDlg() { }

	/// <summary>
	/// Call before Open or Refresh so the next redraw uses these values; OpenBarrackDetailDlg
	/// passes false and 0, which restores the normal mode.
	/// </summary>
	public void SetOnlyDetialInfo(bool check = false, int count = 0)
    {
		m_detailCount = count;
		OnlyDetailInfo = check;
	}

	/// <summary>
	/// Army kinds whose ArmyType is NORMAL, sorted ascending; filled once by CheckShownList and
	/// never cleared, so later calls reuse it.
	/// </summary>
	protected readonly List<int> m_unitTiers = new List<int>(20);

	/// <summary>
	/// Position of the shown kind in m_unitTiers; -1 until set, and Refresh clamps it into range,
	/// so -1 ends up showing the first kind.
	/// </summary>
	protected int m_currentIndex = -1;
	/// <summary>
	/// Maps a kind to its list index; a kind missing from the list gives -1, which Refresh turns
	/// into index 0. Setting the same kind again leaves m_indexChanged alone, so the dialog keeps
	/// its current display.
	/// </summary>
	public int currentTier
	{
		set
		{
			CheckShownList();

			int index = m_unitTiers.IndexOf(value);
			m_indexChanged |= index != m_currentIndex;
			m_currentIndex = index; // 리스트에 없다면 -1
			if (Visible) Refresh();
		}
	}
	/// <summary>
	/// Gate for Refresh; it starts true so the first Open draws, and it is cleared at the start of
	/// each redraw.
	/// </summary>
	protected bool m_indexChanged = true;

	#region monobehaviour

	/// <summary>
	/// The subscription exists only while the component is enabled, so territory changes update the
	/// owned-count label only while the dialog is active.
	/// </summary>
	void OnEnable()
	{
		Territory.onUpdateUnitInfo += this.Territory_onUpdateUnitInfo;
	}

	void OnDisable()
	{
		Territory.onUpdateUnitInfo -= this.Territory_onUpdateUnitInfo;
	}

	/// <summary>
	/// The unit info argument is ignored; the count is reread for the currently shown kind.
	/// </summary>
	void Territory_onUpdateUnitInfo(UNIT_INFO unitInfo)
	{
		Refresh_UnitCount();
	}

	#endregion

	#region override

	public override void Init()
	{
		base.Init();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();

		// 타이틀
		spr_tier = this.GetControl<UISprite>(Components.Sprite_Tier);
		spr_level = this.GetControl<UISprite>(Components.Sprite_Level);
		lbl_name = this.GetControl<UILabel>(Components.Label_Name);

		//병과
		lbl_tier = this.GetControl<UILabel>(Components.Label_Tier);
		lbl_class = this.GetControl<UILabel>(Components.Label_Contents1);

		// 능력치
		for (Components e = Components.Label_Contents2; e <= Components.Label_Contents4; ++e)
		{
			// Maps Label_Contents2, 3 and 4 to lbl_stats indices 0, 1 and 2.
			int index = e - Components.Label_Contents2;
			lbl_stats[index] = this.GetControl<UILabel>(e);
		}

		// 이동/닫기
		spr_btn_prev = this.GetControl<UISprite>(Components.Button_Left);
		spr_btn_next = this.GetControl<UISprite>(Components.Button_Right);

		// 해체하기
		lbl_num = this.GetControl<UILabel>(Components.Label_HaveSoldierNum);
		sl_destroy = this.GetControl<UISlider>(Components.Slider_UseNum);
		ip_destroyNum = this.GetControl<UIInput>(Components.Input_UseNum);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_Left, this.Click_Prev);
		this.BindEvent<UIButton>(Components.Button_Right, this.Click_Next);
		this.BindEvent<UIButton>(Components.Button_X, this.Click_Close);
		this.BindEvent<UIButton>(Components.Back_Collider, this.OnClick_EmptySpace);
		this.BindEvent<UIButton>(Components.Button_Ext, this.OnClick_Ext);
		this.BindEvent<UIButton>(Components.Button_Sprite_Plus, this.OnClick_Sprite_Plus);
		this.BindEvent<UIButton>(Components.Button_Sprite_Minus, this.OnClick_Sprite_Minus);
		this.BindEvent<UISlider>(Components.Slider_UseNum, this.OnSliderUseNum);
		UIInput ip = this.GetControl<UIInput>(Components.Input_UseNum);
		if (null != ip)
		{
			// Submit mode makes the return key raise onSubmit, which routes a typed count to
			// OnSubmitUserNum.
			ip.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add(ip.onSubmit, new EventDelegate.Callback(this.OnSubmitUserNum));
		}
	}

	public override void Open()
	{
		base.Open();
		// The kind list must exist before Refresh indexes into it.
		CheckShownList();
		Refresh();
	}

	private void CheckShownList()
	{
		// Returns early once the list is filled, so the army table is read only on the first call.
		if (m_unitTiers.Count > 0) return;

		for (int i = 0; i < Datas.ArmyInfo.Length; i++)
		{
			Datas.ArmyInfoData data = Datas.ArmyInfo.Get(i);
			if (data.ArmyType != (int)PROTOCOL.GAME.UNIT_CATEGORY.NORMAL) continue;
			m_unitTiers.Add(data.Kind);
		}
		m_unitTiers.Sort((int l, int r) => { return l.CompareTo(r); });
	}

	public override void Refresh()
	{
		// Skips all work if neither the index nor the kind changed since the last redraw.
		if (m_indexChanged == false) return;
		m_indexChanged = false;

		m_currentIndex = Mathf.Clamp(m_currentIndex, 0, m_unitTiers.Count - 1);

		// True only for a middle entry; at either end the two arrow sprites swap depths below.
		bool existButton = 0 < m_currentIndex && m_currentIndex < m_unitTiers.Count - 1;
		int depthMin = -1;
		int depthMax = -1;

		// Example with more than one kind: prev depth 5 and next depth 7 at index 0 give depthMin
		// 5 and depthMax 7, so prev becomes 7 and next 5; at the last index it is the reverse, so
		// the grayed arrow gets the larger depth. A middle index leaves both depths as they were.
		if (existButton == false && spr_btn_prev && spr_btn_next)
		{
			depthMin = Mathf.Min(spr_btn_prev.depth, spr_btn_next.depth);
			depthMax = Mathf.Max(spr_btn_prev.depth, spr_btn_next.depth);
		}

		if (spr_btn_prev)
		{
			spr_btn_prev.gray = (m_currentIndex <= 0);
			if (depthMin >= 0 || depthMax >= 0)
				spr_btn_prev.depth = 0 < m_currentIndex ? depthMin : depthMax;
		}
		if (spr_btn_next)
		{
			spr_btn_next.gray = (m_currentIndex >= m_unitTiers.Count - 1);
			if (depthMin >= 0 || depthMax >= 0)
				spr_btn_next.depth = m_currentIndex < m_unitTiers.Count - 1 ? depthMin : depthMax;
		}

		Datas.ArmyInfoData data = Datas.ArmyInfo.Find(m_unitTiers[m_currentIndex]);

		int userNum = 0;
		// A count supplied through SetOnlyDetialInfo takes precedence over the territory's stored
		// unit count.
		if (m_detailCount > 0)
		{
			userNum = m_detailCount;
		}
		else
		{
			UNIT_INFO info = NrTSingleton<Territory>.Instance.GetUnitData(data.Kind);
			if (null != info) userNum = info.i32Cnt;
		}


		// 타이틀
		if (spr_tier)
		{
			int val = (null != data) ? data.Kind : 1;
			spr_tier.spriteName = PublicUIMethod.GetUnitSpriteName(val);
		}
		if (lbl_tier)
		{
			int val = (null != data) ? data.Kind : 1;
			lbl_tier.text = PublicUIMethod.GetTierString(val).ToString();
		}
		if (spr_level)
		{
			int val = (null != data) ? data.Kind : 1;
			spr_level.spriteName = PublicUIMethod.GetTierSpriteName(val);
		}
		if (lbl_name)
		{
			string key = (null != data) ? data.Name : string.Empty;
			lbl_name.text = NTextManager.Instance.GetText(key);
		}
		// Uses the localized owned-count template here, while Refresh_UnitCount writes the bare
		// separated number.
		if (lbl_num)
		{
			// 현재 상태
			lbl_num.text = string.Format(NTextManager.Instance.GetText("UI_ARMY_OWNED_COUNT"), PublicUIMethod.ThousandSeparateString(userNum));
		}

		if (lbl_class)
		{
			GameDefine.eUNIT_CLASS_TYPE val = (null != data) ? ((GameDefine.eUNIT_CLASS_TYPE)data.ArmyClass) : GameDefine.eUNIT_CLASS_TYPE.DEFENCE;
			lbl_class.text = NTextManager.Instance.GetText(PublicUIMethod.GetTextKey_UnitClassType(val));
		}

		SetSprite(Components.Sprite_Type, PublicUIMethod.GetArmyTypeString_Common((GameDefine.eUNIT_CLASS_TYPE)data.ArmyClass));
		SetSprite(Components.Sprite_Type2, PublicUIMethod.GetArmyTypeString_Common((GameDefine.eUNIT_CLASS_TYPE)data.ArmyClass));
		SetText(Components.Label_Type, PublicUIMethod.GetArmyTypeString((GameDefine.eUNIT_CLASS_TYPE)data.ArmyClass));

		SetText(Components.Label_DetailInfo, NTextManager.Instance.GetText(data.Instruction));
		// 상세 정보

		for (int i = 0; i < lbl_stats.Length; ++i)
		{
			UILabel label = lbl_stats[i];
			if (false == label) continue;

			localstr.Length = 0;

			if (data != null)
			{

				// The three tooltips for this popup are indexed 0 to 2 in the same order as the
				// stat labels.
				List<Datas.HelpTooltipInfoData> tooltips = Datas.HelpTooltipInfo.FindTooltip("Popup_Hangar", "Label_KindInfo01", 3);

				switch ((eStats)i)
				{
					case eStats.Attack:
						{
							// The bonus is the unit's stat from BattleManager minus its base
							// SpecGunpower. Example: base 100 and stat 112.4 give a bonus of 12.4
							// and the text 113[A5E945](+13)[-], with both parts rounded up and the
							// bonus in NGUI green color markup; a bonus of zero or less shows only
							// the base with thousands separators.
							double buffValue = BattleManager.GetUnitStat(NrTSingleton<User>.Instance.UID, Datas.ArmyInfo.GetAttackBuffStatKind(data), data) - data.SpecGunpower;

							if (buffValue > 0)
								localstr.AppendFormat(string.Format("{0}[A5E945](+{1})[-]", Math.Ceiling(data.SpecGunpower + buffValue), Math.Ceiling(buffValue)));
							else
								localstr.AppendFormat("{0:n0}", data.SpecGunpower);

							SetTooltip(Components.Label_KindInfo2, tooltips[0].Title, tooltips[0].Desc, Datas.eHelpPivot.LEFT);
						}
						break;
					case eStats.Defense:
						{
							// Same rule as attack, using the defense buff stat kind and SpecArmor.
							double buffValue = BattleManager.GetUnitStat(NrTSingleton<User>.Instance.UID, Datas.ArmyInfo.GetDeffenseBuffStatKind(data), data) - data.SpecArmor;

							if (buffValue > 0)
								localstr.AppendFormat(string.Format("{0}[A5E945](+{1})[-]", Math.Ceiling(data.SpecArmor + buffValue), Math.Ceiling(buffValue)));
							else
								localstr.AppendFormat("{0:n0}", data.SpecArmor);

							SetTooltip(Components.Label_KindInfo3, tooltips[1].Title, tooltips[1].Desc, Datas.eHelpPivot.LEFT);
						}
						break;
					case eStats.Health:
						{
							// Same rule as attack, using the health buff stat kind and
							// SpecDurability.
							double buffValue = BattleManager.GetUnitStat(NrTSingleton<User>.Instance.UID, Datas.ArmyInfo.GetHealthBuffStatKind(data), data) - data.SpecDurability;

							if (buffValue > 0)
								localstr.AppendFormat(string.Format("{0}[A5E945](+{1})[-]", Math.Ceiling(data.SpecDurability + buffValue), Math.Ceiling(buffValue)));
							else
								localstr.AppendFormat("{0:n0}", data.SpecDurability);

							SetTooltip(Components.Label_KindInfo4, tooltips[2].Title, tooltips[2].Desc, Datas.eHelpPivot.LEFT);
						}
						break;

					default: break;
				}
			}

			label.text = localstr.ToString();
		}
		if (this.GetControl<UISprite>(Components.Sprite_Level))
		{
			this.GetControl<UISprite>(Components.Sprite_Level).UpdateAnchors();
		}



		// The disband button is grayed and unclickable when the count is zero.
		SetSpriteGray(Components.Button_Ext, userNum == 0);
		SetEnableCollider(Components.Button_Ext, userNum > 0);

		if (OnlyDetailInfo)
        {
			SetActive(Components.Slider_UseNum, false);
			SetActive(Components.Button_Ext, false);
        }
        else
        {
			SetActive(Components.Slider_UseNum, true);
			SetActive(Components.Button_Ext, true);

			// 해체하기
			MaxItemCount = userNum;
			CurItemCount = 0;

			if (sl_destroy) sl_destroy.value = PublicUIMethod.SliderValueFrom0(CurItemCount, MaxItemCount);
			if (ip_destroyNum) ip_destroyNum.value = string.Format("{0}", CurItemCount);
		}
	}

	/// <summary>
	/// Lighter update driven by Territory events that rewrites only the count label; it reads the
	/// territory even when a detail count was supplied.
	/// </summary>
	private void Refresh_UnitCount()
	{
		if (m_currentIndex < 0) return;
		if (m_currentIndex >= m_unitTiers.Count) return;

		Datas.ArmyInfoData data = Datas.ArmyInfo.Find(m_unitTiers[m_currentIndex]);
		if (null == data) return;

		if (lbl_num)
		{
			// 현재 유닛 수
			int userNum = 0;
			UNIT_INFO info = NrTSingleton<Territory>.Instance.GetUnitData(data.Kind);
			if (null != info) userNum = info.i32Cnt;
			lbl_num.text = PublicUIMethod.ThousandSeparateString(userNum);
		}
	}
	#endregion

	private void Click_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	private void Click_Prev()
	{
		// Stepping past the first entry restores index 0 and returns without sound or redraw.
		if ((--m_currentIndex) < 0)
		{
			m_currentIndex = 0;
			return;
		}
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Forces Refresh to redraw, since it skips when m_indexChanged is false.
		m_indexChanged |= true;
		this.Refresh();
	}


	private void OnClick_EmptySpace()
	{
		this.Close();
	}

	private void OnClick_Ext()
	{
		// Does nothing until the slider or input has selected at least one unit.
		if (CurItemCount <= 0)
			return;

		if (m_currentIndex < 0) return;
		if (m_currentIndex >= m_unitTiers.Count) return;

		Datas.ArmyInfoData data = Datas.ArmyInfo.Find(m_unitTiers[m_currentIndex]);
		if (null == data) return;
		
		// The popup receives the kind and chosen count, and then this dialog closes through
		// Click_Close, which also plays the click sound.
		SellFix_Popup p = UIFormManager.Instance.OpenUIForm<SellFix_Popup>("SellFix_Popup");
		p.CalcAddResourceArmySell(data.Kind, CurItemCount, GameDefine.eCOMMON_UNIT_TYPE.ARMY);

		Click_Close();
	}

	private void OnClick_Sprite_Plus()
	{
		if (sl_destroy)
		{
			// Passes the current bound and count to the helper; CurItemCount itself changes only
			// in the slider and input handlers.
			PublicUIMethod.SliderButtonPlus0(sl_destroy, MaxItemCount, CurItemCount);
		}
	}
	private void OnClick_Sprite_Minus()
	{
		if (sl_destroy)
		{
			PublicUIMethod.SliderButtonMinus0(sl_destroy, MaxItemCount, CurItemCount);
		}
	}
	private void OnSliderUseNum()
	{
		int sliderCount = 0;
		if (sl_destroy && false == int.TryParse(ip_destroyNum.value, out sliderCount)) sliderCount = 0;
		// The slider's own value decides the count: it is clamped to 0..1 and then converted
		// against MaxItemCount.
		if (sl_destroy) sl_destroy.value = Mathf.Clamp(sl_destroy.value, 0f, 1f);

		sliderCount = PublicUIMethod.SliderCountFrom0(sl_destroy.value, MaxItemCount);
		// Sound and input text update only when the count actually changes, so a small drag within
		// the same step stays silent.
		if (sliderCount != CurItemCount)
		{
			CurItemCount = sliderCount;
			PublicSoundMethod.PlaySliderMoveing();
			if (ip_destroyNum) ip_destroyNum.value = string.Format("{0}", CurItemCount);
		}

		// Keeps the disband button in step with the count, enabled only above zero.
		if (CurItemCount > 0)
		{
			SetSpriteGray(Components.Button_Ext, false);
			SetEnableCollider(Components.Button_Ext, true);
		}
		else
		{
			SetSpriteGray(Components.Button_Ext, true);
			SetEnableCollider(Components.Button_Ext, false);
		}
	}
	private void OnSubmitUserNum()
	{
		int typedCount = 0;
		// Non-numeric text counts as 0.
		if (ip_destroyNum && false == int.TryParse(ip_destroyNum.value, out typedCount)) typedCount = 0;

		if (typedCount != CurItemCount)
		{
			// Example: with MaxItemCount 50, typing 80 stores 50 and moves the slider to 1 after
			// clamping 1.6; typing 10 stores 10 and sets the slider to 0.2. The input is rewritten
			// so it shows the clamped value.
			CurItemCount = Mathf.Clamp(typedCount, 0, MaxItemCount);
			if (sl_destroy) sl_destroy.value = Mathf.Clamp(typedCount / ((float)MaxItemCount), 0f, 1f);
			if (ip_destroyNum) ip_destroyNum.value = string.Format("{0}", CurItemCount);
		}
	}

	private void Click_Next()
	{
		// Stepping past the last entry restores the last index and returns without sound or
		// redraw.
		if (m_unitTiers.Count <= ++m_currentIndex)
		{
			m_currentIndex = m_unitTiers.Count - 1;
			return;
		}
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		m_indexChanged |= true;
		this.Refresh();
	}


	/// <summary>
	/// Static entry point: it finds the form under "UI Root" and selects the kind before opening,
	/// so the Refresh inside Open draws it. It also clears detail-only mode and any supplied count.
	/// </summary>
	public static void OpenBarrackDetailDlg(int tier)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		BarrackDetailDlg form = UIFormManager.Instance.GetUIForm<BarrackDetailDlg>(typeof(BarrackDetailDlg).Name, "UI Root");
		if (form)
		{
			form.currentTier = tier;
			form.SetOnlyDetialInfo(false, 0);
			form.Open();
		}
	}
}
