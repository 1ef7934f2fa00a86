/*
 * Per-entry data for an infinity grid: each instance takes a unique UID, and Update pushes the
 * entry to its bound item through SendMessage.
 */
using System;
using UnityEngine;

public class InfinityGridItemInfo
{
	public long				UID;

	public bool				IsExtension = false;
	public Vector2			Offset = Vector2.zero;
	public int				ExtWndIndex;

	uint					ExtWndHeight = 0;

	public System.Type		GridItemType;
	public InfinityGridItem	gridItem;
	string					_dataSettingFunctionName = string.Empty;

	/// <summary>
	/// Shared across instances, so the first info created gets UID 0 and the second gets 1.
	/// </summary>
	static long				_uid = 0;

	public InfinityGridItemInfo() 
	{ 
		UID = _uid++; 
		_dataSettingFunctionName = "SetGridData";
	}

	public InfinityGridItemInfo(System.Type pType) 
	{ 
		UID = _uid++; 
		GridItemType = pType;
		_dataSettingFunctionName = "SetGridData";
	}

	public uint GetExtWndHeight()
	{
		return ExtWndHeight;
	}

	public void SetExtWndHeight(uint pHeight)
	{
		ExtWndHeight = pHeight;
	}

	public virtual void Update()
	{
		// A recycled item that reports another UID shows a different entry, so nothing is sent to
		// it.
		if (gridItem == null || UID != gridItem.GetInfinityGridItemInfo().UID)
		{
			return;
		}

		_UpdateInfinityGridItemInfo();
	}

	public virtual void Clear() 
	{ 

	}

	public virtual void Copy(InfinityGridItemInfo value)
	{

	}

	void _UpdateInfinityGridItemInfo()
	{
		if (gridItem == null)
		{
			return;
		}
		// DontRequireReceiver means items without SetGridData ignore the call silently.
		gridItem.SendMessage(_dataSettingFunctionName, new System.Object[] { null, this }, SendMessageOptions.DontRequireReceiver);
	}
}
