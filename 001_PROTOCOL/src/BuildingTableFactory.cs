/// <summary>
/// Territory building kinds of the factories; B_MISSILE_FACTORY is kind 24, the cannon forge whose
/// headup is ForgeCannonHeadupDlg.
/// </summary>
public class BuildingTableFactory
{
    public enum eKIND
    {
        B_MISSILE_FACTORY = 24,
    }
}
