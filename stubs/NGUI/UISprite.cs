// NGUI stand-in: sprites and textures. UIAtlas holds a list of named sprite rectangles and the
// material/texture they sit on; UISprite keeps an atlas and a sprite name (plus fill amount and
// grey state) and looks its rectangle up; UITexture keeps a texture of its own. Geometry is filled
// only where the game asks for it (OnFill); nothing is drawn.
// Written from the game's callers; only what they use.
using System.Collections.Generic;
using UnityEngine;

/// <summary>One sprite's rectangle in its atlas texture, in pixels, with its border sizes.</summary>
[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x = 0;
	public int y = 0;
	public int width = 0;
	public int height = 0;
	public int borderLeft = 0;
	public int borderRight = 0;
	public int borderTop = 0;
	public int borderBottom = 0;
}

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

	/// <summary>The sprite of that name, or null when the atlas has none.</summary>
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; i++)
		{
			UISpriteData s = spriteList[i];
			if (s != null && s.name == name) return s;
		}
		return null;
	}
}

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	[SerializeField] float mFillAmount = 1f;
	[SerializeField] bool mGray = false;
	[System.NonSerialized] protected UISpriteData mSprite;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set
		{
			if (mAtlas == value) return;
			mAtlas = value;
			mSprite = null;
		}
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set
		{
			if (mSpriteName == value) return;
			mSpriteName = value;
			mSprite = null;
		}
	}

	/// <summary>How much of a filled sprite shows, 0 to 1.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// <summary>Drawn in greyscale when set.</summary>
	public bool gray
	{
		get { return mGray; }
		set { mGray = value; }
	}

	public override Material material
	{
		get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
		set { }
	}

	public override Texture mainTexture
	{
		get { Material m = material; return m != null ? m.mainTexture : null; }
		set { }
	}

	/// <summary>The atlas rectangle of the current sprite name, or null when the atlas has no such sprite.</summary>
	public UISpriteData GetAtlasSprite()
	{
		if (mSprite == null && mAtlas != null) mSprite = mAtlas.GetSprite(mSpriteName);
		return mSprite;
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp != null) SetDimensions(sp.width, sp.height);
	}

	public override void OnFill(List<Vector3> verts, List<Vector2> uvs, List<Color> cols)
	{
		Texture tex = mainTexture;
		UISpriteData sp = GetAtlasSprite();
		if (tex == null || sp == null) return;
		Rect outer = NGUIMath.ConvertToTexCoords(new Rect(sp.x, sp.y, sp.width, sp.height), tex.width, tex.height);
		Rect inner = NGUIMath.ConvertToTexCoords(new Rect(sp.x + sp.borderLeft, sp.y + sp.borderTop,
			sp.width - sp.borderLeft - sp.borderRight, sp.height - sp.borderBottom - sp.borderTop), tex.width, tex.height);
		Fill(verts, uvs, cols, outer, inner);
	}

	/// <summary>Adds one quad covering the widget, mapped to the outer texture rectangle.</summary>
	protected void Fill(List<Vector3> verts, List<Vector2> uvs, List<Color> cols, Rect outer, Rect inner)
	{
		Vector3[] c = localCorners;
		float fill = mFillAmount;
		Vector3 br = new Vector3(Mathf.Lerp(c[0].x, c[3].x, fill), c[3].y, 0f);
		Vector3 tr = new Vector3(Mathf.Lerp(c[1].x, c[2].x, fill), c[2].y, 0f);
		float u1 = Mathf.Lerp(outer.xMin, outer.xMax, fill);
		verts.Add(c[0]); verts.Add(c[1]); verts.Add(tr); verts.Add(br);
		uvs.Add(new Vector2(outer.xMin, outer.yMin));
		uvs.Add(new Vector2(outer.xMin, outer.yMax));
		uvs.Add(new Vector2(u1, outer.yMax));
		uvs.Add(new Vector2(u1, outer.yMin));
		Color col = mColor;
		if (mGray)
		{
			float g = col.r * 0.299f + col.g * 0.587f + col.b * 0.114f;
			col = new Color(g, g, g, col.a);
		}
		for (int i = 0; i < 4; i++) cols.Add(col);
	}
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public override Texture mainTexture
	{
		get
		{
			if (mTexture != null) return mTexture;
			return mMat != null ? mMat.mainTexture : null;
		}
		set { mTexture = value; }
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex != null) SetDimensions(tex.width, tex.height);
	}
}
