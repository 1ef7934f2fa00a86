/// <summary>
/// Derives from WatchDetail1Dlg without adding any members.
/// </summary>
public class WatchDetail2Dlg : WatchDetail1Dlg
{
    public WatchDetail2Dlg()
    {
    }
}
