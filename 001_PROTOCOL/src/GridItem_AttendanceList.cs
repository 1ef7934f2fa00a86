/*
 * Fills one guild attendance reward row of an infinite grid. SetGridData reads the row info from
 * obj[1] and fills up to five reward slots from its item list. For each slot it looks the item up
 * in the item table for its icon atlas, icon and volume text, and hides slots with no item or an
 * unknown kind. It then shows or hides the attainment sprite and colours the member count label.
 * The slot offsets depend on each group of five Components values staying consecutive.
 */
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;

/// <summary>
/// GridItem Class
/// </summary>
public class GridItem_AttendanceList : InfinityGridItem
{
	public enum Components
	{
		Label_MemberNum = 0,
		Sprite_Attainment,
		ReceiveItem_01,
		ReceiveItem_02,
		ReceiveItem_03,
		ReceiveItem_04,
		ReceiveItem_05,
		Sprite_ReceiveItemIcon_01,
		Sprite_ReceiveItemIcon_02,
		Sprite_ReceiveItemIcon_03,
		Sprite_ReceiveItemIcon_04,
		Sprite_ReceiveItemIcon_05,
		Label_IconNum_01,
		Label_IconNum_02,
		Label_IconNum_03,
		Label_IconNum_04,
		Label_IconNum_05,
		Label_Volum_01,
		Label_Volum_02,
		Label_Volum_03,
		Label_Volum_04,
		Label_Volum_05
	}

	private GridItem_AttendanceListInfo _info = null;

	public GridItem_AttendanceList()
	{
	}

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_AttendanceListInfo;
		if(null == _info)
			return;

		// ReceiveItem_05 - ReceiveItem_01 is 4, so i runs from 0 to 4, one pass per slot. iMax is
		// the item count: with 3 items, slots 3 and 4 are hidden.
		for(int i = 0, iMax = _info._attendanceListItems.Count; i <= Components.ReceiveItem_05 - Components.ReceiveItem_01; ++i)
		{
			if(i >= iMax)
			{
				SetActive(Components.ReceiveItem_01 + i, false);
				continue;
			}

			var itemInfo = Datas.ItemInfo.Find(_info._attendanceListItems[i].kind);

			if(itemInfo == null)
			{
				SetActive(Components.ReceiveItem_01 + i, false);
				continue;
			}

			// If the atlas is not found the icon keeps whatever sprite it had, but the slot is
			// still filled and shown.
			UIAtlas refItemIconAtlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
			if(refItemIconAtlas != null)
			{
				SetSprite(Components.Sprite_ReceiveItemIcon_01 + i, refItemIconAtlas, itemInfo.Icon);
			}

			SetText(Components.Label_Volum_01 + i, itemInfo.GetItemVolumnText());
			SetText(Components.Label_IconNum_01 + i, _info._attendanceListItems[i].num.ToString());

			SetActive(Components.ReceiveItem_01 + i, true);
		}

		if (_info._isComplete)
		{
			SetActive(Components.Sprite_Attainment, true);
			// The localized text is a format string that takes the member number as {0}. The
			// result is wrapped in bold and yellow markup for a completed row, and in grey below.
			SetText(Components.Label_MemberNum, string.Format("[b][ffff00]{0}[-][/b]", string.Format(NTextManager.Instance.GetText("GUILD_ATTENDANCE_USER_COMPLETE"), _info._memberNum)));
		}
		else
		{
			SetActive(Components.Sprite_Attainment, false);
			SetText(Components.Label_MemberNum, string.Format("[b][C8C8C8]{0}[-][/b]", string.Format(NTextManager.Instance.GetText("GUILD_ATTENDANCE_USER_COMPLETE"), _info._memberNum)));
		}

	}
	
}
