/*
 * A singleton cache of game server summaries for the world map, keyed by server ID and kept in
 * ascending ID order. Set converts a SERVER_INFO packet and replaces any earlier entry for the
 * same ID. Get returns either a snapshot of all entries or a single entry.
 */
using PROTOCOL.FLATBUFFERS;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ValtaNix;

public class WorldMap : NrTSingleton<WorldMap>
{
    private SortedDictionary<int, GAMESERVER_INFO> _infos = new SortedDictionary<int, GAMESERVER_INFO>();

    private WorldMap()
    {
    }

    public void Set(SERVER_INFO i_info)
    {
        GAMESERVER_INFO info = new GAMESERVER_INFO();
        info.m_iServID = i_info.ServerID;
        // Empty name fields become string.Empty rather than null, so callers can use them without
        // null checks.
        info.m_strGuildName = 0 >= i_info.GuildNameLength ? string.Empty : TKString.BytesString(i_info.GetGuildNameBytes());
        if( i_info.GuildNickNameLength > 0 )
            info.m_strGuildNickName = TKString.BytesString(i_info.GetGuildNickNameBytes());
        else
            info.m_strGuildNickName = string.Empty;
        info.m_strGuildLordName = 0 >= i_info.LordNameLength ? string.Empty : TKString.BytesString(i_info.GetLordNameBytes());
        // Whole days since the server was created, truncated; for example, 90000 seconds gives 1.
        info.m_iCreateTime = (int)TimeSpan.FromSeconds(PublicMethod.GetDueDay_UTC() - i_info.ServerCreateTime).TotalDays;
        info.m_iNationalFlag = i_info.NationalFlag;

        if (_infos.ContainsKey(i_info.ServerID))
        {
            _infos[info.m_iServID] = info;
        }
        else
        {
            _infos.Add(info.m_iServID, info);
        }
    }

    /// <summary>
    /// Returns null when empty; otherwise a new array in ascending server ID, so changing it leaves
    /// the cache untouched.
    /// </summary>
    public GAMESERVER_INFO[] Get()
    {
        if (0 >= _infos.Count)
            return null;

        GAMESERVER_INFO[] infos = new GAMESERVER_INFO[_infos.Values.Count];
        _infos.Values.CopyTo(infos, 0);
        return infos;
    }

    /// <summary>
    /// An unknown ID gets a new default GAMESERVER_INFO rather than null, and that object is not
    /// added to the cache.
    /// </summary>
    public GAMESERVER_INFO Get(int i_serverid)
    {
        if (!_infos.ContainsKey(i_serverid))
            return new GAMESERVER_INFO();

        return _infos[i_serverid];
    }

    public void Clear()
    {
        _infos.Clear();
    }
}
