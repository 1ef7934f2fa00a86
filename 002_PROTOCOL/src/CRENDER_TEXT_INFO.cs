/*
 * Text rendering settings, defaulting to size 12, line spacing 6, no shadow, a zero rect and no
 * font.
 */
using UnityEngine;

public class CRENDER_TEXT_INFO
{
    public Font cFont;
    public int i32FontSize;
    public int i32LineSpace;
    public bool bShadow;
    public Rect stRect = new Rect(0, 0, 0, 0);
    public CRENDER_TEXT_INFO()
    {
        this.i32FontSize = 12;
        this.i32LineSpace = 6;
        this.bShadow = false;
    }
}
