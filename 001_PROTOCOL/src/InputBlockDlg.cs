/*
 * A static form at panel depth 2000 whose only bound control is a BoxCollider, which
 * GetDummyPosObject hands out.
 */
using UnityEngine;

public class InputBlockDlg : UIForm
{
    public InputBlockDlg()
    {
    }

    /// <summary>
    /// Sets IsStatic and the depth without calling base.Init.
    /// </summary>
    public override void Init()
    {
        IsStatic = true;
        SetPanelDepth(2000);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public BoxCollider GetDummyPosObject()
    {
        // Returns null when no BoxCollider is bound under DummyPosObject.
        BoxCollider dummy = GetControl<BoxCollider>(Components.DummyPosObject);
        if (dummy != null)
            return dummy;

        return null;
    }

    public enum Components
    {
        DummyPosObject = 0,
    }
}
