/*
 * Plain data holder: a name and a list of string entries.
 */
using System.Collections.Generic;

namespace fastJSON
{
    public sealed class DatasetSchema
    {
        public string Name;
        public List<string> Info;
    }
}
