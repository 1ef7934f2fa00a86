/*
 * BookmarkInfo holds a map bookmark's name, id, coordinates and type. GridItem_Bookmark draws one
 * bookmark as a row with its name and X/Y values. The wastebasket sends a GS_BOOKMARK_DELETE_REQ
 * carrying the bookmark's id. The coordinate button checks that the position is valid and then
 * shows a confirmation popup and moves the game camera there. If the position is invalid, it shows
 * an error popup and stops.
 */
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using ValtaNix;
using UnityEngine;

public class BookmarkInfo
{
	public string _Name = string.Empty;
	/// <summary>
	/// The id sent in the delete request.
	/// </summary>
	public short _ID;
	public int _iPosX;
	public int _iPosY;

	public BookmarkType _eBookmarkType;
	public enum BookmarkType
	{
		Alliance = 0,
		Enemy,
		Mark,
	}
}

public class GridItem_Bookmark : InfinityGridItem
{
	public enum Components
	{
		Item_Name = 0,
		Sprite_Item,
		Sprite_Wastebask,

		Label_X,
		Label_X_Value,
		Label_Y,
		Label_Y_Value,

		Button_Coordinate,
	}

	private BookmarkInfo _info;
	private UILabel _lblName;
	private UILabel _lblXValue;
	private UILabel _lblYValue;

	// BindControls
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		// Cached at bind time. SetGridData skips any label that was not found.
		_lblName = GetControl<UILabel>(Components.Item_Name);
		_lblXValue = GetControl<UILabel>(Components.Label_X_Value);
		_lblYValue = GetControl<UILabel>(Components.Label_Y_Value);
	}

	// BindEvents
	protected override void BindEvents()
	{
		base.BindEvents();
		InfinityGridItem.BindEvent(GetControl<UIButton>(Components.Sprite_Wastebask), OnClickWasteIcon);
		InfinityGridItem.BindEvent(GetControl<UIButton>(Components.Button_Coordinate), OnClickCoordinate);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as BookmarkInfo;

		if (_info == null)
		{
			return;
		}

		 if (null != _lblName)
		{
			_lblName.text = _info._Name;
		}
		if (null != _lblXValue)
		{
			_lblXValue.text = _info._iPosX.ToString();
		}
		if (null != _lblYValue)
		{
			_lblYValue.text = _info._iPosY.ToString();
		}

		// The axis captions are fetched from localized text on every SetGridData.
		SetText(Components.Label_X, NTextManager.Instance.GetText("UI_BOOKMARK_X_COORDINATE"));
		SetText(Components.Label_Y, NTextManager.Instance.GetText("UI_BOOKMARK_Y_COORDINATE"));
	}

	

	///////////////////////////////////////////////////////////////////////////
	//
	// Event
	//
	private void OnClickWasteIcon()
	{
		if (_info == null)
		{
			return;
		}

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

		//실제 즐겨찾기 서버로 삭제 패킷 보냄
		System.Func<object> func = () =>
		{
			// The lambda reads _info when SendBytes runs it, not when the lambda is created.
			FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

			Offset<GS_BOOKMARK_DELETE_REQ> offset = GS_BOOKMARK_DELETE_REQ.CreateGS_BOOKMARK_DELETE_REQ(fbb, _info._ID);
			return offset;
		};
		// Only the request is sent. The row and its info are left unchanged here.
		NFlatBufferBuilder.SendBytes<GS_BOOKMARK_DELETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_BOOKMARK_DELETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_BOOKMARK_DELETE_REQ, func, false);
	}

	private void OnClickCoordinate()
	{
		if (_info == null)
		{
			return;
		}

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

		//유효하지 않은 좌표로 이동시 알림창
		if (!PublicMethod.IsValidCoordPosition(_info._iPosX, _info._iPosY))
		{
			// An invalid position shows the error popup and returns before the camera is touched.
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			alarmDlg.Set(NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}

		PopUpAlarmDlg newDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
		if (null != newDlg)
		{
			// X and Y fill the first two format arguments of the localized success message.
			newDlg.Set(string.Format(NTextManager.Instance.GetText("UI_BOOKMARK_MOVE_SUCCESS_MESSAGE"), _info._iPosX, _info._iPosY), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}

        // Targeting and the field fleet command are cleared before moving. Map X becomes world x
        // and map Y becomes world z at height 0, so (120, 340) gives Vector3(120, 0, 340).
        GameCameraController.Instance.ClearTargeting();
        GameCameraController.Instance.SetFieldFleetCommand(null);
        GameCameraController.Instance.SetPosition(new Vector3(_info._iPosX, 0f, _info._iPosY), false);
	}
}
