/*
 * Marker attribute, at most one per field or property; it carries no data.
 */
using System;

namespace fastJSON
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class JsonIgnoreAttribute : Attribute
    {
    }
}
