using System;

/// <summary>
/// Marks a member of a row's Components enum with the name of the child object it stands for.
/// BindControl finds the children by the member names; the attribute records the name beside them.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ComponentAttribute : Attribute
{
    public readonly string Name;

    public ComponentAttribute(string name)
    {
        Name = name;
    }
}
