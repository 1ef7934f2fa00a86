/*
 * Shows one crafting material in a workshop selection list and passes it to the selection dialog
 * when clicked. GridItem_ItemSelectInfo carries the item, option count, material grade and slot
 * flag. SetGridData reads it from obj[1], and UpdateGrid redraws from the stored copy. Both look
 * up the item data by kind, the workshop entry by option count and item grade, and the material
 * entry by the item's Value1, and each stops with a logged error at the first missing record. The
 * row then shows owned versus required count, the minimum buff, the drop-monster text and a
 * grade-colored backing.
 */
using UnityEngine;
using ValtaNix;

public class GridItem_ItemSelectInfo : InfinityGridItemInfo
{
	public Item _item;
	public int _optionCount;
	public int _mateiralGrade;
	public bool _isInSlot;


	public GridItem_ItemSelectInfo(Item item, int optionCount, int materialGrade, bool isInSlot)
	{
		_item = item;
		_optionCount = optionCount;
		_mateiralGrade = materialGrade;
		_isInSlot = isInSlot;
	}

	/// <summary>
	/// True only when the item data and the workshop entry both exist and the owned count reaches
	/// the requirement. For example, 12 owned against 10 required gives true, and 9 gives false.
	/// </summary>
	public bool isMakableEquipment()
	{
		Datas.ItemInfoData itemDataInfo = Datas.ItemInfo.Find(_item.kind);
		if (itemDataInfo == null)
			return false;
		
		Datas.WorkshopInfoData workshopInfo = Datas.WorkshopInfo.Find((short)_optionCount, itemDataInfo.Grade);
		if (workshopInfo == null)
			return false;

		if (_item.num >= workshopInfo.RequireMaterialCount)
			return true;

		return false;

	}
}

public class GridItem_ItemSelect : InfinityGridItem
{
	public enum Components
	{
		Label_Itemname,
		Label_Quantity,
		Label_BuffOption,		
		Sprite_Itemicon,
		Label_FarmingLv,
		Label_Equip,
		Sprite_MaterialBack,
		Sprite_FarmingMonster,

		Button_Select,
	}

	/// <summary>
	/// Set by SetGridData, then read by UpdateGrid and by Click_Select through Info.
	/// </summary>
	GridItem_ItemSelectInfo info;

	public GridItem_ItemSelectInfo Info { get { return info; } }

	public override void BindControls ()
	{
		base.BindControls ();
		BindControl<Components> ();
	}

