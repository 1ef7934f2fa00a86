/*
 * Tutorial step for fleet organization with two modes. Mode 0 starts nothing and waits for
 * ClearStep from outside; mode 1 runs CoTradeStep, which one frame after OnStep inspects the open
 * TradeCityFreightDlg and either clears at once when the fleet is already full or points a finger
 * guide and a tracking spot guide at the dialog's first item. Release stops the spot guide, closes
 * GuideArrowDlg and kills the coroutine, and OnClear runs it before setting Clear.
 */
using UnityEngine;
using System.Collections;
using DEFINE;

public class TutorialStep_UnitOrganization : TutorialStep
{
    /// <summary>
    /// Expected to be 0 or 1; any other value starts no coroutine and adds no offset in
    /// AttachGuide.
    /// </summary>
    int _mode;

    Coroutine _routine;

    public TutorialStep_UnitOrganization(int mode = 0)
        : base(TutorialStep_Type.UNIT_ORGANIZATION, false)
    {
        //mode 0 : fleet top OR item add
        //mode 1 : trade city freight
        _mode = mode;
    }

    public override void OnStep()
    {
        base.OnStep();

        if (0 == _mode)
        {
            //do nothing. fleet top OR item add
        }
        else if(1 == _mode)
        {
            _routine = Util.StaticCoroutine.DoCoroutine(CoTradeStep());
        }
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }
        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type septype, string value1, string value2)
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
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        DetachGuide();

        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    void AttachGuide(GameObject go)
    {
        GuideArrowDlg dlg = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
        if (null != dlg)
        {
            dlg.transform.SetLayersRecursively(go.layer);
            // Offset starts at the target's BoxCollider center, or zero without one, then shifts
            // left by 150; mode 0 also drops by 25. E.g. center (10, 5, 0) in mode 1 gives (-140,
            // 5, 0).
            Vector3 offset = Vector3.zero;
            BoxCollider col = go.GetComponent<BoxCollider>();
            if (null != col)
            {
                offset = col.center;
            }

            if (0 == _mode)
            {
                offset += new Vector3(-150.0f, -25.0f, 0.0f);
            }
            else if(1 == _mode)
            {
                offset += new Vector3(-150.0f, 0.0f, 0.0f);
            }

            dlg.Guide(go, offset, 0.0f, GuideArrowDlg.CloseCondition.CLICK_NONE, GuideArrowDlg.MODE.FINGER);
        }
    }

    void DetachGuide()
    {
        UIFormManager.Instance.CloseUIForm<GuideArrowDlg>("GuideArrowDlg");
    }

    IEnumerator CoTradeStep()
    {
        yield return null;
        //수송함대 편성.
        TradeCityFreightDlg dlg = UIFormManager.Instance.FindUIForm<TradeCityFreightDlg>("TradeCityFreightDlg");
        // With no freight dialog open nothing happens and the step waits for an outside ClearStep.
        if (null != dlg)
        {
            bool check = dlg.AlreadyMax();
            if (check)
            {
                // A fleet already at maximum needs no guidance, so the step clears straight away.
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.UNIT_ORGANIZATION, string.Empty, string.Empty);
            }
            else
            {
                GameObject firstitem = dlg.GetFirstItemSlider();
                GameObject firstitembutton = dlg.GetFirstItem();
                if (null != firstitem)
                {
                    //튜토리얼 손가락 UI 부착
                    AttachGuide(firstitembutton);
                    //함대 배치 클릭시 화살표 표시부
                    NrTSingleton<TutorialManager>.Instance.SpotGuide(firstitem, SpotGuide.FOLLOW_TYPE.TRACKING, false);
                }
            }
        }
    }
}
