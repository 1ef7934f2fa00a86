using UnityEngine;

/// <summary>
/// On release the content settles against one edge. Content longer than the view is kept inside it,
/// and shorter content springs to the top for vertical lists and to the left for horizontal ones.
/// </summary>
public class UIScrollViewJC : UIScrollView
{
	public UIScrollViewJC()
	{
	}

	private void Awake()
	{
		// Paired with the removal in OnDestroy. An equal delegate on the same target and method
		// removes this one.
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
			// Settles the content as soon as the finger lifts, without waiting for momentum.
			this.OnMomentumMove();
		}
	}

	public void OnMomentumMove()
	{
		bool flag = this.movement == UIScrollView.Movement.Vertical;
		if (flag)
		{
			// Content taller than the view is only pulled back inside. Shorter content is pinned
			// to the top edge below.
			bool flag2 = this.bounds.size.y > this.panel.GetViewSize().y;
			if (flag2)
			{
				RestrictWithinBounds(false, false, true, false);
			}
			else
			{
				SpringPanel springPanel = this.panel.GetComponent<SpringPanel>();
				bool flag3 = (springPanel == null);
				if (flag3)
				{
					springPanel = this.panel.gameObject.AddComponent<SpringPanel>();
				}
				Vector3 vector = this.CalculateMaxConstrainOffset(this.bounds.max);
				Vector3 vector2 = base.transform.localPosition + vector;
				vector2.x = Mathf.Round(vector2.x);
				vector2.y = Mathf.Round(vector2.y);
				// Only the y target is written; the spring's x target stays as it was. The value
				// is rounded to whole units.
				springPanel.target.y = vector2.y;
				springPanel.strength = this.springStrength;
				springPanel.enabled = true;
			}
		}
		else
		{
			// Unrestricted and custom movement get no settling here.
			bool isHorizontal = this.movement == UIScrollView.Movement.Horizontal;
			if (isHorizontal)
			{
				bool flag4 = this.bounds.size.x > this.panel.GetViewSize().x;
				if (flag4)
				{
					RestrictWithinBounds(false, true, false, false);
				}
				else
				{
					SpringPanel springPanel2 = this.panel.GetComponent<SpringPanel>();
					bool flag5 = (springPanel2 == null);
					if (flag5)
					{
						springPanel2 = this.panel.gameObject.AddComponent<SpringPanel>();
					}
					Vector3 vector3 = this.CalculateMinConstrainOffset(this.bounds.min);
					Vector3 vector4 = base.transform.localPosition + vector3;
					vector4.x = Mathf.Round(vector4.x);
					vector4.y = Mathf.Round(vector4.y);
					// Only the x target is written. It aligns the left edge of the content with
					// the left edge of the clip.
					springPanel2.target.x = vector4.x;
					springPanel2.strength = this.springStrength;
					springPanel2.enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Returns clip top-right minus max. For a clip centred at y 0 with height 400 (edge 200) and
	/// max.y 150, offset.y is 50. Soft clip with softness 4 moves the edge to 196, giving 46.
	/// </summary>
	public virtual Vector3 CalculateMaxConstrainOffset(Vector2 max)
	{
		Vector4 finalClipRegion = this.panel.finalClipRegion;
		float num = finalClipRegion.z * 0.5f;
		float num2 = finalClipRegion.w * 0.5f;
		Vector2 v = new Vector2(max.x, max.y);
		Vector2 v2 = new Vector2(finalClipRegion.x + num, finalClipRegion.y + num2);
		bool flag = this.panel.softBorderPadding && this.panel.clipping == UIDrawCall.Clipping.SoftClip;
		if (flag)
		{
			v2.x -= this.panel.clipSoftness.x;
			v2.y -= this.panel.clipSoftness.y;
		}
		Vector2 vector = Vector2.zero;
		vector.x -= v.x - v2.x;
		vector.y -= v.y - v2.y;
		return vector;
	}

	/// <summary>
	/// Returns clip bottom-left minus min. For a clip centred at x 0 with width 600 (edge -300) and
	/// min.x -250, offset.x is -50.
	/// </summary>
	public virtual Vector3 CalculateMinConstrainOffset(Vector2 min)
	{
		Vector4 finalClipRegion = this.panel.finalClipRegion;
		float num = finalClipRegion.z * 0.5f;
		float num2 = finalClipRegion.w * 0.5f;
		Vector2 v = new Vector2(min.x, min.y);
		Vector2 v2 = new Vector2(finalClipRegion.x - num, finalClipRegion.y - num2);
		bool flag = this.panel.softBorderPadding && this.panel.clipping == UIDrawCall.Clipping.SoftClip;
		if (flag)
		{
			v2.x += this.panel.clipSoftness.x;
			v2.y += this.panel.clipSoftness.y;
		}
		Vector2 vector = Vector2.zero;
		vector.x -= v.x - v2.x;
		vector.y -= v.y - v2.y;
		return vector;
	}
}
