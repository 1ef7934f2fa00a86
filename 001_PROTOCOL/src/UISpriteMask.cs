/*
 * Sprite that copies the sprite name of a UISprite on its parent and draws extra geometry.
 * OnUpdate looks for the parent sprite until one is found, then keeps the names in sync. OnFill
 * draws the base sprite, then fills again with the full sprite rect and its border-inset rect in
 * texture coordinates, and reports the added vertices to onPostFill.
 */
using UnityEngine;
using System.Collections.Generic;
public class UISpriteMask : UISprite {

	UISprite parentSprite;
	public UISpriteMask()
	{

	}
	
	// Use this for initialization
	protected override void Awake () {
		base.Awake();
	}
	
	// Use this for initialization
	protected override void OnStart ()
	{
		base.OnStart();
	}
	
	protected override void OnUpdate()
	{
		base.OnUpdate();

		if (parentSprite == null)
		{
			SearchParentUISprite();
		}
		
		if (parentSprite != null)
		{
			if (spriteName != parentSprite.spriteName)
			{
				spriteName = parentSprite.spriteName;
			}
		}
	}
	private void SearchParentUISprite()
	{
		if (transform.parent == null) return;

		parentSprite = transform.parent.GetComponent<UISprite>();
	}

	public override void OnFill (List<Vector3> verts, List<Vector2> uvs, List<Color> cols)
	{
		base.OnFill(verts, uvs, cols);

		var tex = mainTexture;

		if (tex == null)
			return;

		if (mSprite == null)
			mSprite = atlas.GetSprite(spriteName);

		if (mSprite == null)
			return;

		Rect inner = new Rect(mSprite.x, mSprite.y, mSprite.width, mSprite.height);
		// Inset by the borders. For example, a 64x64 sprite at (0,0) with 8-unit borders gives
		// (8,8) with size 48x48.
		Rect outer = new Rect(mSprite.x + mSprite.borderLeft, mSprite.y + mSprite.borderTop,
			mSprite.width - mSprite.borderLeft - mSprite.borderRight,
				mSprite.height - mSprite.borderBottom - mSprite.borderTop);

		Rect uv1Rect = NGUIMath.ConvertToTexCoords(inner, tex.width, tex.height);

			outer = NGUIMath.ConvertToTexCoords(outer, tex.width, tex.height);

			// Vertex count before the extra fill, so onPostFill receives the start of the added
			// vertices.
			int offset = verts.Count;

			Fill(verts, uvs, cols, uv1Rect, outer);

		if (onPostFill != null)
			onPostFill(this, offset, verts, uvs, cols);

	}
	
	protected override void OnDisable()
	{
		base.OnDisable();
	}
}
