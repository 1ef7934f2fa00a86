/*
 * An empty grid item info type that adds nothing to InfinityGridItemInfo.
 */
using UnityEngine;

public class GridItem_BottmoChatInfo : InfinityGridItemInfo
{

}
