/*
 * Points the guide arrow and spotlight at an item, or at its use button, in MainItemDlg, opening
 * the dialog if needed. The item kind is the constructor's value when positive, otherwise the
 * recommended quest's condition value. USE_BUTTON mode looks the button up at once. ITEM mode
 * waits a few frames, scrolls the dialog to the item with SpringToPanel, and locates the control
 * only in OnSpringFinished. Whenever the dialog or the target is missing, the current guide is
 * reset.
 */
using System.Collections;
using UnityEngine;
using static Util;

public class TutorialStep_ItemGuide : TutorialStep
{
    public enum GUIDE_TYPE
    {
        ITEM,
        USE_BUTTON,
    }

    GUIDE_TYPE _guidetype;
    int _itemkind;

    /// <summary>
    /// The defaults give ITEM mode with the quest-derived kind.
    /// </summary>
    public TutorialStep_ItemGuide(GUIDE_TYPE _type = GUIDE_TYPE.ITEM, int itemkind = 0)
        : base(TutorialStep_Type.ITEMGUIDE)
    {
        _guidetype = _type;
        _itemkind = itemkind;
    }

    public override void OnStep()
    {
        base.OnStep();

        var dlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
        if (dlg == null)
        {
            dlg = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg");
        }

        if (dlg != null)
        {
            // Without a recommended quest neither mode runs, and the step shows nothing.
            if (NrTSingleton<QuestManager>.Instance.RecommandQuest != null)
            {
                GameObject useButton = null;
                switch (_guidetype)
                {
                    case GUIDE_TYPE.ITEM:
                        {
                            StaticCoroutine.DoCoroutine(FindControlByKind());
                            break;
                        }

                    case GUIDE_TYPE.USE_BUTTON:
                        {                            
                            // Example: an itemkind of 0 falls back to the quest's ConditionValue,
                            // while an itemkind of 5 targets kind 5 directly.
                            int kind = (_itemkind > 0) ? _itemkind : NrTSingleton<QuestManager>.Instance.RecommandQuest.Info.ConditionValue;
                            useButton = dlg.FindUseButtonByKind(kind);
                            if (useButton != null)
                            {
                                AttachGuideArrowToObject(useButton.gameObject);
                                NrTSingleton<TutorialManager>.Instance.SpotGuide(useButton.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING);
                            }
                            else
                            {
                                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                            }

                            break;
                        }
                }
            }
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }
    }

    IEnumerator FindControlByKind()
    {
        yield return null;

        var dlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
        if (dlg == null)
        {
            yield return null;
            dlg = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg");
        }

        yield return null;

        int kind = (_itemkind > 0) ? _itemkind : NrTSingleton<QuestManager>.Instance.RecommandQuest.Info.ConditionValue;
        // The guide is placed from the callback rather than here, after the panel has finished
        // scrolling.
        dlg.SpringToPanel(kind, OnSpringFinished);
    }

    void OnSpringFinished()
    {
        // The dialog is looked up again, since it can close while the panel is scrolling.
        var dlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
        if (dlg == null)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        int kind = (_itemkind > 0) ? _itemkind : NrTSingleton<QuestManager>.Instance.RecommandQuest.Info.ConditionValue;
        var itemControl = dlg.FindControlByKind(kind);
        if (itemControl != null)
        {
            AttachGuideArrowToObject(itemControl.gameObject);
            NrTSingleton<TutorialManager>.Instance.SpotGuide(itemControl.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING);
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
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
        Clear = true;
        Release();
    }

    public override void Release()
    {
        // Removes both the arrow and the spotlight placed by either mode.
        DetachGuideArrow();
    }
    
    void AttachGuideArrowToObject(GameObject target)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(target);
    }

    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }
}
