/// <summary>
/// A static form at panel depth 2000, like InputBlockDlg but without any bound controls.
/// </summary>
public class InputBlockDlg2 : UIForm
{
    public InputBlockDlg2()
    {
    }

    public override void Init()
    {
        IsStatic = true;
        SetPanelDepth(2000);
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }
}
