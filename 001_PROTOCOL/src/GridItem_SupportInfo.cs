/// <summary>
/// Row data of GridItem_Support: the support type, which resource the row is for (1 to 4), and
/// the guild object it supports (kind, level, field object id).
/// </summary>
public class GridItem_SupportInfo : InfinityGridItemInfo
{
    public int _resourcetype;
    public int _resourcekind;
    public int _supportobj_kind;
    public int _supportobj_level;
    public long _fieldobjectid;

    public GridItem_SupportInfo(int resourcetype, int resourcekind, int supportobj_kind, int supportobj_level, long fieldobjectid)
    {
        _resourcetype = resourcetype;
        _resourcekind = resourcekind;
        _supportobj_kind = supportobj_kind;
        _supportobj_level = supportobj_level;
        _fieldobjectid = fieldobjectid;
    }
}
