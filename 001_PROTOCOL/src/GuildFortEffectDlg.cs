/*
 * Shows a fort effect popup with seven level and detail label pairs. Open, Close, Set and UIUpdate
 * only call the base form or do nothing.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using UnityEngine;


public class GuildFortEffectDlg : UIForm
{
  public enum Components
  {
    Back_Collider,
    Button_X,

    /// <summary>
    /// These labels are bound but never written here, so their text comes from the form itself.
    /// </summary>
    Label_Lv1,
    Label_Lv1Detail,
    Label_Lv2,
    Label_Lv2Detail,
    Label_Lv3,
    Label_Lv3Detail,
    Label_Lv4,
    Label_Lv4Detail,
    Label_Lv5,
    Label_Lv5Detail,
    Label_Lv6,
    Label_Lv6Detail,
    Label_Lv7,
    Label_Lv7Detail,
  }

  public GuildFortEffectDlg()
  {
  }

  public override void Init()
  {
    base.Init();
  }

  public override void BindUIControls()
  {
    base.BindUIControls();
    BindControl<Components>();
  }

  public override void BindUIEvents()
  {
    base.BindUIEvents();
    // Both the X button and the background collider close the popup; only X plays the click sound.
    BindEvent<UIButton>(Components.Button_X, () => Click_X());
    BindEvent<UIButton>(Components.Back_Collider, () => OnClick_EmptySpace());
  }

  public override void Open()
  {
    base.Open();
  }

  public override void Close()
  {
    base.Close();
  }

  public void Set()
  {
  }

  public override void UIUpdate()
  {
    base.UIUpdate();
  }

  // 버튼 이벤트

  void Click_X()
  {
    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    Close();
  }

  void OnClick_EmptySpace()
  {
    Close();
  }
}
