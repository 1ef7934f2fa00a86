/*
 * Drives the royal society research guide through a MonoBehaviour. All ResearchIndicator instances
 * share one GameObject held in the static _dummy, and it carries a single ResearchHelper
 * component. Help starts the helper's coroutine, which clicks the territory building of kind 17,
 * waits one second and opens RoyalSocietyDlg_2. After another second it selects the category group
 * looked up for the research kind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResearchIndicator : IQuestHelper
{
    private int _royalResearchKind;
    private ResearchHelper _helper;


    public ResearchIndicator(int researchKind) : base(typeof(TerritoryStage))
    {
        // Created only by the first indicator; later ones reuse the same object through the base
        // class's static field.
        if (_dummy == null)
        {
            _dummy = new GameObject("ResearchHelper");
        }

        _royalResearchKind = researchKind;
        // GetComponent is tried first, so repeated constructions do not stack extra helper
        // components.
        _helper = _dummy.GetComponent<ResearchHelper>();
        if (_helper == null)
        {
            _helper = _dummy.AddComponent<ResearchHelper>();
        }
    }

    public override void Help()
    {
        _helper.StartHelp(_royalResearchKind);
    }
}


public class ResearchHelper : MonoBehaviour
{
    public ResearchHelper()
    {
    }


    /// <summary>
    /// The one-second waits give the click and the dialog opening time to take effect before the
    /// next step.
    /// </summary>
    public IEnumerator Help(int kind)
    {
        Move();
        yield return YieldInstructionCache.WaitForSeconds(1.0f);
        OpenDlg();
        yield return YieldInstructionCache.WaitForSeconds(1.0f);
        CategorySelection(kind);
    }

    public void StartHelp(int kind)
    {
        StartCoroutine(Help(kind));
    }

    private void Move()
    {
        TerritoryBuildingController controll = TerritoryController.Instance.GetBuildingController_ByKind(17);
        if (null != controll)
            controll.OnClick();
    }

    private void OpenDlg()
    {
        UIFormManager.Instance.OpenUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root", true);
    }

    private void CategorySelection(int kind)
    {
        Datas.RoyalsocietyUiInfoData royalSocietyUiInfo = Datas.RoyalsocietyUiInfo.Find(kind);
        RoyalSocietyDlg dlg = UIFormManager.Instance.GetUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root");
        dlg.ClickCategory(royalSocietyUiInfo.Group);
    }
}
