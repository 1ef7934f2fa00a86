/*
 * Texture widget that pushes an extra UV rect position to the material's _MainTex1 offset and
 * rebuilds its panel membership when its color or scale changes. OnStart records the starting
 * values, and OnUpdate compares against them each frame. InvalidateEx forces the same re-add on
 * demand.
 */
using UnityEngine;

public class UITextureEx : UITexture
{
    private Rect oldRect;
    private Color oldColor;
    private Vector3 oldScale;

    /// <summary>
    /// Only x and y are written to the material; the width and height are not used here.
    /// </summary>
    [HideInInspector][SerializeField] Rect uv1Rect = new Rect(0f, 0f, 1f, 1f);

    protected override void OnStart()
    {
        base.OnStart();

        oldRect = uv1Rect;
        oldColor = mColor;
        oldScale = transform.localScale;
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (null != material && oldRect != uv1Rect)
        {
            if (material.HasProperty("_MainTex1"))
                material.SetTextureOffset("_MainTex1", new Vector2(uv1Rect.x, uv1Rect.y));

            oldRect = uv1Rect;
        }

        if(null != panel)
            if(oldColor != mColor || oldScale != transform.localScale)
            {
                oldColor = mColor;
                oldScale = transform.localScale;

                if(null != panel)
                {
                    // The widget leaves its panel and CreatePanel adds it again.
                    panel.RemoveWidget(this);
                    panel = null;
                }

                CreatePanel();
            }
    }
    /// <summary>
    /// Force the widget to be re-added to its panel.
    /// </summary>
    public void InvalidateEx()
    {
        if (panel != null)
        {
            panel.RemoveWidget(this);
            panel = null;
        }

        CreatePanel();
    }
}
