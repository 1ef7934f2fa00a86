/*
 * Holds one letter recipient: a user ID, a display name and a flag for sending to guild members.
 */
using UnityEngine;

public class LetterReceiverInfo
{
    public long _receiverUID = 0;
    public string _receiverName = string.Empty;

    public bool _toGuildMember = false;

    public LetterReceiverInfo(long uid, string Name, bool toGuild = false)
    {
        _receiverUID = uid;
        _receiverName = Name;
        _toGuildMember = toGuild;
    }
   
}
