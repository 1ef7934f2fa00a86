/*
 * Parameterless exception type, visible only within its assembly, with no message of its own.
 */
using System;

namespace SQLITE
{
    class NotExcutedQueryException : Exception
    {
        public NotExcutedQueryException()
        {
        }
    }
}
