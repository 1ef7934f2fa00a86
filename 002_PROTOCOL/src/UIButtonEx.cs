/*
 * Extends UIButton so click callbacks can find the firing button through the static current, which
 * is set only while onClick runs. OnClick fires once per button, and OnPress fires onClick on
 * press-down.
 */
using System;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Extension")]
public class UIButtonEx : UIButton
{
    /// <summary>
    /// Callbacks can read this through UIButtonEx.current while they execute.
    /// </summary>
    public System.Object data;      // object for passed instance in callback
    public static UIButtonEx current;

    protected override void OnClick()
    {
        if (option != ButtonOptions.OnClick)
            return;

        if (calledOnClick)
            return;

        if (isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }

        // Set even when the button is disabled, so a later click is also ignored.
        calledOnClick = true;
    }

    protected override void OnPress(bool isPressed)
    {
        base.OnPress(isPressed);

        if (option != ButtonOptions.OnMouseDown)
            return;

        // Fires on the press, not the release; isEnabled is not checked on this path.
        if (isPressed)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}
