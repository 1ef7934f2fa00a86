/*
 * Wraps a guild mail note for a grid row, together with its Guild_Mail_Type. The one-argument
 * constructor marks the type NONE (-1). The two-argument constructor takes the given type and also
 * sets ExtWndIndex to 0.
 */
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class GridItem_GuildObjectInfo : InfinityGridItemInfo
{
    public enum Guild_Mail_Type
    {
        NONE = -1,
        OBJECT,
        CANNON,
    }

    public MAIL_GUILD_NOTE_BASE guildobject;
    public Guild_Mail_Type type;

    public GridItem_GuildObjectInfo(MAIL_GUILD_NOTE_BASE guildobject)
    {
        this.guildobject = guildobject;
        type = Guild_Mail_Type.NONE;
    }

    public GridItem_GuildObjectInfo(MAIL_GUILD_NOTE_BASE _guildobject, Guild_Mail_Type _type)
    {
        this.guildobject = _guildobject;
        this.type = _type;

        ExtWndIndex = 0;
    }
}
