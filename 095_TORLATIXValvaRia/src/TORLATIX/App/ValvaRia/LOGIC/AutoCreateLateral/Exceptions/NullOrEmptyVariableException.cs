/*
 * Exception naming one variable. Joining a single element gives the variable itself, and a null
 * variable is joined as empty text.
 */
using System;

namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Exceptions
{
    public class NullOrEmptyVariableException : Exception
    {
        public NullOrEmptyVariableException() : base() { }
        public NullOrEmptyVariableException(string variable)
            : base($"Variable {string.Join("\n", new [] { variable })} is null or empty.") { }
    }
}
