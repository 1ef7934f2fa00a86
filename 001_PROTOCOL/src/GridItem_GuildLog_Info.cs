/*
 * Wraps one GuildLog for a grid row; only the constructor sets it.
 */
using UnityEngine;
using PROTOCOL;

public class GridItem_GuildLog_Info : InfinityGridItemInfo
{
	public GridItem_GuildLog_Info(GuildLog guildLog)
	{
		this.guildLog = guildLog;
	}
	public GuildLog guildLog { get; private set; }
};
