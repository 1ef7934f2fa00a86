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
        GameObject control = this.GetGameObject(pEnum);
        if (control != null)
            control.SetActive(is_visible);

        return control;
    }

    /// <summary>
    /// Sets the sprite bound to pEnum to pSpriteName; with isSnap it also takes the sprite's
    /// pixel size.
    /// </summary>
    protected void SetSprite(Enum pEnum, string pSpriteName, bool isSnap)
    {
        UISprite sprite = this.GetControl<UISprite>(pEnum);
        if (sprite == null)
            return;

        sprite.spriteName = pSpriteName;
        if (isSnap)
            sprite.MakePixelPerfect();
    }

    /// <summary>
    /// Sets the sprite bound to pEnum to pSpriteName drawn from atlas (the sprite's own atlas
    /// when null).
    /// </summary>
    protected void SetSprite(Enum pEnum, UIAtlas atlas, string pSpriteName)
    {
        SetSprite(pEnum, atlas, pSpriteName, false);
    }

    /// <summary>
    /// As above; with isSnap it also takes the sprite's pixel size.
    /// </summary>
    protected void SetSprite(Enum pEnum, UIAtlas atlas, string pSpriteName, bool isSnap)
    {
        UISprite sprite = this.GetControl<UISprite>(pEnum);
        if (sprite == null)
            return;

        // The atlas is set before the name so the sprite is resolved in it.
        if (atlas != null)
            sprite.atlas = atlas;
        sprite.spriteName = pSpriteName;
        if (isSnap)
            sprite.MakePixelPerfect();
    }

    /// <summary>
    /// Adds pDelegate to the click (or change) list of the T bound to pEnum, with param (when given)
    /// as the value of the called method's first argument.
    /// </summary>
    protected void BindEvent<T>(Enum pEnum, EventDelegate pDelegate, object param = null) where T : Component
    {
        T control = this.GetControl<T>(pEnum);
        if (control == null || pDelegate == null)
            return;

        if (param != null && pDelegate.parameters != null && pDelegate.parameters.Length > 0)
            pDelegate.parameters[0] = new EventDelegate.Parameter(param);

        if (control is UIButton)
            EventDelegate.Add((control as UIButton).onClick, pDelegate);
        else if (control is UIToggle)
            EventDelegate.Add((control as UIToggle).onChange, pDelegate);
        else if (control is UISlider)
            EventDelegate.Add((control as UISlider).onChange, pDelegate);
        else if (control is UIInput)
            EventDelegate.Add((control as UIInput).onChange, pDelegate);
    }

    #region Tooltip

    /// <summary>
    /// Shows a text tooltip (title and description, text keys unless marked localized) while
    /// pControl is hovered, pinned at pivot.
    /// </summary>
    protected void SetTooltip(UIWidget pControl, string titleStr, string descStr, Datas.eHelpPivot tooltipPivot = Datas.eHelpPivot.RIGHT, bool titleLocale = false, bool descLocale = false)
    {
        if (pControl == null)
            return;

        // Hover events need a collider; one matching the widget is added only when none exists.
        if (pControl.gameObject.GetComponent<BoxCollider>() == null)
        {
            BoxCollider col = pControl.gameObject.AddComponent<BoxCollider>();
            col.size = pControl.localSize;
            col.center = NGUIMath.GetPivotOffset2(pControl.pivot) * -Vector2.one * pControl.localSize * 0.5f;
        }

        System.Collections.Generic.List<ToolTipData> datas = new System.Collections.Generic.List<ToolTipData>();
        datas.Add(new ToolTipData(titleStr, descStr, string.Empty, pControl, tooltipPivot, ToolTipData.BGType.Normal, 0, Vector2.zero, titleLocale, descLocale));
        GuideToolTip tooltip = new GuideToolTip(datas, pControl);
        UIEventListener.Get(pControl.gameObject).onTooltip = tooltip.OnTooltip;
    }

    #endregion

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

        // The collider comes from the plain item tooltip; the handler is then replaced by one
        // pinned with offset.
        HelpFormManager.SetSpriteTooltip(sprite, kind);
        ItemToolTip tooltip = new ItemToolTip(kind, sprite, offset);
        UIEventListener.Get(sprite.gameObject).onTooltip = tooltip.OnTooltip;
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

        // The atlas is set before the name so the sprite is resolved in it.
        if (atlas != null)
            sprite.atlas = atlas;
        sprite.spriteName = iconName;

        HelpFormManager.SetSpriteTooltip(sprite, kind);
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
