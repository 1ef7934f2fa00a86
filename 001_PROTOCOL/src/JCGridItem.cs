using UnityEngine;

/// <summary>
/// One row of a JCUIGrid. The dialog hands it a GridItemData through SetData; the row binds its
/// controls first if it has not yet, then shows the data in OnData. GridHeight is the height the
/// grid lays the row out with (the row's measured height while it is 0).
/// </summary>
public class JCGridItem : UIItem
{
    public float GridHeight = 0f;

    public void SetData(GridItemData data)
    {
        BindItem();
        OnData(data);
    }

    protected virtual void OnData(GridItemData data)
    {
    }

    /// <summary>
    /// Rows bind their button to this.
    /// </summary>
    protected virtual void OnClick()
    {
    }
}
