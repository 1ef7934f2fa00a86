/*
 * Points a guide arrow at the main BM button and, once that arrow is gone, at the second child
 * button if the child buttons are showing. Help stops any earlier run first, so one indicator
 * drives only one guiding coroutine at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CallDropBoxIndicator : IQuestHelper
{
    Coroutine           _coroutine = null;

    public CallDropBoxIndicator() : base(typeof(TerritoryStage)) { }


    public override void Help()
    {
        if (_coroutine != null)
        {
            GameMain.Instance.StopCoroutine(_coroutine);
            _coroutine = null;
        }

        _coroutine = GameMain.Instance.UpdateCoroutine(CoFocus());
    }

    private IEnumerator CoFocus()
    {
        MainBmButtonDlg dlg = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");
        dlg.CloseChildButton();

        GameObject dropbox = SetBmButtonGuide(dlg, "Bm_MainButton");

        if (dropbox == null)
            yield break;

        // The second arrow is placed only after no GuideArrowDlg remains under the main button,
        // which orders the two-step guide.
        while(dropbox.GetComponentInChildren<GuideArrowDlg>() != null)
            yield return null;

        if (dlg.IsShowChildButton())
            SetBmButtonGuide(dlg, "Bm_Button_2");
    }

    /// <summary>
    /// Returns the object it guided to, or null when either dialog or the named object is missing,
    /// so the caller can stop.
    /// </summary>
    private GameObject SetBmButtonGuide(MainBmButtonDlg mainBmButtonDlg, string attachObjectName)
    {
        GuideArrowDlg dlg = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");

        if (mainBmButtonDlg == null || dlg == null)
            return null;

        GameObject dropbox = null;
        dropbox = mainBmButtonDlg.GetGameObject(attachObjectName);

        if (dropbox == null)
            return null;

        dlg.Guide(dropbox, new Vector3(0.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_BM);
        return dropbox;
    }
    
}
