// Part of the platform SDK that is not in the project, written from the SDK files beside it: the
// named arguments of one native call, sent as one JSON string.
using System;
using System.Collections.Generic;
using PrivateDradevo.SimpleJSON;

namespace PrivateDradevo
{
    public class DradevoMethodArguments
    {
        readonly JSONClass arguments = new JSONClass();

        public void AddString(string key, string value)
        {
            arguments[key] = value;
        }

        /// <summary>Numbers and booleans go as JSON literals, an enum as its number.</summary>
        public void AddPrimative<T>(string key, T value)
        {
            object v = value;
            if (v is bool)
                arguments[key].AsBool = (bool)v;
            else if (v is Enum)
                arguments[key].AsLong = Convert.ToInt64(v);
            else if (v is float || v is double)
                arguments[key].AsDouble = Convert.ToDouble(v);
            else
                arguments[key].AsLong = Convert.ToInt64(v);
        }

        public void AddList<T>(string key, IEnumerable<T> values)
        {
            JSONArray array = new JSONArray();
            if (values != null)
            {
                foreach (T value in values)
                    array.Add(value == null ? null : value.ToString());
            }
            arguments[key] = array;
        }

        public string ToJsonString()
        {
            return arguments.ToString();
        }
    }
}
