using DEFINE;
using UnityEngine;

/// <summary>
/// One resource row of the ship repair dialog: the needed amount, the resource icon, the button to
/// buy what is lacking, the check shown when there is enough, the cannon mark (fifth row only),
/// and the resource the row stands for, which its buy button purchases.
/// </summary>
public class ShipRepairController
{
	public UILabel LabelNeed;
	public UISprite SpriteResourceIcon;
	public UIButton ButtonLack;
	public UISprite SpriteCheck;
	public GameObject MarkCannonInfo;
	public GameDefine.eRESOURCE_TYPE resourceType = GameDefine.eRESOURCE_TYPE.MONEY;
}
