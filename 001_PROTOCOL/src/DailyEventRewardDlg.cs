/*
 * Declares a reward-list dialog whose only own behavior is registering its Components enum with
 * BindControl; all other lifecycle overrides only call the UIForm base.
 */
using UnityEngine;

/// <summary>
/// DailyEventRewardDlg
/// 설명       : DailyEventReward에서 노출시킬 보상 리스트
/// </summary>
public class DailyEventRewardDlg : UIForm
{
    /// <summary>
    /// Two reward sets: set 1 has five slots and set 2 has four, each slot being a sprite, an
    /// item-volume label and a total-number label in that order.
    /// </summary>
    public enum Components
    {
        Label_Title,
        Button_x,

        Reward_Set1,
        Sprite_Set1_Reward_1,
        Label_Set1_ItemVol_1,
        Label_Set1_TotalNum_1,
        Sprite_Set1_Reward_2,
        Label_Set1_ItemVol_2,
        Label_Set1_TotalNum_2,
        Sprite_Set1_Reward_3,
        Label_Set1_ItemVol_3,
        Label_Set1_TotalNum_3,
        Sprite_Set1_Reward_4,
        Label_Set1_ItemVol_4,
        Label_Set1_TotalNum_4,
        Sprite_Set1_Reward_5,
        Label_Set1_ItemVol_5,
        Label_Set1_TotalNum_5,

        Reward_Set2,
        Sprite_Set2_Reward_1,
        Label_Set2_ItemVol_1,
        Label_Set2_TotalNum_1,
        Sprite_Set2_Reward_2,
        Label_Set2_ItemVol_2,
        Label_Set2_TotalNum_2,
        Sprite_Set2_Reward_3,
        Label_Set2_ItemVol_3,
        Label_Set2_TotalNum_3,
        Sprite_Set2_Reward_4,
        Label_Set2_ItemVol_4,
        Label_Set2_TotalNum_4,
    }

    public DailyEventRewardDlg() { }


	public override void BindUIControls()
	{
        base.BindUIControls();
		
		// Passes the whole enum type, so the Reward_Set containers and every slot member are bound
		// in one call.
		this.BindControl<Components>();     		
	}
	
	
	public override void BindUIEvents()
	{
        base.BindUIEvents();
	}
	
	
	public override void Init()
	{
        base.Init();
	}
	
	
	public override void Open()
	{
        base.Open();
	}
	
	
	public override void Close()
	{
		base.Close();
	}

}
