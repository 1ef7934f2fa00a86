using System;
using PROTOCOL.COMMON;

/// <summary>
/// The territory at a login or a reconnection, and the plundered equipment's comings and goings.
/// </summary>
public partial class Territory
{
    bool _reloginState = false;

    /// <summary>
    /// True from a reconnection's clearing of the territory until its view is set again.
    /// </summary>
    public bool GetReloginState
    {
        get { return _reloginState; }
    }

    /// <summary>
    /// The territory's start of a login: its workers are idle until the server says otherwise.
    /// </summary>
    public void Init()
    {
        foreach (WorkSlot slot in _workSlots)
            slot.Release();
    }

    /// <summary>
    /// After a reconnection, sets the territory's objects to the works received again, then calls
    /// back.
    /// </summary>
    public void ReloginTerritorySetting(Action onComplete)
    {
        if (TerritoryController.Instance != null)
            TerritoryController.Instance.SetWorkData_ByServer();
        _reloginState = false;
        if (onComplete != null)
            onComplete();
    }

    /// <summary>
    /// The plunder work has ended: its equipment is no longer on its way.
    /// </summary>
    public void CompleteWorkPlunderEquipInfo(long workIdx)
    {
        foreach (var pair in new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<long, PLUNDER_EQUIP_INFO>>(WorkPlunderEquipDic))
        {
            if (pair.Value.WorkID == workIdx)
                WorkPlunderEquipDic.Remove(pair.Key);
        }
    }

    /// <summary>
    /// Every piece of plundered equipment has come back at once.
    /// </summary>
    public void ReturnMyPlunderEquipAll()
    {
        WorkPlunderEquipDic.Clear();
    }

    /// <summary>
    /// Moves the equipment an attacker carries to where the attacker now is.
    /// </summary>
    public void UpdatePlunderEquipAttackerPos(long attackerUid, int x, int y)
    {
        foreach (PLUNDER_EQUIP_INFO equip in WorkPlunderEquipDic.Values)
        {
            if (equip.UserID == attackerUid)
            {
                equip.CellX = (short)x;
                equip.CellY = (short)y;
            }
        }
    }
}
