/*
 * Holds one work-status category (its byte index and display name) with slots for up to 10 field
 * works and 60 other works. The setters fill those slots by byte index, so an index past those
 * sizes throws.
 */
using UnityEngine;

using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;


public class GridItem_WorkStatusInfo : InfinityGridItemInfo
{
	public byte _category_index;
	public string _category_name;

	public GridItem_WorkStatusInfo(byte index,string category_name)
    {
		_category_index = index;
		_category_name = category_name;
    }

    public FieldWorkInfo[] _fieldworkinfo = new FieldWorkInfo[10];
    public WORK_INFO[] _workinfo = new WORK_INFO[60];


	public void SetFieldWorkInfo(byte index, FieldWorkInfo fieldworkinfo)
    {
        if (_fieldworkinfo[index] == null)
        {
            _fieldworkinfo[index] = new FieldWorkInfo();
        }

        // This assignment replaces the object just created, so passing null leaves the slot null.
        _fieldworkinfo[index] = fieldworkinfo;
    }


	public void SetWorkInfo(byte index, WORK_INFO work_info)
    {
        if (_workinfo[index] == null)
        {
            _workinfo[index] = new WORK_INFO();
        }

        _workinfo[index] = work_info;
    }
}
