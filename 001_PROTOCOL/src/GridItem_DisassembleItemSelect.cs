using UnityEngine;
using PROTOCOL.COMMON;

/// <summary>
/// Row data of the disassembly choice (ItemDisassembleSelectDlg): one piece of equipment.
/// </summary>
public class GridItem_DisassembleItemSelectInfo : InfinityGridItemInfo
{
	public EQUIPMENT_INFO Equipment;

	public GridItem_DisassembleItemSelectInfo(EQUIPMENT_INFO equipment)
	{
		Equipment = equipment;
	}
}

/// <summary>
/// An equipment row of the disassembly choice: the equipment's icon, name and grade. A tap
/// chooses it, and the dialog keeps only this row.
/// </summary>
public class GridItem_DisassembleItemSelect : InfinityGridItem
{
	public enum Components
	{
		Button_Select,
		Sprite_Equipment,
		Label_Name,
		Label_Grade,
	}

	private GridItem_DisassembleItemSelectInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Select, OnClick_Select);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_DisassembleItemSelectInfo;
		if (_info == null || _info.Equipment == null)
			return;

		EQUIPMENT_INFO.DISPLAY_INFO display = _info.Equipment.GetDisplayInfo();
		UIAtlas atlas = AtlasManager.Instance.Get(display.AtlasName);
		if (atlas != null)
			SetSprite(Components.Sprite_Equipment, atlas, display.IconName, false);

		SetText(Components.Label_Name, PublicUIMethod.AddPrefixToEquipmentByMaterialKind(_info.Equipment.GetMaterialKind(), display.Name));
		SetText(Components.Label_Grade, _info.Equipment._grade.ToString());
	}

	private void OnClick_Select()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null || _info.Equipment == null)
			return;

		ItemDisassembleSelectDlg dlg = UIFormManager.Instance.FindUIForm<ItemDisassembleSelectDlg>("ItemDisassembleSelectDlg");
		if (dlg != null)
			dlg.SelectedDisassembleItem(_info.Equipment);
	}
}
