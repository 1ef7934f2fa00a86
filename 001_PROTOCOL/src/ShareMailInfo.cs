/*
 * Holds one shared mail's user, mail and battle IDs, category, type and shared flag; Clear zeroes
 * the IDs, sets fixed default enum values and clears the flag.
 */
using UnityEngine;
using DEFINE;

public struct ShareMailInfo
{
    public long _shareUserID;
    public long _shareMailID;
    public GameDefine.eMAIL_CATEGORY _shareMailCategory;
    public GameDefine.eMAIL_TYPE _shareMailType;
    public long _shareMailBattleID;
    public bool _shared;

    public void Clear()
    {
        _shareUserID = 0;
        _shareMailID = _shareMailBattleID = 0;
        _shareMailCategory = GameDefine.eMAIL_CATEGORY.MSGBOX;
        _shareMailType = GameDefine.eMAIL_TYPE.ARTIFACT_GAMBLE;
        _shared = false;
    }

}
