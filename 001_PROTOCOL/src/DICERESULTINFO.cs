/*
 * Holds one dice result as a card slot state and a resource amount; Init resets them to NONE and
 * 0, and Set writes both.
 */
using UnityEngine;

public struct DICERESULTINFO
{
    public DEFINE.GameDefine.eDICE_CARD_SLOT_STATE _CardSlot;
    public long _ResourceAdd;
    public void Init()
    {
        _CardSlot = DEFINE.GameDefine.eDICE_CARD_SLOT_STATE.NONE;
        _ResourceAdd = 0;
    }
    public void Set(DEFINE.GameDefine.eDICE_CARD_SLOT_STATE _state, long _resourceAdd)
    {
        _CardSlot = _state;
        _ResourceAdd = _resourceAdd;
    }
}
