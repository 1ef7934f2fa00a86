/*
 * Holds one plunder entry for an infinity grid. The constructor copies in the target's guild
 * nickname and name, the work, attacker and target IDs, the target isle position, the start and
 * completion times, the equipment item and an origin-owner flag, and sets ExtWndIndex, which
 * defaults to 0.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;

public class GridItem_PlunderEquipInfo : InfinityGridItemInfo
{
	public long _attackerid;
	public string _targetuserguildnick;
	public string _targetusername;
	public long _workid;
	public long _targetuserid;
	public short _target_isle_posx;
	public short _target_isle_posy;
	public long _starttime;
	public long _completetime;
	public bool _originOwner;
	/// <summary>
	/// The constructor replaces this default instance with whatever it receives, including null.
	/// </summary>
	public PROTOCOL.COMMON.EQUIPMENT_INFO _equipitem = new PROTOCOL.COMMON.EQUIPMENT_INFO();

	public GridItem_PlunderEquipInfo(string targetuserguildnick, string targetusername, long workid, long attackerid, long targetuserid, short target_isle_posx, short target_isle_posy, long starttime, long completetime, PROTOCOL.COMMON.EQUIPMENT_INFO equipitem, bool originOwner, int extWndIndex = 0)
	{
		_targetuserguildnick = targetuserguildnick;
		_targetusername = targetusername;
		_workid = workid;
		_attackerid = attackerid;
		_targetuserid = targetuserid;
		_target_isle_posx = target_isle_posx;
		_target_isle_posy = target_isle_posy;
		_starttime = starttime;
		_completetime = completetime;
		_equipitem = equipitem;
		_originOwner = originOwner;
		ExtWndIndex = extWndIndex;
	}
}
