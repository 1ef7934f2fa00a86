/*
 * Bundles a GUILD_BUILD_INFO record with a byte index and X and Y cell sizes into an
 * ExtensionWindowItemInfo, so it can be passed wherever that base type is taken.
 */
using System;
using PROTOCOL.COMMON;
using UnityEngine;
using Datas;
using ValtaNix;


public class ExtWindowItem_GuildBuildInfo : ExtensionWindowItemInfo
{
    public byte Index;
    public int CellSizeX;
    public int CellSizeY;
    public GUILD_BUILD_INFO GuildBuildInfo;

    public ExtWindowItem_GuildBuildInfo(GUILD_BUILD_INFO info, byte index, int cellSizeX, int cellSizeY)
    {
        this.Index = index;
        this.GuildBuildInfo = info;

        this.CellSizeX = cellSizeX;
        this.CellSizeY = cellSizeY;

    }
}
