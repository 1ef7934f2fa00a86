/*
 * Shows the gold price for reclaiming one plundered equipment item and sends the reclaim request.
 * Set must run before the recall button is pressed, because it stores the ids, tier and buff count
 * that Click_NowRecall later uses to price and build the request.
 */
using PROTOCOL;
using PROTOCOL.GAME;
using UnityEngine;

public class EquipmentLootDetailDlg : UIForm
{
	public enum Components
	{
		Button_X,
		Button_NowRecall,
		Label_RecallGold
	}

	private long _targetuserid;

	private long _workid;

	private long _equipid;

	private int _tier;

	private int _buffcnt;

	public EquipmentLootDetailDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_X, Click_X);
		BindEvent<UIButton>(Components.Button_NowRecall, Click_NowRecall);
	}

	public void Set(long targetuserid, long workid, long equipid, int tier, int buffcnt)
	{
		_targetuserid = targetuserid;
		_workid = workid;
		_equipid = equipid;
		_tier = tier;
		_buffcnt = buffcnt;
		// The price depends on both tier and buff count; if the tier has no booty data, the gold
		// label keeps its previous text.
		Datas.BootyInfoData bootyInfoData = Datas.BootyInfo.Find(_tier);
		if (bootyInfoData != null)
		{
			long needGold = bootyInfoData.GetNeedGold(_buffcnt);
			SetText(Components.Label_RecallGold, PublicUIMethod.ThousandSeparateString(needGold));
		}
	}

	private void Click_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void Click_NowRecall()
	{
		// The price is worked out again from the stored tier and buff count rather than read back
		// from the label.
		Datas.BootyInfoData bootyInfoData = Datas.BootyInfo.Find(_tier);
		if (bootyInfoData == null)
		{
			return;
		}
		long needGold = bootyInfoData.GetNeedGold(_buffcnt);
		// A negative price stops the recall with no message, while too little gold shows the gold
		// warning instead.
		if (needGold < 0)
		{
			return;
		}
		if (NrTSingleton<User>.Instance.Gold < needGold)
		{
			PublicUIMethod.WarningEnoughGold();
			return;
		}
		PublicSoundMethod.PlayBuyGold();
		if (_workid <= 0)
		{
			return;
		}
		// The request carries the local user's UID and the stored target user, work and equipment
		// ids. The dialog closes right after sending, without waiting for the ACK.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK, () => PROTOCOL.FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ.CreateGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, _targetuserid, _workid, _equipid), false);
		Close();
	}
}
