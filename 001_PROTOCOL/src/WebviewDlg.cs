/*
 * Binds its single label control to the status field; the event binding and Open add nothing
 * beyond the base form, and Url and Button are not read here.
 */
using System;

public class WebviewDlg : UIForm
{
    enum Components : int
    {
        Text = 0  // Type : UILabel
    }

    UILabel status;

    UIButton Button;

    string Url = "http://www.naver.com";

    public WebviewDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        status = this.GetControl<UILabel>(Components.Text);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Open()
    {
        base.Open();      

    }
}
