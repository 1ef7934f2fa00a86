/*
 * Shows one crowd-control debuff as a small icon that turns toward a given camera each frame.
 * SetData looks up the icon by the effect's kind and hides the item when the info is null or has
 * no icon. It shows a red, blue or yellow invincibility overlay by kind only while recovery-ignore
 * turns remain. It then sets the radial fill to the remaining turns divided by 3.
 */
using UnityEngine;
using Datas;

public class BattleIconDebuff : UIItem
{
    /// <summary>
    /// The camera the icon faces; it stays null until SetData receives info, and Update does
    /// nothing while it is null.
    /// </summary>
    public Camera m_CurCamera;

    public enum Components
    {
        Invincibility_Red,
        Invincibility_Blue,
        Invincibility_Yellow,
        Sprite_Icon_Debuff,
        Sprite_Icon_Debuff_Bg,
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void Update()
    {
        if (m_CurCamera != null)
        {
            // Runs every frame so the icon keeps facing the camera as it moves.
            LookAtCamera_3DUI(m_CurCamera);
        }
    }

    /// <summary>
    /// SetData never calls Show, so an item hidden by an earlier call stays hidden until Show is
    /// called.
    /// </summary>
    public void SetData(CrowdControlInfo info, Camera curCamera)
    {
        if (info == null)
        {
            Hide();
            return;
        }

        m_CurCamera = curCamera;

        string spriteName = null;
        CrowdControlUiInfoData crowdControlUiInfoData = CrowdControlUiInfo.Find((int)info.m_kind);

        if (crowdControlUiInfoData != null)
        {
            spriteName = crowdControlUiInfoData.Icon;
        }

        if (spriteName == null)
        {
            Hide();
            return;
        }

        // 무적 그림 설정
		if(0 < info.m_recoveryIgnoreTurn)
		{
			// At most one overlay is on, the one matching the kind; a kind outside these three
			// shows none.
			SetActive(Components.Invincibility_Red, info.m_kind == DEFINE.GameDefine.eCROWD_CONTROL_KIND.ATK_TO_MONSTER);
	        SetActive(Components.Invincibility_Blue, info.m_kind == DEFINE.GameDefine.eCROWD_CONTROL_KIND.DEF_TO_MONSTER);
			SetActive(Components.Invincibility_Yellow, info.m_kind == DEFINE.GameDefine.eCROWD_CONTROL_KIND.WHOLE_TO_MONSTER);
		}
		else
		{
			SetActive(Components.Invincibility_Red, false);
			SetActive(Components.Invincibility_Blue, false);
			SetActive(Components.Invincibility_Yellow, false);
		}
		
        // 스프라이트 설정
        SetSprite(Components.Sprite_Icon_Debuff, spriteName);
        // The background uses the same sprite name as the foreground icon.
        SetSprite(Components.Sprite_Icon_Debuff_Bg, spriteName);
        
        UISprite tSprite = GetControl<UISprite>(Components.Sprite_Icon_Debuff);
        // Fill is maintain turns over 3; e.g. 2 turns give about 0.667 and 3 turns a full circle.
        if (tSprite != null) tSprite.fillAmount = info.m_maintainTurn/3f;
    }   
}
