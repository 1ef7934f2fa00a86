using UnityEngine;
using PROTOCOL;
using GameLogic.Field;
using ValtaNix;

/////////////////////////////////////////////////////////////
/// <desc>
/// 사용자가 선택한 UI 정보를 전달하기 위한 목적으로 사용됨.
/// </desc>
/////////////////////////////////////////////////////////////
public class MainFieldSelectDlgSelector : MonoBehaviour
{
    /// <summary>
    /// Carries the selector for the object this component is attached to.
    /// </summary>
    public MainFieldSelectDlg.Selector selector;
}
