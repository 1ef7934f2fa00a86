/*
 * Data-free marker attribute that may be applied only to fields.
 */
using System;

namespace ValtaNix.Net.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class NonSerializedFieldAttribute : Attribute 
    {
        public NonSerializedFieldAttribute() { }
    }
}
