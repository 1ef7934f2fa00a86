/*
 * A spacer grid item whose height comes from its data. It resizes its background sprite to that
 * height and moves the sprite by the data's offset.
 */
using UnityEngine;

public class GridItem_EmptyData : GridItemData
{
    public float Height;
    public int offset;
    public GridItem_EmptyData(float height)
    {
        Height = height;
    }

}
public class GridItem_Empty : JCGridItem
{
    // **** components
    enum Components
    {
        Bg,
    }

    public UISprite lineSprite;

    private GridItem_EmptyData mData;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        lineSprite = GetControl<UISprite>(Components.Bg);
    }

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        var d = data as GridItem_EmptyData;
        if (d != null)
        {
            mData = d;

            // GridHeight is set from the data so the grid can lay out this spacer. The sprite's
            // width is kept and only its height is changed, with the float truncated to int, so
            // 12.7 becomes 12.
            GridHeight = mData.Height;
            lineSprite.SetDimensions(lineSprite.width, (int)GridHeight);
            // The offset is used as the local Y position, while X and Z stay at 0.
            lineSprite.transform.localPosition = new Vector3(0, mData.offset);
        }
    }
}
