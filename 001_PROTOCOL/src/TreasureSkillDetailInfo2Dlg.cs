/*
 * Reuses TreasureSkillDetailInfoDlg unchanged under a separate form type.
 */
using UnityEngine;

public class TreasureSkillDetailInfo2Dlg : TreasureSkillDetailInfoDlg
{

}
