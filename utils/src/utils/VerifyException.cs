/*
 * Parameterless exception type that MyAssert.Verify throws when its condition is false.
 */
using System;

namespace utils
{
    public class VerifyException : ApplicationException
    {
        public VerifyException(): base()
        { }
    }
}
