/*
 * Confirmation box for returning a ship group from a field task. Open resets both IDs to 0 and
 * wires ClickConfirm to the confirm button, so ShowShipReturnInfo must be called after Open. On
 * confirm, the code looks up the group's field work and sends a GS_WORK_FIELD_RETURN_REQ built
 * from it.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using System;

public class ReturnPortDlg : MessageBoxDlg
{
	public UIButton ConfirmButton;

	public UIButton BuyButton;

	/// <summary>
	/// -1 before the first Open, 0 after it; ClickConfirm sends nothing unless this is positive.
	/// </summary>
	public long ShipGroupID = -1L;

	public long RallyID = -1L;

	public override void Open()
	{
		base.Open();
		ShipGroupID = 0L;
		RallyID = 0L;
		Set(NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN"), NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), ClickConfirm, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null);
	}

	public void ShowShipReturnInfo(long lShipGroupID, long lRallyID)
	{
		ShipGroupID = lShipGroupID;
		RallyID = lRallyID;
	}

	public void ClickConfirm()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		if (ShipGroupID <= 0)
		{
			return;
		}
		int itemKind = 0;
		int itemCount = 0;
		int checkInvenItemNum = 0;
		// If the territory holds no field work for this group, no request is sent.
		FieldWorkInfo fieldWorkFromShipGroupIDX = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(ShipGroupID);
		if (fieldWorkFromShipGroupIDX != null)
		{
			// SendBytes is given a builder delegate. The request carries the group, zero item kind
			// and count, the work's start and end cells, the user's current gold, a zero check
			// count and the rally ID.
			Func<object> Create_GS_WORK_FIELD_RETURN_REQ = () => GS_WORK_FIELD_RETURN_REQ.CreateGS_WORK_FIELD_RETURN_REQ(NFlatBufferBuilder.FBB, ShipGroupID, itemKind, itemCount, 0L, fieldWorkFromShipGroupIDX.start_cell_X, fieldWorkFromShipGroupIDX.start_cell_Y, fieldWorkFromShipGroupIDX.end_cell_X, fieldWorkFromShipGroupIDX.end_cell_Y, NrTSingleton<User>.Instance.Gold, checkInvenItemNum, RallyID);
			NFlatBufferBuilder.SendBytes<GS_WORK_FIELD_RETURN_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_RETURN_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_RETURN_REQ, Create_GS_WORK_FIELD_RETURN_REQ);
		}
	}
}
