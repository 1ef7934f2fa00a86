/// <summary>
/// Grid row data holding the single mail title passed to the constructor.
/// </summary>
public class GridItem_MailInfo : InfinityGridItemInfo
{
    public IMailTitle title;

    public GridItem_MailInfo(IMailTitle title)
    {
        this.title = title;
    }
}
