// Written from its callers: the extension window frames, by index.
public static class DEF3DUI
{
    public enum WND
    {
        FRAME = 0,
        FRAME1 = 1,
        FRAME2 = 2,
    }
}
