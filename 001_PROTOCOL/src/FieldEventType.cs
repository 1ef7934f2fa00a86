using System;

/// <summary>
/// The moments of a field stage that reserved field events fire at; a reservation may name
/// several.
/// </summary>
[Flags]
public enum FieldEventType
{
    eFieldOnStart = 1,
    eFieldOnUpdate = 2,
    eFieldOnClear = 4,
    eFieldOnChangeMainstate = 8,
}
