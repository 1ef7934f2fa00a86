/*
 * Shows one toggle row per push-message type in a scrolling grid, and writes the choices back to
 * OptionManager when the dialog closes. PUSHOPTION_ORDER fixes the row order: a row's index in the
 * grid data equals its index in that array. SetPushItemList must fill the grid before
 * SavePushOption, CheckPushMessage or SetAllPushMessage read it. The "all" row and the individual
 * rows are kept in step both ways: SetAllPushMessage pushes the master value down, and
 * CheckPushMessage derives it back up. PUSH_NIGHT is inverted in both directions, so "all on"
 * means night push off.
 */
using ScrollGrid;
using System.Collections.Generic;
using UnityEngine;

public class OptionPushDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Infinity_Grid_Script,
		END
	}

	private InfinityGrid _gridPushList;

	private bool _bPushAll;

	/// <summary>
	/// The position in this array is the grid data index. SavePushOption and
	/// GetIndex_PushOptionOrder both depend on this mapping.
	/// </summary>
	private OptionManager.PUSHMESSAGE_TYPE[] PUSHOPTION_ORDER = new OptionManager.PUSHMESSAGE_TYPE[]
	{
		OptionManager.PUSHMESSAGE_TYPE.PUSH_ALL,
		OptionManager.PUSHMESSAGE_TYPE.PUSH_GUILD,
		OptionManager.PUSHMESSAGE_TYPE.PUSH_UPGRADE,
		OptionManager.PUSHMESSAGE_TYPE.PUSH_PRODUCE,
		OptionManager.PUSHMESSAGE_TYPE.PUSH_BATTLE,
		OptionManager.PUSHMESSAGE_TYPE.PUSH_FLEET,
		OptionManager.PUSHMESSAGE_TYPE.PUSH_TERRITORY,
		OptionManager.PUSHMESSAGE_TYPE.PUSH_NIGHT
	};

	private List<object> _listPushItem = new List<object>();

	public bool PushMessageAll
	{
		get
		{
			return this._bPushAll;
		}
		set
		{
			this._bPushAll = value;
		}
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<OptionPushDlg.Components>();
		this._gridPushList = base.GetControl<InfinityGrid>(OptionPushDlg.Components.Infinity_Grid_Script);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(OptionPushDlg.Components.Button_Return, new EventDelegate.Callback(this.Click_Return));
	}

	public override void Init()
	{
		base.Init();
		this._gridPushList._serializeInfo.item.name = "GridItem_PushMessage";
		this._gridPushList._serializeInfo.item.AddComponent<GridItem_PushMessage>();
		this._gridPushList._serializeInfo.item.SetActive(false);
		this._gridPushList.Init(this._listPushItem, this._gridPushList._serializeInfo.item);
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		// Saving happens before the base close. CloseProcess clears the rows afterward, so the
		// data must be read here.
		this.SavePushOption();
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		this._gridPushList.RemoveRange(0, this._gridPushList._dataManager._TotalDataCount);
	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	public void SavePushOption()
	{
		for (int i = 0; i < this.PUSHOPTION_ORDER.Length; i++)
		{
			// Reads row i as the type at PUSHOPTION_ORDER[i], which matches the order
			// SetPushItemList inserted them in.
			PushMessageInfo pushMessageInfo = this._gridPushList._dataManager._TotalDataList[i] as PushMessageInfo;
			if (pushMessageInfo != null)
			{
				OptionManager.Instance.SetIsRecvPushMessage((int)this.PUSHOPTION_ORDER[i], pushMessageInfo._bPush);
			}
		}
		// Sent once after all types are set, not once per type.
		OptionManager.Instance.SendDataToServer();
	}

	public void SetPushItemList()
	{
		List<object> pushInfos = new List<object>();
		for (int i = 0; i < this.PUSHOPTION_ORDER.Length; i++)
		{
			bool isRecvPushMessage = OptionManager.Instance.GetIsRecvPushMessage((int)this.PUSHOPTION_ORDER[i]);
			// Each row keeps its index i, which GridItem_PushMessage.GetIndex is later compared
			// against.
			pushInfos.Add(new PushMessageInfo(i, isRecvPushMessage, this.PUSHOPTION_ORDER[i]));
		}
		this._gridPushList.RemoveRange(0, this._gridPushList._dataManager._TotalDataCount);
		this._gridPushList.InsertRange(0, pushInfos);
	}

	public PushMessageInfo GetPushMessageInfo(int iIndex)
	{
		// Out-of-range indices, negative or at least the row count, return null instead of
		// throwing.
		if (iIndex < 0 || this._gridPushList._dataManager._TotalDataCount <= iIndex)
		{
			return null;
		}
		return this._gridPushList._dataManager._TotalDataList[iIndex] as PushMessageInfo;
	}

	public void CheckPushMessage()
	{
		// PUSH_ALL is on only when every other type is on and PUSH_NIGHT is off. For example,
		// night on with everything else on gives false.
		bool allOn = true;
		for (int i = 0; i < this._gridPushList._dataManager._TotalDataCount; i++)
		{
			if (this.PUSHOPTION_ORDER[i] != OptionManager.PUSHMESSAGE_TYPE.PUSH_ALL)
			{
				PushMessageInfo pushMessageInfo = this._gridPushList._dataManager._TotalDataList[i] as PushMessageInfo;
				if (pushMessageInfo != null)
				{
					if (this.PUSHOPTION_ORDER[i] == OptionManager.PUSHMESSAGE_TYPE.PUSH_NIGHT)
					{
						if (pushMessageInfo._bPush)
						{
							allOn = false;
							break;
						}
					}
					else if (!pushMessageInfo._bPush)
					{
						allOn = false;
						break;
					}
				}
			}
		}
		int index_PushOptionOrder = this.GetIndex_PushOptionOrder(OptionManager.PUSHMESSAGE_TYPE.PUSH_ALL);
		PushMessageInfo allRowInfo = this._gridPushList._dataManager._TotalDataList[index_PushOptionOrder] as PushMessageInfo;
		if (allRowInfo == null)
		{
			return;
		}
		// The master row and OptionManager are touched only when the derived value differs. Then
		// only the visible pooled row showing the "all" index is redrawn.
		if (allOn != allRowInfo._bPush)
		{
			allRowInfo._bPush = allOn;
			OptionManager.Instance.PushMessage_All = ((!allOn) ? OptionManager.OptionToggle.OFF : OptionManager.OptionToggle.ON);
			for (int j = 0; j < this._gridPushList._rollingObjManager.RollingObjList.Count; j++)
			{
				GridItem_PushMessage pushItem = this._gridPushList._rollingObjManager.RollingObjList[j]._obj.GetComponent<GridItem_PushMessage>();
				if (!(null == pushItem) && index_PushOptionOrder == pushItem.GetIndex())
				{
					pushItem.UpdateData(true, true);
					break;
				}
			}
		}
	}

	public void SetAllPushMessage(bool bPush)
	{
		OptionManager.Instance.PushMessage_All = ((!bPush) ? OptionManager.OptionToggle.OFF : OptionManager.OptionToggle.ON);
		for (int i = 0; i < this._gridPushList._dataManager._TotalDataCount; i++)
		{
			PushMessageInfo pushMessageInfo = this._gridPushList._dataManager._TotalDataList[i] as PushMessageInfo;
			if (pushMessageInfo != null)
			{
				if (pushMessageInfo._type == OptionManager.PUSHMESSAGE_TYPE.PUSH_NIGHT)
				{
					// Night is set opposite to the master value, matching the rule
					// CheckPushMessage applies.
					pushMessageInfo._bPush = !bPush;
				}
				else
				{
					pushMessageInfo._bPush = bPush;
				}
			}
		}
		// Rows rebuilt later by scrolling read the updated data, so only active pooled objects
		// need an explicit refresh.
		for (int j = 0; j < this._gridPushList._rollingObjManager.RollingObjList.Count; j++)
		{
			GameObject rowObject = this._gridPushList._rollingObjManager.RollingObjList[j]._obj;
			if (!(null == rowObject) && rowObject.activeInHierarchy)
			{
				GridItem_PushMessage pushItem = rowObject.GetComponent<GridItem_PushMessage>();
				if (!(null == pushItem))
				{
					pushItem.UpdateData(true, true);
				}
			}
		}
	}

	private int GetIndex_PushOptionOrder(OptionManager.PUSHMESSAGE_TYPE type)
	{
		for (int i = 0; i < this.PUSHOPTION_ORDER.Length; i++)
		{
			if (type == this.PUSHOPTION_ORDER[i])
			{
				return i;
			}
		}
		// Returns -1 when the type is not in PUSHOPTION_ORDER.
		return -1;
	}
}
