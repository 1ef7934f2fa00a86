/*
 * Highlights one main-screen button, chosen by DLG_TYPE, with a guide arrow, and has no required
 * start stage because the base gets null. Each case looks up a named object in the bottom dialog,
 * or in the top dialog for the lord portrait. It passes that object to GuideArrowDlg with a close
 * condition matching the button. Afterwards the top dialog's menu is opened automatically. Missing
 * dialogs are tolerated: the target stays null, or the arrow is skipped when GuideArrowDlg is
 * absent.
 */
using UnityEngine;


/// <summary>
/// 개별 다이알로그들 강조 그 뿐
/// </summary>
public class DlgIndicator : IQuestHelper
{
    /// <summary>
    /// Each value maps to one case in Help, which has its own object name and close condition.
    /// </summary>
    public enum DLG_TYPE
    {
        DLG_CONVERT,
        DLG_INVENTORY,
        DLG_MAIL,
        DLG_QUEST,
        DLG_LORD,
        DLG_GUILD,
        DLG_MISSION,
    }

    private DLG_TYPE    _type;

    public DlgIndicator(DLG_TYPE type) : base(null)
    {
        _type = type;
    }

    public override void Help()
    {
        MainBottomDlg dlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
        MainTopDlg topDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
        switch (_type)
        {
            case DLG_TYPE.DLG_CONVERT:
                {
                    GameObject gObject = null;

                    // When the bottom dialog is missing, gObject stays null and is still handed to
                    // Guide; the other cases behave the same way.
                    if (dlg != null)
                        gObject = dlg.GetGameObject("Button_Convert");
                    
                    GuideArrowDlg guide = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
                    if(guide != null)
                        guide.Guide(gObject, new Vector3(0.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_CONVERT);
                }
                break;
            case DLG_TYPE.DLG_INVENTORY:
                {
                    GameObject gObject = null;

                    if (dlg != null)
                        gObject = dlg.GetGameObject("Button_Item");

                    GuideArrowDlg guide = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
                    if (guide != null)
                        guide.Guide(gObject, new Vector3(0.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_INVENTORY);
                 }
                break;
            case DLG_TYPE.DLG_MAIL:
                {
                    GameObject gObject = null;
                    if (dlg != null)
                        gObject = dlg.GetGameObject("Button_Mail");

                    GuideArrowDlg guide = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
                    if (guide != null)

                        guide.Guide(gObject, new Vector3(0.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_MAIL);

                }
                break;
            case DLG_TYPE.DLG_QUEST:
                {
                    GameObject gObject = null;
                    if (dlg != null)
                        gObject = dlg.GetGameObject("TalkBox");

                    GuideArrowDlg guide = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
                    // The quest talk box gets an x offset of 135, while every other case passes a
                    // zero offset.
                    if (guide != null)
                        guide.Guide(gObject, new Vector3(0.0f + 135.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_QUESTLINE);
                }
                break;
            case DLG_TYPE.DLG_LORD:
                {
                    GameObject gObject = null;
                    // The lord portrait is looked up in the top dialog, not the bottom one, and
                    // its Guide call passes 180.0f where the other cases pass 0.0f.
                    if (topDlg != null)
                        gObject = topDlg.GetGameObject("Button_UserPortrait");
                    
                    GuideArrowDlg guide = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
                    if (guide != null)
                        guide.Guide(gObject, new Vector3(0.0f, 0.0f, 0.0f), 180.0f, GuideArrowDlg.CloseCondition.CLICK_LORD);

                }
                break;
            case DLG_TYPE.DLG_GUILD:
                {
                    GameObject gObject = null;
                    if (dlg != null)
                        gObject = dlg.GetGameObject("Button_Guild");

                    GuideArrowDlg guide = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
                    if (guide != null)
                        guide.Guide(gObject, new Vector3(0.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_GUILD);

                }
                break;
            case DLG_TYPE.DLG_MISSION:
                {
                    GameObject gObject = null;
                    if (dlg != null)
                        gObject = dlg.GetGameObject("Button_Marigold");

                    GuideArrowDlg guide = UIFormManager.Instance.GetUIForm<GuideArrowDlg>("GuideArrowDlg", "UI Root");
                    if (guide != null)
                        guide.Guide(gObject, new Vector3(0.0f, 0.0f, 0.0f), 0.0f, GuideArrowDlg.CloseCondition.CLICK_MISSION);
                }
                break;
        }

        // Runs after every case, so the top menu is opened whether or not an arrow was placed.
        if (topDlg != null)
            topDlg.ShowMenu_Auto();
    }
}
