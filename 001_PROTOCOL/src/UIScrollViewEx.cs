using UnityEngine;

/// <summary>
/// The scroll view of the game's grids (InfinityGrid and the dialogs' lists): the game's snapping
/// scroll view, with its content bounds and press state open to the grid code.
/// </summary>
public class UIScrollViewEx : UIScrollViewND
{
    /// <summary>
    /// Bounds of the content, computed once and kept until ReCalcBounds or InvalidateBounds.
    /// </summary>
    public Bounds _Bounds
    {
        get { return this.bounds; }
    }

    /// <summary>
    /// True while the view is pressed.
    /// </summary>
    public bool _Pressed
    {
        get { return this.mPressed; }
    }

    /// <summary>
    /// Measures the content again, after rows were added, removed or moved.
    /// </summary>
    public void ReCalcBounds()
    {
        this.InvalidateBounds();
        this.mBounds = this.bounds;
    }
}
