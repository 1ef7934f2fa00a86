using System;

/// <summary>
/// Marks a member of a form's Components enum with the type of the component its child carries
/// (a button, an input, a grid row, ...).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class CompValueTypeAttribute : Attribute
{
    public readonly Type ValueType;

    public CompValueTypeAttribute(Type valueType)
    {
        ValueType = valueType;
    }
}
