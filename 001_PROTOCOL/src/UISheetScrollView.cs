/*
 * Makes the scroll view measure its content from the child UIBlockGrid's blocksBounds. The child
 * search happens only on the first call, so when no grid is found the bounds stay at the default
 * empty value.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Custom by Bramedex/Table Scroll View")]
public class UISheetScrollView : UIScrollView
{
    protected UIBlockGrid m_myBlockGrid;
    protected bool m_checked;

    public override Bounds bounds
    {
        get
        {
            if (!this.m_myBlockGrid)
            {
                if (!this.m_checked)
                    this.m_myBlockGrid = base.GetComponentInChildren<UIBlockGrid>();
                this.m_checked = true;
            }
            return this.m_myBlockGrid ? this.m_myBlockGrid.blocksBounds : default(Bounds);
        }
    }
}
