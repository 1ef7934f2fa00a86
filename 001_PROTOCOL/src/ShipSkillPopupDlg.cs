/*
 * Popup that shows the two active skills of one ship kind. InitPopUp stores the kind, and Open
 * then calls SetSkillInfo, so InitPopUp has to run before Open. SetSkillInfo looks up the ship,
 * takes its active skill indices 0 and 1, and fills one set of name, icon, cost, description and
 * detail controls for each skill. GetSkillMoreInfoString builds each detail line from a localized
 * format string and scaled data values. The back collider, OK and close buttons all go to
 * Click_Exit.
 */
using System;
using UnityEngine;

public class ShipSkillPopupDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Sprite_ItemIcon01,
		Sprite_ItemIcon02,
		Label_Skill_Name01,
		Label_Skill_Name02,
		Label_Skill_SP01,
		Label_Skill_SP02,
		Label_Skill_Info01,
		Label_Skill_Info02,
		Label_Skill_MoreInfo01,
		Label_Skill_MoreInfo02,
		Button_OK,
		Button_x,
		Back_Collider
	}

	/// <summary>
	/// Set only by InitPopUp and read by SetSkillInfo; it stays 0 if Open runs before InitPopUp.
	/// </summary>
	private int _shipKind;

	public ShipSkillPopupDlg()
	{
	}

	public override void Init()
	{
		base.Init();
		// The title is set once here and does not depend on the ship kind.
		base.SetText(ShipSkillPopupDlg.Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_SHIP_SKILL_INFO"));
	}

	public void InitPopUp(int shipKind)
	{
		this._shipKind = shipKind;
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<ShipSkillPopupDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// All three controls share Click_Exit, which plays the click sound and then closes the
		// form.
		base.BindEvent<UIButton>(ShipSkillPopupDlg.Components.Back_Collider, new EventDelegate.Callback(this.Click_Exit));
		base.BindEvent<UIButton>(ShipSkillPopupDlg.Components.Button_OK, new EventDelegate.Callback(this.Click_Exit));
		base.BindEvent<UIButton>(ShipSkillPopupDlg.Components.Button_x, new EventDelegate.Callback(this.Click_Exit));
	}

	public override void Open()
	{
		base.Open();
		this.SetSkillInfo();
	}

	private void Click_Exit()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		this.Close();
	}

	/// <summary>
	/// If the ship kind is not found, this returns without touching any control. Each skill slot is
	/// filled on its own, so a missing skill leaves that slot with whatever it showed before.
	/// </summary>
	public void SetSkillInfo()
	{
		Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(this._shipKind);
		if (shipInfoData == null)
		{
			return;
		}
		Datas.ShipSkillInfoData firstSkill = Datas.ShipSkillInfo.Find(shipInfoData.GetSpecActiveSkillIndex(0));
		if (firstSkill != null)
		{
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_Name01, ValtaNix.NTextManager.Instance.GetText(firstSkill.SkillName));
			base.SetSprite(ShipSkillPopupDlg.Components.Sprite_ItemIcon01, "Atlas_Icon_Skill_new", firstSkill.Icon);
			// The localized prefix and the cost are joined with no separator, so a cost of 30
			// shows as the prefix followed directly by "30".
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_SP01, ValtaNix.NTextManager.Instance.GetText("UI_SHIP_SKILL_POINT") + firstSkill.SkillGaugeCost.ToString());
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_Info01, ValtaNix.NTextManager.Instance.GetText(firstSkill.Desc));
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_MoreInfo01, this.GetSkillMoreInfoString(firstSkill));
		}
		Datas.ShipSkillInfoData secondSkill = Datas.ShipSkillInfo.Find(shipInfoData.GetSpecActiveSkillIndex(1));
		if (secondSkill != null)
		{
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_Name02, ValtaNix.NTextManager.Instance.GetText(secondSkill.SkillName));
			base.SetSprite(ShipSkillPopupDlg.Components.Sprite_ItemIcon02, "Atlas_Icon_Skill_new", secondSkill.Icon);
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_SP02, ValtaNix.NTextManager.Instance.GetText("UI_SHIP_SKILL_POINT") + secondSkill.SkillGaugeCost.ToString());
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_Info02, ValtaNix.NTextManager.Instance.GetText(secondSkill.Desc));
			base.SetText(ShipSkillPopupDlg.Components.Label_Skill_MoreInfo02, this.GetSkillMoreInfoString(secondSkill));
		}
	}

	/// <summary>
	/// Picks the placeholder values for the skill's DescShort format string by Kind. Any kind not
	/// listed returns the empty string. For the missile kinds, values 1500 and 250 become 15 and
	/// 2.5.
	/// </summary>
	public string GetSkillMoreInfoString(Datas.ShipSkillInfoData skillInfo)
	{
		string result = string.Empty;
		switch (skillInfo.Kind)
		{
		case 100:
		case 102:
		case 200:
		case 201:
		case 300:
			// Both missile values are divided by 100f, so fractional results are kept rather than
			// cut off.
			result = string.Format(ValtaNix.NTextManager.Instance.GetText(skillInfo.DescShort), skillInfo.GetMissileData(0).GetValues(0) / 100f, skillInfo.GetMissileData(0).GetValues(1) / 100f);
			break;
		case 101:
		case 302:
		{
			// Convert.ToInt32 rounds away any fraction before the division by 100f, so the third
			// placeholder has at most two decimal places.
			int abilityValue = Convert.ToInt32(skillInfo.GetSpecialAbility(0).GetValues(1));
			result = string.Format(ValtaNix.NTextManager.Instance.GetText(skillInfo.DescShort), skillInfo.GetMissileData(0).GetValues(0) / 100f, skillInfo.GetMissileData(0).GetValues(1) / 100f, abilityValue / 100f);
			break;
		}
		case 103:
		case 303:
		{
			int specialValue = Convert.ToInt32(skillInfo.GetSpecialAbility(0).GetValues(1));
			// This branch scales by 10 rather than 100, and it passes the ability value at index 2
			// unscaled. A special value of 125 shows as 12.5.
			result = string.Format(ValtaNix.NTextManager.Instance.GetText(skillInfo.DescShort), specialValue / 10f, skillInfo.GetSpecialAbility(0).GetValues(2), skillInfo.GetPassiveBuff(0).Value / 10f);
			break;
		}
		case 202:
		{
			int specialAbilityValue = Convert.ToInt32(skillInfo.GetSpecialAbility(0).GetValues(1));
			// Same as kinds 103 and 303, except that the passive buff is divided by 100f instead
			// of 10f.
			result = string.Format(ValtaNix.NTextManager.Instance.GetText(skillInfo.DescShort), specialAbilityValue / 10f, skillInfo.GetSpecialAbility(0).GetValues(2), skillInfo.GetPassiveBuff(0).Value / 100f);
			break;
		}
		case 301:
			// The third placeholder is the raw special ability value, with no scaling.
			result = string.Format(ValtaNix.NTextManager.Instance.GetText(skillInfo.DescShort), skillInfo.GetMissileData(0).GetValues(0) / 100f, skillInfo.GetMissileData(0).GetValues(1) / 100f, skillInfo.GetSpecialAbility(0).GetValues(1));
			break;
		}
		return result;
	}
}
