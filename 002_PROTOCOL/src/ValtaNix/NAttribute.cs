/*
 * Two marker attributes identify constant holders: one goes on a class or struct, and one goes on
 * a field with an optional key that loses every "CONST_" when set.
 */
using System;

namespace ValtaNix
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class ConstObjectAttribute : Attribute {}

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ConstValueAttribute : Attribute
    {
        public ConstValueAttribute(string constKey = "")
        {
            ConstKey = constKey;
        }

        private string _key = string.Empty;
        public string ConstKey
        {
            get { return _key; }
            set 
            {
                _key = value;
                // Replace removes every occurrence, not only a leading one, so "A_CONST_B" becomes
                // "A_B".
                _key = _key.Replace("CONST_", string.Empty);
            }
        }
    }
}
