/*
 * Holds one work status slot: a byte index, field work and WORK_INFO objects, an empty-slot flag
 * and a list position, all set by the constructor, whose last two arguments default to false and
 * 0.
 */
using ValtaNix;
using UnityEngine;
using PROTOCOL;

public class ExtWindowItem_WorkStatusInfo : ExtensionWindowItemInfo
{
	public byte _index = 0;
	public FieldWorkInfo _fieldworkinfo = null;
	public PROTOCOL.COMMON.WORK_INFO _workinfo = null;
	public bool _bemptyslot = false;
	public int _listIndex = 0;

	public ExtWindowItem_WorkStatusInfo(byte index, FieldWorkInfo fieldworkinfo, PROTOCOL.COMMON.WORK_INFO work_info, bool emptyslot = false, int listIndex = 0)
	{
		_index = index;
		_fieldworkinfo = fieldworkinfo;
		_workinfo = work_info;
		_bemptyslot = emptyslot;
		_listIndex = listIndex;
	}
}
