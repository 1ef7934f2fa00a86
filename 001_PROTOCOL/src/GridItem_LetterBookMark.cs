/*
 * A grid row that shows one bookmark's coordinates, name and type label, and lets the player tick
 * it into the selection held by LetterBookmarkDlg. SetGridData reads the bookmark info from slot 1
 * of the grid data and fills the labels. Click_Check flips the info's _bCheck flag and mirrors the
 * change into the dialog, which holds at most five bookmarks. The choice bar is shown or hidden
 * from that same flag.
 */
using ValtaNix;
using UnityEngine;

public class GridItem_LetterBookMark : InfinityGridItem
{
	public enum Components
	{
		Label_Alliance = 0,
		Item_Name,			// 이름
		Sprite_Bar_Inert,   // 배경 색상
                Sprite_Bar_choice,
		Label_X_Value,
		Label_Y_Value,
	}

	/// <summary>
	/// Info bound by SetGridData. Its _bCheck flag is the row's selection state and is kept in step
	/// with the dialog's bookmark list. Click_Check does nothing while this is null.
	/// </summary>
	GridItem_LetterBookmarkInfo _info;
	public GridItem_LetterBookMark()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		// Only the inactive bar sprite takes clicks; the choice bar is just the highlight shown
		// over it.
		BindEvent<UIButton>(Components.Sprite_Bar_Inert, Click_Check);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		// Slot 1 carries the row info. A missing or differently typed entry returns early and
		// leaves the labels from the previous binding.
		_info = obj[1] as GridItem_LetterBookmarkInfo;
		if (_info == null) return;
		SetText(Components.Label_X_Value, _info._iPosX.ToString());
		SetText(Components.Label_Y_Value, _info._iPosY.ToString());
		SetText(Components.Item_Name, _info._Name);
		// Each known bookmark type sets its own localized label text and tint. Any other type
		// keeps whatever text and colour the label already had.
		switch (_info._eType)
		{
		case BookmarkInfo.BookmarkType.Alliance:
		SetText(Components.Label_Alliance, NTextManager.Instance.GetText("UI_BOOKMARK_ALLY"));
			GetControl<UILabel>(Components.Label_Alliance).color = new Color(148.0f / 255.0f, 228.0f / 255.0f, 190.0f / 255.0f);
			break;
		case BookmarkInfo.BookmarkType.Enemy:
			SetText(Components.Label_Alliance, NTextManager.Instance.GetText("UI_BOOKMARK_ENEMY"));
			GetControl<UILabel>(Components.Label_Alliance).color = new Color(214.0f / 255.0f, 168.0f / 255.0f, 160.0f / 255.0f);
			break;
		case BookmarkInfo.BookmarkType.Mark:
			SetText(Components.Label_Alliance, NTextManager.Instance.GetText("UI_BOOKMARK_ETC"));
			GetControl<UILabel>(Components.Label_Alliance).color = new Color(183.0f / 255.0f, 183.0f / 255.0f, 183.0f / 255.0f);
			break;
		}
		// The choice bar follows the stored flag, so a recycled row shows the right selection.
		SetActive(Components.Sprite_Bar_choice, _info._bCheck);
	}

	void Click_Check()
	{
		if (_info != null)
		{
			_info._bCheck = !_info._bCheck;
			LetterBookmarkDlg dlg = UIFormManager.Instance.FindUIForm<LetterBookmarkDlg>("LetterBookmarkDlg");
			if (null != dlg)
			{
				if (_info._bCheck)
				{
					// Up to five bookmarks can be held. With four held this tap adds the fifth;
					// with five held the flag is flipped back and the maximum message pops up.
					if (dlg.GetBookmarkCount() < 5)
					{
						dlg.AddBookmark(_info._ID);
					}
					else
					{
						_info._bCheck = !_info._bCheck;
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_BOOKMARK_MAXIMUM"));
					}
				}
				else
				{
					// Unchecking always removes the bookmark from the dialog; no count check is
					// needed.
					dlg.RemoveBookmark(_info._ID);
				}
			}
			// Runs even when the dialog is not found. In that case the flag stays flipped and the
			// bar follows it.
			SetActive(Components.Sprite_Bar_choice, _info._bCheck);
		}
	}


}
