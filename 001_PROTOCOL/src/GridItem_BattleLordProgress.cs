/*
 * Draws one lord row in a battle list and toggles an extension window that lists the lord's
 * BattleInfo entries. SetGridData takes the GridItem_BattleLordInfo from obj[1] and fills either
 * the ally (_01) controls or the enemy (_02) controls, never both. UpdateExtWindowItem sizes the
 * window from listBattleInfo and passes in the entries wrapped as ExtWindowItem_BattleInfo, where
 * each one is drawn by ExtWindowItem_Battle. Click_Child opens and closes that window, with
 * isClick tracking which state comes next.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridItem_BattleLordProgress : InfinityGridItem
{
	public enum Components
	{
		Sprite_LordPortrait_01 = 0,
		Sprite_LordPortrait_02,

		Label_LordName_01,
		Label_LordName_02,

		Label_AttackPower_Name_01,
		Label_AttackPower_Name_02,

		Label_AttackPower_01,
		Label_AttackPower_02,
	}
	private GridItem_BattleLordInfo item_battleInfo;
	public GridItem_BattleLordInfo BattleInfo
	{
		get { return item_battleInfo; }
	}
	private bool isClick = false;

	/// <summary>
	/// Wraps each non-null BattleInfo and skips nulls. For example, three entries with one null
	/// give two infos, while the window at 404 is created for a count of three.
	/// </summary>
	private static System.Func<List<BattleInfo>, List<object>> cue = (list) =>
	{
		List<object> tempinfo = new List<object>();
		ExtWindowItem_BattleInfo temp = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] == null) continue;

			temp = new ExtWindowItem_BattleInfo();
			temp.battleInfo = list[i];
			tempinfo.Add(temp);
		}
		return tempinfo;
	};

	private Vector3[] labelPos = new Vector3[2];

	// BindControls
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	// BindEvents
	protected override void BindEvents()
	{
		base.BindEvents();

		InfinityGridItem.BindEvent(GetComponent<UIButton>(), Click_Child);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		item_battleInfo = obj[1] as GridItem_BattleLordInfo;

		// Only the slots for the lord's side are written. The other side's portrait, name and
		// power controls are left as they were.
		if (item_battleInfo._isAlly)
		{
			setLoadImage(item_battleInfo._lordImgId, Components.Sprite_LordPortrait_01);

			GetControl<UILabel>(Components.Label_LordName_01).text = item_battleInfo._loardName;

			GetControl<UILabel>(Components.Label_AttackPower_01).text = PublicUIMethod.ThousandSeparateString(item_battleInfo._phaseBattlePower);
			GetControl<UILabel>(Components.Label_AttackPower_Name_01).text = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_POWER");
		}
		else
		{
			// An enemy name whose first character is '@' forces id -1, which shows the flag sprite
			// instead of a lord portrait.
			setLoadImage(item_battleInfo._loardName.IndexOf('@') == 0 ? -1 : item_battleInfo._lordImgId, Components.Sprite_LordPortrait_02);

			GetControl<UILabel>(Components.Label_LordName_02).text = item_battleInfo._loardName;

			GetControl<UILabel>(Components.Label_AttackPower_02).text = PublicUIMethod.ThousandSeparateString(item_battleInfo._phaseBattlePower);
			GetControl<UILabel>(Components.Label_AttackPower_Name_02).text = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_POWER");

		}
	}

	/// <summary>
	/// An id of 0 hides the portrait and -1 shows the flag. Any other id is padded to two digits,
	/// so 7 gives "Lord_pic_07" and 123 gives "Lord_pic_123".
	/// </summary>
	private void setLoadImage(int id, Components com)
	{
		if (id == 0)
		{
			SetActive(com, false);
			return;
		}
		SetActive(com, true);
		if (id == -1)
			SetSprite(com, "Flag_EastIndiaCompany", false);
		else
			SetSprite(com, string.Format("Lord_pic_{0:D2}", id), false);
	}

	// ExtensionWindowItem Setting
	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();
		// The window is created for the raw list count, including null entries.
		InitExtensionWindow<ExtWindowItem_Battle>(item_battleInfo.listBattleInfo.Count);
		SetExtesionWindowItemInfo(cue(item_battleInfo.listBattleInfo));
	}

	/// <summary>
	/// isClick starts false, so the first click opens window 0 and each later click flips between
	/// closed and open.
	/// </summary>
	public void Click_Child()
	{
		if (!isClick)
		{
			SetExtensionWindow(true, 0);
		}
		else
		{
			SetExtensionWindow(false, 0);
		}
		isClick = !isClick;
	}
}
