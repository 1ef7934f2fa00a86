/// <summary>
/// Holds one set of repair-cost widgets (need label, icon, check sprite, shortage button) plus the
/// resource type it shows.
/// </summary>
public class CarrierRepairController
{
    public UILabel LabelNeed;
    public UISprite SpriteResourceIcon;
    public UISprite SpriteCheck;
    public UIButton ButtonLack;
    public DEFINE.GameDefine.eRESOURCE_TYPE resourceType;

    public CarrierRepairController()
    {
    }

    public void InitCarrierRepairController()
    {
        resourceType = DEFINE.GameDefine.eRESOURCE_TYPE.NONE;
    }
}
