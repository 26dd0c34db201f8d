/*
 * Exception whose message is a header followed by each given pattern on its own line.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Exceptions
{
    public class InvalidVariablePatternException : Exception
    {
        public InvalidVariablePatternException() : base() { }
        public InvalidVariablePatternException(IEnumerable<string> patterns)
            : base($"Invalid variable patterns:\n\n{string.Join("\n", patterns)}") { }
    }
}
