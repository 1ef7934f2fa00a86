/*
 * Number keys 1 to 4 show and hide the two example scroll dialogs.
 */
using UnityEngine;


public class UIExampleTest : MonoBehaviour {
    
  void Update () {

    // Each key is checked on its own, so keys pressed in the same frame all take effect in order.
    if (Input.GetKeyDown(KeyCode.Alpha1))
    {
      UIFormManager.Instance.GetUIForm<ExampleCenterScrollDlg>("ExampleCenterScrollDlg")
        .Show();
    }
    if (Input.GetKeyDown(KeyCode.Alpha2))
    {
      UIFormManager.Instance.GetUIForm<ExampleCenterScrollDlg>("ExampleCenterScrollDlg")
        .Hide();
    }
    if (Input.GetKeyDown(KeyCode.Alpha3))
    {
      UIFormManager.Instance.GetUIForm<ExampleNormalScrollDlg>("ExampleNormalScrollDlg")
        .Show();
    }
    if (Input.GetKeyDown(KeyCode.Alpha4))
    {
      UIFormManager.Instance.GetUIForm<ExampleNormalScrollDlg>("ExampleNormalScrollDlg")
        .Hide();
    }
  }
}
