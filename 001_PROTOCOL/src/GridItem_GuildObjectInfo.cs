using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class GridItem_GuildObjectInfo : InfinityGridItemInfo
{
    public enum Guild_Mail_Type
    {
        OBJECT,
        CANNON,
    }

    public MAIL_GUILD_NOTE_BASE guildobject;
    public Guild_Mail_Type type;

    /// <summary>
    /// Data for one guild mail row: its note and whether it is an object or cannon mail.
    /// </summary>
    public GridItem_GuildObjectInfo(MAIL_GUILD_NOTE_BASE _guildobject, Guild_Mail_Type _type)
    {
        this.guildobject = _guildobject;
        this.type = _type;

        ExtWndIndex = 0;
    }
}
