/*
 * Fills name, icon, exp and required-exp rows for the items of the set in TreasureSetKind each
 * time it opens. The caller sets TreasureSetKind and SetCurLevel before Open. The required exp
 * uses one level, capped by the selected level, the item level and the intelligence building's
 * Value2.
 */
using UnityEngine;
using ValtaNix;

public class IntelligenceAgencyPageControl : UIControl
{
	/// <summary>
	/// BindUI reaches members by number, so this order must stay: names at 0 to 4, icons at 5 to 9,
	/// amounts at 10 to 14 and required labels at 15 to 19.
	/// </summary>
	public enum Components
	{
		USB01_Label_Name,
		USB02_Label_Name,
		USB03_Label_Name,
		USB04_Label_Name,
		USB05_Label_Name,

		USB01_Icon,
		USB02_Icon,
		USB03_Icon,
		USB04_Icon,
		USB05_Icon,

		USB01_Label_Amount,
		USB02_Label_Amount,
		USB03_Label_Amount,
		USB04_Label_Amount,
		USB05_Label_Amount,

		USB01_Label_Required,
		USB02_Label_Required,
		USB03_Label_Required,
		USB04_Label_Required,
		USB05_Label_Required,
	}

	Color label_color;

	int _SelectSkillLevel = 0;

	public int TreasureSetKind { get; set; }

	public override void Init ( GameObject owner )
	{
		base.Init ( owner );
	}

	protected override void InitControls()
	{
		BindControl<Components>();

		label_color = GetControl<UILabel>(Components.USB01_Label_Amount).color;
	}

	protected override void InitEvents()
	{
		base.InitEvents();
	}

	public override void Open ()
	{
		base.Open ();

		BindUI ();
	}

	public void SetCurLevel(int CurSkillLv)
	{
		_SelectSkillLevel = CurSkillLv;
	}

	void BindUI ()
	{
		Datas.TreasureCollectionInfoData tre = Datas.TreasureCollectionInfo.FindBySetKind(TreasureSetKind);
		if( tre == null )
			return;

		PROTOCOL.COMMON.BUILD_INFO bi = NrTSingleton<Territory>.Instance.GetBuildInfo( (int)eBUILD_KIND.INTELLIGENCE );
		if( bi == null )
			return;

		Datas.BuildingInfoData bed = Datas.BuildingInfo.Find( (int)eBUILD_KIND.INTELLIGENCE, bi.i32Level );
		if( bed == null )
			return;

		// lv starts at this start value, and each owned item overwrites it with min(selected, item
		// level, building Value2). The last owned item in position order therefore decides, and
		// with none owned lv becomes 0. For example, selected 3, item level 5 and Value2 4 give 3.
		int rlv = 108;
		int lv = rlv;
		for(int i=0; i<tre.PositionLength; ++i)
		{
			int kind = tre.GetPosition(i);
			int bldLv = (int)bed.Value2;

			Datas.ItemInfoData item = Datas.ItemInfo.Find(kind);
			if( item == null )
				continue;

			TreasureInventory.TreasureItem titem = Inventory.Instance.TreasureInven.GetItem(kind);
			if( titem != null )
				lv = Mathf.Min( _SelectSkillLevel, Mathf.Min(titem.Level, bldLv) );
		}

		if( lv == rlv)
			lv = 0;

		for(int i=0; i<tre.PositionLength; ++i)
		{
			int kind = tre.GetPosition(i);
			int bldLv = (int)bed.Value2;

			Datas.ItemInfoData item = Datas.ItemInfo.Find(kind);
			if( item == null )
				continue;

			//장비 이름
			SetText(((Components)(0 + i)), NTextManager.Instance.GetText(item.Name) );

			//장비 아이콘
			SetSprite(((Components)(5 + i)), item.Icon);

			//장비 경험치
			long itmExp = 0;
			TreasureInventory.TreasureItem titem = Inventory.Instance.TreasureInven.GetItem(kind);
			if( titem != null )
				itmExp = titem.Exp;

			//장비 경험치 필요량
			long itmNeedExp = Datas.TreasureCollectionInfo.GetRequiredExp( tre, lv );

			SetText(((Components)(10 + i)), string.Format("{0}",itmExp) );
			SetText(((Components)(15 + i)), string.Format("/ {0}",itmNeedExp) );

			// The amount turns red below the requirement and otherwise keeps the colour captured
			// in InitControls.
			GetControl<UILabel>(((Components)(10 + i))).color = (itmExp < itmNeedExp) ? Color.red : label_color;
		}

	}

	public override void Close ()
	{
		base.Close ();
	}

	public override void Close_End ()
	{
		base.Close_End ();
	}
}
