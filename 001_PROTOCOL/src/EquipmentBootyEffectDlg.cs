using UnityEngine;
using Datas;

/// <summary>
/// The short effect shown when an equipment is reforged: the equipment's icon (from its
/// appearance record) in the colour frame of its grade. Set before Open; the equipment's id
/// picks nothing on its own.
/// </summary>
public class EquipmentBootyEffectDlg : UIForm
{
	public enum Components
	{
		Sprite_Equipment,
		Sprite_Grade,
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public void Set(long equipmentID, short image, short grade)
	{
		CraftEquipmentAppearanceInfoData appearanceInfo = CraftEquipmentAppearanceInfo.Find(image);
		if (appearanceInfo != null)
			SetSprite(Components.Sprite_Equipment, appearanceInfo.IconAtlas, appearanceInfo.Icon);

		UISprite gradeSprite = GetControl<UISprite>(Components.Sprite_Grade);
		if (gradeSprite != null)
			gradeSprite.color = PublicUIMethod.GetEquipmentGradeColor(grade);
	}
}
