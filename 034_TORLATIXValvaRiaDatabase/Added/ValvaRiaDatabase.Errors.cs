using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
    public static partial class ValvaRiaDatabase
    {
        /// <summary>
        /// An error whose text the caller hands in (a resource text such as ResCommon's), with no
        /// number of its own.
        /// </summary>
        internal static TORLATIXGeneralException GenerateError(string className, string functionName, string text, Exception inner = null)
        {
            var ex = ExceptionHandling.CreateException(AssemblyInfo[0] + "." + className, functionName, 0, text, inner);
            ex.Severity = (int)ExceptionSeverity.Low;
            return ex;
        }
    }
}
