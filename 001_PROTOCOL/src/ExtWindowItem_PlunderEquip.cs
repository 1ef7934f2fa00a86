/*
 * Holds the data and view for one plundered equipment entry. The info class carries a slot index
 * and an EQUIPMENT_INFO. The item binds its title and option labels, six tier labels with glow
 * sprites, and a recall button.
 */
using UnityEngine;
using PROTOCOL;
using ValtaNix;

public class ExtWindowItem_PlunderEquipInfo : ExtensionWindowItemInfo
{
	public byte _index = 0;
	public PROTOCOL.COMMON.EQUIPMENT_INFO _equipitem = new PROTOCOL.COMMON.EQUIPMENT_INFO();
}

public class ExtWindowItem_PlunderEquip : ExtensionWindowItem
{
	public enum Components
	{
		Label_ItemTitleEx1,
		Label_MOption_Explanation_1Ex1,
		Label_MOption_Explanation_2Ex1,

		// 내구도 바
		Label_Tier01_1,
		Sprite_01_glow_1,
		Label_Tier02_1,
		Sprite_02_glow_1,	
		Label_Tier03_1,
		Sprite_03_glow_1,
		Label_Tier04_1,
		Sprite_04_glow_1,
		Label_Tier05_1,
		Sprite_05_glow_1,	
		Label_Tier06_1,
		Sprite_06_glow_1,
		Button_Recall//회수하기
	}

	private ExtWindowItem_PlunderEquipInfo info = null;

	public ExtWindowItem_PlunderEquip()
	{
	}

	public ExtWindowItem_PlunderEquipInfo Info
	{
		get
		{
			return info;
		}
	}

	public override void BindControls()
	{
		base.BindControls();

		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		// The recall button is wired to Click_Recall, which plays the shared UI click sound.
		BindEvent<UIButton>(Components.Button_Recall, Click_Recall);
	}

	// 약탈 - 회수하기
	public void Click_Recall()
	{
		// 사운드 재생 : 버튼 클릭
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
	}

	public override void SetInfo(ExtensionWindowItemInfo pInfo)
	{
		base.SetInfo(pInfo);

		// This is a direct cast, so a different info type throws InvalidCastException, while null
		// is stored as it is.
		info = (ExtWindowItem_PlunderEquipInfo)pInfo;
		UpdateInfo();
	}

	private void UpdateInfo()
	{
		
	}
}
