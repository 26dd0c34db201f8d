/*
 * Exception type for drawing canvas errors, offering the usual constructor set: message, message
 * with inner exception, a parameterless form whose message is read from application settings, and
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace ValvaRia.Draw.Core
{
    [Serializable]
    public class DrawingCanvasException : Exception
    {
        public DrawingCanvasException(string message) : base(message)
        {
        }

        public DrawingCanvasException(string message, Exception innerException) : base(message, innerException)
        {
        }

        //Default value in case the exception happens
        public DrawingCanvasException() : base(Properties.Settings.Default.UnknownException)
        {
        }

        protected DrawingCanvasException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
