/*
 * Hands out form identifiers numbered from a shared static counter that starts at zero.
 */
using System;
public struct UIFormID
{
    public int instID;
    private static int genID;

    private static UIFormID GenerationKey(Type type)
    {
        UIFormID result = new UIFormID();
        result.instID = UIFormID.genID++;
        return result;
    }
}