	protected override void BindEvents ()
	{
		base.BindEvents ();
		// The click handler is bound to the UIButton on this row's own GameObject, not to the
		// Button_Select child.
		BindEvent (GetComponent<UIButton>(), Click_Select);
	}

	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);

		// A direct cast, so a null entry passes and is caught by the check below, while any other
		// type throws.
		info = (GridItem_ItemSelectInfo)obj [1];
		if (info == null || info._item == null)
			return;

		// On any failed lookup the method logs and returns, leaving the labels from the previous
		// data on this row.
		Datas.ItemInfoData itemDataInfo = Datas.ItemInfo.Find(info._item.kind);
		if (itemDataInfo == null)
		{
			NDream.WDebug.FLogError ("itemDataInfo == null");
			return;
		}

		Datas.WorkshopInfoData workshopInfo = Datas.WorkshopInfo.Find((short)info._optionCount, itemDataInfo.Grade);
		if (workshopInfo == null)
		{
			NDream.WDebug.FLogError ("workshopInfo == null");
			return;
		}

		Datas.CraftEquipmentMaterialInfoData materialInfo = Datas.CraftEquipmentMaterialInfo.Find(itemDataInfo.Value1);
		if (materialInfo == null)
		{
			NDream.WDebug.FLogError ("materialInfo == null");
			return;
		}

		/// data 세팅

		GetControl<UILabel> (Components.Label_Itemname).text = NTextManager.Instance.GetText(itemDataInfo.Name);
	
		UIAtlas atlas = AtlasManager.Instance.Get (itemDataInfo.IconAtlas);
		if (atlas != null)
			SetSprite (Components.Sprite_Itemicon, atlas, itemDataInfo.Icon, false);
		
		UILabel quantityText = GetControl<UILabel> (Components.Label_Quantity);
		quantityText.text = PublicUIMethod.ThousandSeparateString(info._item.num) + " / " + PublicUIMethod.ThousandSeparateString(workshopInfo.RequireMaterialCount);
		// Equal counts already count as enough. Enough shows the quantity in green with the
		// enrolled text, and short shows it in red with the lacking text.
		if (info._item.num >= workshopInfo.RequireMaterialCount) {
			quantityText.color = Color.green;
			SetText(Components.Label_Equip, NTextManager.Instance.GetText("UI_INDUSTRY_MATERIAL_BUTTON_ENROLLED"));
		} else {
			quantityText.color = Color.red;
			SetText(Components.Label_Equip, NTextManager.Instance.GetText("UI_INDUSTRY_MATERIAL_SELECT_BUTTON_LACKED"));
		}

		

		double minBuffValue = 0f;
		string minBuffUnitText = string.Empty;
		// Fills the minimum buff value and its unit text for this option count. The label shows
		// them as the lower end of an open range inside an NGUI color tag.
		materialInfo.GetMinBuffValueAndUnit (info._optionCount, out minBuffValue, out minBuffUnitText);
		GetControl<UILabel>(Components.Label_BuffOption).text = string.Format ("{0} : [95D23EFF]{1} ~ ?[-]", NTextManager.Instance.GetText(materialInfo.BuffDesc), minBuffValue + minBuffUnitText);

		string monsterInfo = NTextManager.Instance.GetText (materialInfo.DropMonsterInfo);
		SetText (Components.Label_FarmingLv, monsterInfo);
		// The monster sprite shows only when the drop text is not empty.
		SetActive (Components.Sprite_FarmingMonster, !string.IsNullOrEmpty(monsterInfo));
		

		SetSpriteColor (Components.Sprite_MaterialBack, PublicUIMethod.GetEquipmentGradeColor(itemDataInfo.Grade), false);

		if (info._isInSlot)
		{
			SetActive(Components.Button_Select, true);
		}
		else
		{
			SetActive (Components.Button_Select, false);
		}
	}

	public GridItem_ItemSelectInfo GetInfo() {
		return info;
	}

	/// <summary>
	/// Repeats SetGridData's rendering from the stored info, so counts and colors can be refreshed
	/// after the item changes without a new obj array.
	/// </summary>
	public void UpdateGrid()
	{
		if (info == null || info._item == null)
			return;

		Datas.ItemInfoData itemDataInfo = Datas.ItemInfo.Find(info._item.kind);
		if (itemDataInfo == null)
		{
			NDream.WDebug.FLogError ("itemDataInfo == null");
			return;
		}

		Datas.WorkshopInfoData workshopInfo = Datas.WorkshopInfo.Find((short)info._optionCount, itemDataInfo.Grade);
		if (workshopInfo == null)
		{
			NDream.WDebug.FLogError ("workshopInfo == null");
			return;
		}

		Datas.CraftEquipmentMaterialInfoData materialInfo = Datas.CraftEquipmentMaterialInfo.Find(itemDataInfo.Value1);
		if (materialInfo == null)
		{
			NDream.WDebug.FLogError ("materialInfo == null");
			return;
		}

		/// data 세팅
		GetControl<UILabel> (Components.Label_Itemname).text = NTextManager.Instance.GetText(itemDataInfo.Name);

		UIAtlas atlas = AtlasManager.Instance.Get (itemDataInfo.IconAtlas);
		if (atlas != null)
			SetSprite (Components.Sprite_Itemicon, atlas, itemDataInfo.Icon, false);

		UILabel quantityText = GetControl<UILabel> (Components.Label_Quantity);
		quantityText.text = PublicUIMethod.ThousandSeparateString(info._item.num) + " / " + PublicUIMethod.ThousandSeparateString(workshopInfo.RequireMaterialCount);
		if (info._item.num >= workshopInfo.RequireMaterialCount) {
			quantityText.color = Color.green;
			SetText(Components.Label_Equip, NTextManager.Instance.GetText("UI_INDUSTRY_MATERIAL_BUTTON_ENROLLED"));
		} else {
			quantityText.color = Color.red;
			SetText(Components.Label_Equip, NTextManager.Instance.GetText("UI_INDUSTRY_MATERIAL_SELECT_BUTTON_LACKED"));
		}



		double minBuffValue = 0f;
		string minBuffUnitText = string.Empty;
		materialInfo.GetMinBuffValueAndUnit (info._optionCount, out minBuffValue, out minBuffUnitText);
		GetControl<UILabel>(Components.Label_BuffOption).text = string.Format ("{0} : [95D23EFF]{1} ~ ?[-]", NTextManager.Instance.GetText(materialInfo.BuffDesc), minBuffValue + minBuffUnitText);

		string monsterInfo = NTextManager.Instance.GetText (materialInfo.DropMonsterInfo);
		SetText (Components.Label_FarmingLv, monsterInfo);
		SetActive (Components.Sprite_FarmingMonster, !string.IsNullOrEmpty(monsterInfo));


		SetSpriteColor (Components.Sprite_MaterialBack, PublicUIMethod.GetEquipmentGradeColor(itemDataInfo.Grade), false);

		if (info._isInSlot)
		{
			SetActive(Components.Button_Select, true);
		}
		else
		{
			SetActive (Components.Button_Select, false);
		}
	}

	void Click_Select()
	{
		AudioManager.Instance.PlayUI (UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		// Returns without action when the dialog is not found. Otherwise it adds this row's info
		// to the dialog's selection list.
		WorkshopItemSelectDlg kMonsterInfoDlg = UIFormManager.Instance.GetUIForm<WorkshopItemSelectDlg>("WorkshopItemSelectDlg", "UI Root");    
		if( kMonsterInfoDlg == null )  { return; }

		kMonsterInfoDlg.AddSelectList(Info);
	}
}
