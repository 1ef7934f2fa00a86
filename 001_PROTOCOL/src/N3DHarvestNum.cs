/*
 * Pops up a "+N" amount with a resource icon, using a position tween and two alpha fades. The
 * object hides itself once the position tween finishes. Init leaves it hidden, and each
 * ShowResourceCount call shows it and restarts every tween.
 */
using UnityEngine;

public class N3DHarvestNum : UIForm
{
	public enum Components
	{
		Label_Number,
		Sprite_Icon,
		ResourceCount,
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();

		IsStatic = true;

		// Added once in Init, so every later showing ends with the object turned off when the
		// movement tween completes.
		GetControl<TweenPosition>(Components.ResourceCount).AddOnFinished(() => 
		{
			gameObject.SetActive(false);
		});

		gameObject.SetActive(false);
	}

	public void ShowResourceCount( DEFINE.GameDefine.eRESOURCE_TYPE type, int collect, float scale = 1.0f, float duration = 0.8f, float durationOffset = 0.2f )
	{
		gameObject.SetActive( true );
		
		// The scale is applied to all three axes of the moving object, e.g. 1.5 enlarges the icon
		// and the number together.
		GetControl<TweenPosition>(Components.ResourceCount).transform.localScale = new Vector3( scale, scale, scale );
		// The tween is reset before playing so that a repeated call restarts from the start
		// position instead of resuming.
		GetControl<TweenPosition>(Components.ResourceCount).ResetToBeginning();
		GetControl<TweenPosition>(Components.ResourceCount).duration = duration;
		GetControl<TweenPosition>(Components.ResourceCount).Play( true );
		
		GetControl<TweenAlpha>(Components.Sprite_Icon).ResetToBeginning();
		// The fades run longer than the movement. With the defaults, movement takes 0.8 s and each
		// fade takes 0.8 + 0.2 = 1.0 s.
		GetControl<TweenAlpha>(Components.Sprite_Icon).duration = duration + durationOffset;
		GetControl<TweenAlpha>(Components.Sprite_Icon).Play( true );
		
		GetControl<TweenAlpha>(Components.Label_Number).ResetToBeginning();
		GetControl<TweenAlpha>(Components.Label_Number).duration = duration + durationOffset;
		GetControl<TweenAlpha>(Components.Label_Number).Play( true );

		// A collect value of 250 shows "+250". The icon sprite name comes from the resource type.
		SetText( Components.Label_Number, string.Format( "+{0}", collect.ToString() ) );
		SetSprite( Components.Sprite_Icon, type.GetItemSpriteName() );
	}
}
