/*
 * Shows a headup over a replay ship, with a skill button and up/down markers for deal advantage.
 * InitSkillHeadupDlg ties it to a ship and camera, resets the ship's selected skill, sets the icon
 * from the ship kind's first special active skill, and caches the child objects. Update turns the
 * dialog toward the camera each frame. When the manual battle allows it, a skill click selects the
 * skill on the ship and the battle, then hides the button.
 */
using System.Collections.Generic;
using UnityEngine;
public class ReplaySkillHeadupDlg : UIForm
{
	public enum Components
	{
		Btn_SkillIcon,
		Icon_Debuff,
		Grid,
		Sprite_Icon,
		Up,
		Down
	}

	public Camera m_CurCamera;

	public ReplayScenePhase2Ship m_ReplayShip;

	private UIGrid m_Grid;

	private GameObject m_SkillIconObject;

	private GameObject m_DebuffObject;

	private GameObject m_UpObject;

	private GameObject m_DownObject;

	public void InitSkillHeadupDlg(ReplayScenePhase2Ship replsyShip, Camera curCamera)
	{
		this.m_ReplayShip = replsyShip;
		this.m_CurCamera = curCamera;
		// -1 marks no skill chosen; OnClick_Skill turns it into 0.
		this.m_ReplayShip.m_iSelectSkillIndex = -1;
		UISprite uISprite = base.GetControl<UISprite>(ReplaySkillHeadupDlg.Components.Sprite_Icon);
		if (uISprite != null)
		{
			Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(this.m_ReplayShip.GetCombatShip().GetKind());
			if (shipInfoData != null)
			{
				// Index 0 of the ship kind's special active skills supplies the icon; any failed
				// lookup leaves the sprite unchanged.
				Datas.ShipSkillInfoData shipSkillInfoData = Datas.ShipSkillInfo.Find(shipInfoData.GetSpecActiveSkillIndex(0));
				if (shipSkillInfoData != null)
				{
					uISprite.spriteName = shipSkillInfoData.Icon;
				}
			}
		}
		this.m_SkillIconObject = base.GetGameObject(ReplaySkillHeadupDlg.Components.Btn_SkillIcon);
		this.m_DebuffObject = base.GetGameObject(ReplaySkillHeadupDlg.Components.Icon_Debuff);
		this.m_UpObject = base.GetGameObject(ReplaySkillHeadupDlg.Components.Up);
		this.m_DownObject = base.GetGameObject(ReplaySkillHeadupDlg.Components.Down);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<ReplaySkillHeadupDlg.Components>();
		this.m_Grid = base.GetControl<UIGrid>(ReplaySkillHeadupDlg.Components.Grid);
		// These references are set only in InitSkillHeadupDlg, so the hiding happens only if that
		// ran first; otherwise the null checks skip it.
		if (this.m_SkillIconObject != null)
		{
			this.m_SkillIconObject.SetActive(false);
		}
		if (this.m_DebuffObject != null)
		{
			this.m_DebuffObject.SetActive(false);
		}
		base.BindEvent<UIButton>(ReplaySkillHeadupDlg.Components.Btn_SkillIcon, new EventDelegate.Callback(this.OnClick_Skill));
	}

	public void OnClick_Skill()
	{
		// Ignores the click unless the manual battle lets this ship use its skill button.
		if (!ManualBattleManager.Instance.manualBattle.IsPassClickSkillButton(this.m_ReplayShip))
		{
			return;
		}
		// In the new manual battle mode, only the ship whose UID matches the current acting ship
		// may select.
		if (ManualBattleManager.Instance.bNewManualBattle && this.m_ReplayShip.GetUID() != ManualBattleManager.Instance.manualBattle.m_CurActionShip.GetUID())
		{
			return;
		}
		// Keeps an index chosen earlier; only the unset -1 becomes the first skill.
		if (this.m_ReplayShip.m_iSelectSkillIndex == -1)
		{
			this.m_ReplayShip.m_iSelectSkillIndex = 0;
		}
		ManualBattleManager.Instance.manualBattle.m_bSelectSkill = true;
		this.m_ReplayShip.m_bSelectNormalAttack = false;
		// Hides the button, and through SetActiveSkillIcon also makes the whole headup visible.
		this.SetActiveSkillIcon(false);
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

	public void ShowHeadup()
	{
		base.gameObject.SetActive(true);
	}

	public void HideHeadup()
	{
		base.gameObject.SetActive(false);
	}

	public void SetActiveDebuffIcon(bool isActive)
	{
	}

	public void Update()
	{
		if (this.m_CurCamera != null)
		{
			base.LookAtCamera_3DUI(this.m_CurCamera);
		}
	}

	public void SetActiveSkillIcon(bool isActive)
	{
		// Showing the headup first keeps the icon change visible even if the dialog was hidden.
		this.ShowHeadup();
		if (this.m_SkillIconObject != null)
		{
			this.m_SkillIconObject.SetActive(isActive);
		}
	}

	public void SetDebuffIcon(Dictionary<DEFINE.GameDefine.eCROWD_CONTROL_KIND, ReplayScenePhase2Ship.CrowdControlObject> dicCrowdControl)
	{
	}

	public void ClearDealAdvantage()
	{
		// Hides both markers but leaves the headup itself as it is.
		if (this.m_UpObject != null)
		{
			this.m_UpObject.SetActive(false);
		}
		if (this.m_DownObject != null)
		{
			this.m_DownObject.SetActive(false);
		}
	}

	public void ShowDealAdvantageUp()
	{
		// The up and down markers exclude each other; showing one hides the other.
		this.ShowHeadup();
		if (this.m_UpObject != null)
		{
			this.m_UpObject.SetActive(true);
		}
		if (this.m_DownObject != null)
		{
			this.m_DownObject.SetActive(false);
		}
	}

	public void ShowDealAdvantageDown()
	{
		this.ShowHeadup();
		if (this.m_UpObject != null)
		{
			this.m_UpObject.SetActive(false);
		}
		if (this.m_DownObject != null)
		{
			this.m_DownObject.SetActive(true);
		}
	}

	public void SetCurCamera(Camera curCamera)
	{
		// A null camera stops Update from turning the dialog.
		this.m_CurCamera = curCamera;
	}
}
