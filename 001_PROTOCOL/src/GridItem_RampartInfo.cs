/// <summary>
/// Row data of GridItem_RampartList: the rampart's place in the guild's unplaced list and its
/// field object id.
/// </summary>
public class GridItem_RampartInfo : InfinityGridItemInfo
{
    public int _index;
    public long _fieldobjectid;

    public GridItem_RampartInfo(int index, long fieldobjectid)
    {
        _index = index;
        _fieldobjectid = fieldobjectid;
    }
}
