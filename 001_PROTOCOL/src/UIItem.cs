using System;
using UnityEngine;

/// <summary>
/// Base of the small UI parts that live inside a dialog: grid rows, extension-window rows and
/// icons. It uses the control helpers of UIForm and binds its own controls once, on Awake or on
/// the first data set, whichever comes first: BindControls, then BindEvents.
/// </summary>
public class UIItem : UIForm
{
    public override void Awake()
    {
        base.Awake();

        BindItem();
    }

    /// <summary>
    /// Runs BindControls and BindEvents once; later calls do nothing.
    /// </summary>
    public void BindItem()
    {
        if (this.isBindControl)
            return;

        BindUIControls();
        BindControls();
        BindEvents();
    }

    public virtual void BindControls()
    {
    }

    protected virtual void BindEvents()
    {
    }

    /// <summary>
    /// Shows or hides the control bound to pEnum and returns its object, or null when the slot is
    /// empty.
    /// </summary>
    protected new GameObject SetActive(Enum pEnum, bool is_visible)
    {
        GameObject obj = this.GetGameObject(pEnum);
        if (obj != null)
            obj.SetActive(is_visible);

        return obj;
    }

    #region Item tooltip

    /// <summary>
    /// Adds the item tooltip of kind to a sprite whose icon is already set.
    /// </summary>
    protected void SetSpriteTooltip(UISprite sprite, int kind)
    {
        if (sprite == null)
            return;

        HelpFormManager.SetSpriteTooltip(sprite, kind);
    }

    /// <summary>
    /// Adds the item tooltip of kind to a sprite whose icon is already set, pinned with offset.
    /// </summary>
    protected void SetSpriteTooltip(UISprite sprite, int kind, Vector2 offset)
    {
        if (sprite == null)
            return;

        SetItemTooltip(sprite, sprite.spriteName, kind, offset);
    }

    /// <summary>
    /// Sets the sprite bound to pEnum to iconName (in atlas when given) and adds the item tooltip
    /// of kind to it.
    /// </summary>
    protected void SetSpriteTooltip(Enum pEnum, string iconName, int kind, UIAtlas atlas)
    {
        UISprite sprite = this.GetControl<UISprite>(pEnum);
        if (sprite == null)
            return;

        if (atlas != null)
            sprite.atlas = atlas;

        SetItemTooltip(sprite, iconName, kind, Vector2.zero);
    }

    /// <summary>
    /// Sets the sprite bound to spriteEnum to iconName (in atlas when given); the tooltip of kind
    /// opens from the button bound to buttonEnum, placed at the sprite.
    /// </summary>
    protected void SetSpriteTooltip(Enum spriteEnum, Enum buttonEnum, string iconName, int kind, UIAtlas atlas)
    {
        UISprite sprite = this.GetControl<UISprite>(spriteEnum);
        if (sprite == null)
            return;

        if (atlas != null)
            sprite.atlas = atlas;
        sprite.spriteName = iconName;

        GameObject button = this.GetGameObject(buttonEnum);
        if (button == null)
            return;

        ItemToolTip tooltip = new ItemToolTip(kind, sprite, Vector2.zero);
        UIEventListener.Get(button).onTooltip = tooltip.OnTooltip;
    }

    #endregion
}
