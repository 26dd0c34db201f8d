/*
 * Exception that carries a ValvariaProjectError category, so callers can branch on ErrorType
 * instead of reading the message.
 */
using System;

namespace Valvaria.Project.ErrorHandling
{
    public class ValvariaProjectException : Exception
    {
        public ValvariaProjectException(ValvariaProjectError errorType)
        {
            ErrorType = errorType;
        }

        public ValvariaProjectException(string msg, ValvariaProjectError errorType)
            : base(msg)
        {
            ErrorType = errorType;
        }

        public ValvariaProjectError ErrorType { get; }
    }
}
