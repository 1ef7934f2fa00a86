/*
 * Holds one ship-upgrade resource row's UI references and resource type. InitShipUpgradeController
 * resets only the type, to its enum default.
 */
using DEFINE;
using UnityEngine;

public class ShipUpgradeController
{
    public UISprite ResourceIcon;
    public UILabel LabelNeed;
    public UISprite SpriteCheck;
    public UIButton ButtonLack;
    public GameObject MarkCannonInfo;
    public DEFINE.GameDefine.eRESOURCE_TYPE resourceType;

    public ShipUpgradeController() { }

    public void InitShipUpgradeController()
    {
        resourceType = default(DEFINE.GameDefine.eRESOURCE_TYPE);
    }
}
