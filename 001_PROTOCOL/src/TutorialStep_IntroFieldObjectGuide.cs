/*
 * Guides the player to a field object in the intro stage. When spotlighting is on, OnStep starts a
 * spotlight with no target. A coroutine then runs only on the IntroStage and only with a field
 * object: it waits 0.2 seconds, retargets the spotlight to the object, attaches the object's guide
 * ring and sets this step as its QuestHelper. Release stops the coroutine and spotlight and
 * removes the ring.
 */
using System.Collections;
using UnityEngine;

public class TutorialStep_IntroFieldObjectGuide : TutorialStep
{    
    Coroutine _routine;
    FieldObject _fieldObject;    
    /// <summary>
    /// Governs starting, retargeting and stopping the spotlight; the guide ring is attached
    /// regardless.
    /// </summary>
    bool _spot = true;
        
    public TutorialStep_IntroFieldObjectGuide(FieldObject fieldObject, bool spot)
        : base(TutorialStep_Type.FIELDOBJECTGUILDE)
    {
        _spot = spot;
        _fieldObject = fieldObject;
    }

    public override void OnStep()
    {
        base.OnStep();

        if (_spot == true)
        {
            NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.ONCE);
        }

        _routine = Util.StaticCoroutine.DoCoroutine(ProcessResponse());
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
        Clear = true;
        Release();
    }

    public override void Release()
    {
        if (_routine != null)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }        

        if (_spot == true)
        {
            NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        }

        DetachGuideArrow();
    }

    IEnumerator ProcessResponse()
    {
        // On any other stage, or without a field object, the coroutine ends at once and only the
        // untargeted spotlight remains.
        if(GameMain.Instance.mainStage.Equals("IntroStage") && _fieldObject != null)
        {
            yield return YieldInstructionCache.WaitForSeconds(0.2f);
            AttachGuideArrow(_fieldObject);
        }
    }

    /// <summary>
    /// 가이드 화살표 표시.
    /// </summary>
    void AttachGuideArrow(FieldObject obj)
    {
        if (obj == null)
        {
            return;
        }

        if (_spot == true)
        {
            NrTSingleton<TutorialManager>.Instance.SpotGuide(obj.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING);
        }

        obj.AttachGuideRingEffect();

        obj.QuestHelper = this;
    }

    /// <summary>
    /// 가이드 화살표 제거.
    /// </summary>
    void DetachGuideArrow()
    {
        if (_fieldObject != null)
        {
            _fieldObject.DettachGuideRingEffect(true);
        }
    }

}
