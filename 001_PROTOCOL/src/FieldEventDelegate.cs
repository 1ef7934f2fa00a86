/*
 * Bundles an int callback with event flags and a value; IsFlaged tests flags bitwise.
 */
using System;

public class FieldEventDelegate
{
    public Action<int> OnEvent;

    public FieldEventType FireFlag;

    public int Value;

    public bool IsFlaged(FieldEventType flag)
    {
        return (this.FireFlag & flag) != 0;
    }
}
