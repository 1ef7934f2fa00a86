/*
 * A tutorial step tied to a server packet id. It does no work of its own and clears when ClearStep
 * receives a type ValidType accepts; the packet id is only stored for others to read.
 */
using UnityEngine;
using DEFINE;
using PROTOCOL.GAME;

/// <summary>
/// 패킷ID와 동일한 이름의 패킷을 받을 때까지 기다리는 TutorialStep
/// </summary>
public class TutorialStep_WaitForServer : TutorialStep
{
    private PROTOCOL.GAME.ID.ePACKET_ID m_ePacketID = PROTOCOL.GAME.ID.ePACKET_ID.END_OF_PACKET;

    public TutorialStep_WaitForServer(PROTOCOL.GAME.ID.ePACKET_ID ePacketID)
        : base(TutorialStep_Type.WAIT_FOR_SERVER, false)
    {
        m_ePacketID = ePacketID;
    }

    public override void OnStep()
    {
        base.OnStep();
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }
        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        Release();
        Clear = true;
    }

    public override void Release()
    {
    }

    /// <summary>
    /// Returns the packet id given to the constructor; this class never compares it.
    /// </summary>
    public PROTOCOL.GAME.ID.ePACKET_ID GetConditionPacketID()
    {
        return m_ePacketID;
    }
}
