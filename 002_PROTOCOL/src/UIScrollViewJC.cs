/*
 * A scroll view that pulls its content back along its movement axis after a release and on each
 * momentum-move notification. If the content is larger than the visible panel on that axis, it
 * uses RestrictWithinBounds. If it is smaller, a SpringPanel on the panel is aimed so that the
 * content's top edge (vertical) or left edge (horizontal) meets the clip region. The momentum
 * handler is subscribed in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class UIScrollViewJC : UIScrollView
{
	public UIScrollViewJC()
	{
	}

	private void Awake()
	{
		this.onMomentumMove += new UIScrollView.OnDragNotification(this.OnMomentumMove);
	}

	private void OnDestroy()
	{
		this.onMomentumMove -= new UIScrollView.OnDragNotification(this.OnMomentumMove);
	}

	public override void Press(bool pressed)
	{
		base.Press(pressed);
		if (!pressed)
		{
			// Releasing runs the same snapping as a momentum step, so the content settles right
			// away.
			this.OnMomentumMove();
		}
	}

	public void OnMomentumMove()
	{
		if (this.movement == UIScrollView.Movement.Vertical)
		{
			if (this.bounds.size.y > this.panel.GetViewSize().y)
			{
				RestrictWithinBounds(false, false, true, false);
			}
			else
			{
				SpringPanel springPanel = this.panel.GetComponent<SpringPanel>();
				if (springPanel == null)
				{
					springPanel = this.panel.gameObject.AddComponent<SpringPanel>();
				}
				// Only the spring's y target is set, so its x keeps what it held. With the content
				// top at 50 and the clip top at 100, the offset is +50 and the panel springs 50
				// units up.
				Vector3 topOffset = this.CalculateMaxConstrainOffset(this.bounds.max);
				Vector3 topTarget = base.transform.localPosition + topOffset;
				topTarget.x = Mathf.Round(topTarget.x);
				topTarget.y = Mathf.Round(topTarget.y);
				springPanel.target.y = topTarget.y;
				springPanel.strength = this.springStrength;
				springPanel.enabled = true;
			}
		}
		else
		{
			if (this.movement == UIScrollView.Movement.Horizontal)
			{
				if (this.bounds.size.x > this.panel.GetViewSize().x)
				{
					RestrictWithinBounds(false, true, false, false);
				}
				else
				{
					SpringPanel springPanel2 = this.panel.GetComponent<SpringPanel>();
					if (springPanel2 == null)
					{
						springPanel2 = this.panel.gameObject.AddComponent<SpringPanel>();
					}
					Vector3 leftOffset = this.CalculateMinConstrainOffset(this.bounds.min);
					Vector3 leftTarget = base.transform.localPosition + leftOffset;
					leftTarget.x = Mathf.Round(leftTarget.x);
					leftTarget.y = Mathf.Round(leftTarget.y);
					springPanel2.target.x = leftTarget.x;
					springPanel2.strength = this.springStrength;
					springPanel2.enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Returns how far the content must move so its max corner meets the clip region's max corner.
	/// finalClipRegion holds the center in x,y and the size in z,w. When soft border padding is on,
	/// the clip corner is pulled in by the softness.
	/// </summary>
	public virtual Vector3 CalculateMaxConstrainOffset(Vector2 max)
	{
		Vector4 finalClipRegion = this.panel.finalClipRegion;
		float halfWidth = finalClipRegion.z * 0.5f;
		float halfHeight = finalClipRegion.w * 0.5f;
		Vector2 contentMax = new Vector2(max.x, max.y);
		Vector2 clipMax = new Vector2(finalClipRegion.x + halfWidth, finalClipRegion.y + halfHeight);
		if (this.panel.softBorderPadding && this.panel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			clipMax.x -= this.panel.clipSoftness.x;
			clipMax.y -= this.panel.clipSoftness.y;
		}
		Vector2 offset = Vector2.zero;
		offset.x -= contentMax.x - clipMax.x;
		offset.y -= contentMax.y - clipMax.y;
		return offset;
	}

	/// <summary>
	/// Mirror of the max version for the min corner. With clip center x 0, width 200 and content
	/// min x -150, clipMin.x is -100 and the offset is +50.
	/// </summary>
	public virtual Vector3 CalculateMinConstrainOffset(Vector2 min)
	{
		Vector4 finalClipRegion = this.panel.finalClipRegion;
		float halfWidth = finalClipRegion.z * 0.5f;
		float halfHeight = finalClipRegion.w * 0.5f;
		Vector2 contentMin = new Vector2(min.x, min.y);
		Vector2 clipMin = new Vector2(finalClipRegion.x - halfWidth, finalClipRegion.y - halfHeight);
		if (this.panel.softBorderPadding && this.panel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			clipMin.x += this.panel.clipSoftness.x;
			clipMin.y += this.panel.clipSoftness.y;
		}
		Vector2 offset = Vector2.zero;
		offset.x -= contentMin.x - clipMin.x;
		offset.y -= contentMin.y - clipMin.y;
		return offset;
	}
}
