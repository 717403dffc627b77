/*
 * Exception type with only the two base-class constructors and no extra state.
 */
using System;

namespace Snail.DOS
{
    public class PrivilegeException : Exception
    {
        public PrivilegeException()
        {
        }

        public PrivilegeException(string message) : base(message)
        {
        }
    }
}
