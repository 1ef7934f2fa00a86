/*
 * Grid item whose data hook only passes the data to the base class.
 */
using ValtaNix;
using UnityEngine;

public class GridItem_AtkOrganScrollView : JCGridItem
{
    protected override void OnData(GridItemData data)
    {
        base.OnData(data);
    }
}
