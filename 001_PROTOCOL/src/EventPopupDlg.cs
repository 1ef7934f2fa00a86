/*
 * A small popup with a close button, a backdrop collider that also closes it, and a button that
 * requests the package shop list and then closes the popup.
 */
using DEFINE;
using UnityEngine;

public class EventPopupDlg : UIForm
{
  public enum Components
  {
    Button_x,
    Button_01,
    Back_Collider
  }

  public override void BindUIControls()
  {
    base.BindUIControls();
    this.BindControl<Components>();
  }

  public override void BindUIEvents()
  {
    this.BindEvent<UIButton>(Components.Button_x, new EventDelegate.Callback(this.OnClick_Close));
    // Tapping the backdrop closes the popup the same way the close button does.
    this.BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(this.OnClick_Close));
    this.BindEvent<UIButton>(Components.Button_01, new EventDelegate.Callback(this.OnClick_GoGoldShop));
  }

  public override void Init()
  {
    base.Init();
  }

  public override void Open()
  {
    base.Open();
  }

  private void Update()
  {
  }

  private void OnClick_GoGoldShop()
  {
    // Requests the package list with the shop type cast from -1 and tags the request with the
    // event-popup entry route.
    NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ((GameDefine.eSHOP_TYPE) (-1), PackageShop.PAYMENT_LOG_ENTRY_ROUTE.EVENT_POPUP);
    this.Close();
  }

  private void OnClick_Close()
  {
    this.Close();
  }
}
