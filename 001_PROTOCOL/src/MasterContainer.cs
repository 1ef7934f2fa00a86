using System.Collections.Generic;
using DEFINE;

/// <summary>
/// The masters of one lord, by kind: the player's own or those supporting the player (isMine), or
/// another lord's that a dialog shows. The player's masters give their level's buffs through the
/// user's buff table of the owner type.
/// </summary>
public class MasterContainer
{
    private GameDefine.eBUFF_OWNER_TYPE _ownerType;
    private bool _isMine;
    private Dictionary<int, Master> _masters = new Dictionary<int, Master>();

    public MasterContainer(GameDefine.eBUFF_OWNER_TYPE ownerType, bool isMine)
    {
        _ownerType = ownerType;
        _isMine = isMine;
    }

    public IEnumerable<Master> Masters
    {
        get { return _masters.Values; }
    }

    /// <summary>Own masters never expire.</summary>
    public void UpdateMaster(int kind, short level, long exp)
    {
        UpdateMaster(kind, level, exp, 0L, long.MaxValue);
    }

    /// <summary>Replaces the master of the kind with the values given, or adds it.</summary>
    public void UpdateMaster(int kind, short level, long exp, long startGameTime, long expireGameTime)
    {
        Master master;
        if (_masters.TryGetValue(kind, out master))
        {
            master.Level = level;
            master.Exp = exp;
            master.StartGameTime = startGameTime;
            master.ExpireGameTime = expireGameTime;
        }
        else
        {
            _masters.Add(kind, new Master(kind, level, exp, startGameTime, expireGameTime));
        }
    }

    /// <summary>Null when the lord has no master of the kind.</summary>
    public Master GetMaster(int kind)
    {
        Master master;
        _masters.TryGetValue(kind, out master);
        return master;
    }

    /// <summary>0 when the lord has no master of the kind.</summary>
    public short GetMasterLevel(int kind)
    {
        Master master = GetMaster(kind);
        return master == null ? (short)0 : master.Level;
    }

    public void GetMasterLevelAndExp(int kind, out short level, out long exp)
    {
        Master master = GetMaster(kind);
        level = master == null ? (short)0 : master.Level;
        exp = master == null ? 0L : master.Exp;
    }

    public void Clear()
    {
        _masters.Clear();
    }

    /// <summary>
    /// Rebuilds the user's buff table of the owner type from the level rows of the masters still
    /// active: each buff kind listed in a row (Buff1) is added at the row's level + 1, the buff level
    /// the master detail list shows for it. Another lord's masters give the player no buff.
    /// </summary>
    public void UpdateBuff()
    {
        if (!_isMine)
            return;

        GameLogic.BuffEx.BuffTable buffs = NrTSingleton<User>.Instance.GetBuffStatManager()[(int)_ownerType];
        buffs.Clear();

        foreach (Master master in _masters.Values)
        {
            if (!master.IsActive())
                continue;

            Datas.MasterLevelData data = Datas.MasterLevel.Find(master.Kind, master.Level);
            if (data == null)
                continue;

            for (int i = 0; i < data.Buff1Length; i++)
            {
                int buffKind = data.GetBuff1(i);
                if (buffKind > 0)
                    buffs.AddBuff(buffKind, master.Level + 1);
            }
        }
    }
}
