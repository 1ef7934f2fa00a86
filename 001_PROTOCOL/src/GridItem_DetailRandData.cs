/*
 * Holds a DetailRand row's army kind (passed in as tier), its current count, the clamp bounds and
 * the selected flag; minValue defaults to 0.
 */
using DEFINE;
using Datas;

public class GridItem_DetailRandData : GridItemData
{
    public int kind;
    public int value;
    public int maxValue;
    public int minValue;
    public bool selected;

    public GridItem_DetailRandData(OrganizationInfoData datasInfo, bool selected, int tier, int value, int maxValue, GameDefine.eDEPARTURE_SIDE beginPos, int minValue = 0)
    {
        this.kind = tier;
        this.value = value;
        this.maxValue = maxValue;
        this.selected = selected;
        this.minValue = minValue;
    }
}
