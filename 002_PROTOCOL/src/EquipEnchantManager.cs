/*
 * Keeps one reforge buff per equipment id in a dictionary owned by a singleton, and answers
 * whether that buff is still active and how long it has left against a game time the caller passes
 * in. Add stores the given object the first time an id appears. After that it copies the new
 * values into the stored object, so references already returned by Get see the update.
 */
using System;
using System.Collections.Generic;

using ValtaNix;

using PROTOCOL;
using PROTOCOL.FLATBUFFERS;


public class EquipEnchantManager : NrTSingleton<EquipEnchantManager>
{
	private EquipEnchantManager() { }
	
	private Dictionary<Int64, EquipReforgeBuff> _reforgeBuffs = new Dictionary<Int64, EquipEnchantManager.EquipReforgeBuff>();
	
	public void Add(Int64 equipid, EquipReforgeBuff newbuff)
	{
		if (newbuff == null) return ;
		
		EquipReforgeBuff oldbuff = Get(equipid);
		if (oldbuff == null)
		{
			_reforgeBuffs.Add(equipid, newbuff);
		}
		else
		{
			oldbuff.Set(newbuff);
		}
	}

	public EquipReforgeBuff Get(Int64 equipid)
	{
		EquipReforgeBuff retval = null;
		_reforgeBuffs.TryGetValue(equipid, out retval);
		return retval;
	}
	
	public void Clear()
	{
		_reforgeBuffs.Clear();
	}

	public bool HasReforgeBuff(Int64 equipid, Int64 gametime)
	{
		EquipReforgeBuff buff = Get(equipid);
		if (buff == null) return false;

		// Strictly later only: a buff expiring at 100 is inactive when checked at time 100.
		return (buff.ExpireTime > gametime);
	}

	public Int64 RemainBuffTime(Int64 equipid, Int64 gametime)
	{
		EquipReforgeBuff buff = Get(equipid);
		// A missing buff or a kind of zero or less gives 0. A positive kind past expiry returns a
		// negative value, e.g. expiry 90 at time 100 gives -10.
		if (buff == null || buff.Kind <= 0) return 0;

		return buff.RemainTime(gametime);
	}

	public class EquipReforgeBuff
	{
		public int			Kind;
		public Int64		ExpireTime;
		public int			Count;		// 사용횟수
		public Int64		Value1;
		public Int64		Value2;

		public EquipReforgeBuff()
		{
			ExpireTime = 0;
		}

		public EquipReforgeBuff(EQUIP_REFORGE_BUFF buff)
		{
			Set(buff);
		}

		public void Set(EQUIP_REFORGE_BUFF buff)
		{
			Kind		= buff.BuffKind;
			ExpireTime	= buff.ExpireTime;
			Count		= buff.Count;
			Value1		= buff.Value1;
			Value2		= buff.Value2;
		}

		public void Set(EquipReforgeBuff oldbuff)
		{
			Kind		= oldbuff.Kind;
			ExpireTime	= oldbuff.ExpireTime;
			Count		= oldbuff.Count;
			Value1		= oldbuff.Value1;
			Value2		= oldbuff.Value2;
		}

		public Int64 RemainTime(Int64 gametime)
		{
			return ExpireTime - gametime;
		}
	}
}
