/*
 * Holds a territory object's status and its list of work entries. SetWorkInfo keeps at most one
 * entry per COMMANDTYPE, replacing an existing entry or appending a new one.
 */
using UnityEngine;

using System.Collections.Generic;
using PROTOCOL;
 
public class TerritoryObject
{
    #region Class Field
    public enum Status
    {
        NORMAL = 0,
        UPGRADING = 1,
        REPAIRING = 2
    }

    public enum OBJECTTYPE
    {
        OBJECTYPE_NONE = -1,
        OBJECTYPE_SHIP = 0,
        OBJECTYPE_SHIP2,
        OBJECTYPE_SHIP3,
        OBJECTYPE_SHIP4,
        OBJECTYPE_SHIP5,
        OBJECTYPE_SHIP6,
        OBJECTYPE_SHIP7,
        OBJECTYPE_SHIP8,
        OBJECTYPE_SHIP9,
        OBJECTYPE_SHIP10,
        OBJECTYPE_EVENTUNIT,
        OBJECTYPE_UNIT,
    }

    public Status status;
    public List<PROTOCOL.COMMON.WORK_INFO> workInfo = new List<PROTOCOL.COMMON.WORK_INFO>();
    #endregion // Class Field

    #region Class Function
    /// <summary>
    /// Removes only the first entry whose COMMANDTYPE matches; the other fields of work are not
    /// compared, and when nothing matches the call does nothing.
    /// </summary>
    public void DeleteWorkInfo(PROTOCOL.COMMON.WORK_INFO work)
    {
        for (int i = 0; i < workInfo.Count; ++i)
        {
            if (workInfo[i].COMMANDTYPE == work.COMMANDTYPE)
            {
                workInfo.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// A null work clears the whole list. Otherwise an entry with the same COMMANDTYPE is replaced
    /// in place, keeping its position, or work is appended at the end.
    /// </summary>
    public void SetWorkInfo(PROTOCOL.COMMON.WORK_INFO work)
    {
        if (work == null)
        {
            workInfo.Clear();
            return;
        }

        for (int i = 0; i < workInfo.Count; ++i)
        {
            if (workInfo[i].COMMANDTYPE == work.COMMANDTYPE)
            {
                workInfo[i] = work;
                return;
            }
        }
        workInfo.Add(work);
    }

    /// <summary>
    /// Returns the live list rather than a copy, so changes made by a caller affect this object.
    /// </summary>
    public List<PROTOCOL.COMMON.WORK_INFO> GetWorkInfo()
    {
        return workInfo;
    }

    public void SetState(Status statusData)
    {
        status = statusData;
    }
    public Status GetStatus()
    {
        return status;
    }
    #endregion // Class Function
}
