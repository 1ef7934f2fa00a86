using UnityEngine;

/// <summary>
/// Marks an enum field whose value is a set of flags, so the inspector shows it as a mask.
/// </summary>
public class EnumFlagAttribute : PropertyAttribute
{
}
