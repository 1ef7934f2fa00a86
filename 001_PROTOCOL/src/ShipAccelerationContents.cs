/*
 * Plain holder grouping the sprite, labels and buttons of one buff entry; it has no behaviour.
 */
using UnityEngine;

public class ShipAccelerationContents
{
	public UISprite BuffSprite;

	public UILabel BuffName;

	public UILabel ItemNum;

	public UIButton UseButton;

	public UIButton BuyButton;

	public UILabel LabelDescription;
}
