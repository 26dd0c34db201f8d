using System;

namespace TORLATIX.Core
{
    /// <summary>
    /// The product's general exception: a text with the assembly/class it was raised in, an error
    /// number, a severity (1 = fatal, see ProgressNotification) and the text parameters of the message.
    /// </summary>
    [Serializable]
    public partial class TORLATIXGeneralException : Exception
    {
        public TORLATIXGeneralException() : this("", null) { }

        public TORLATIXGeneralException(string text) : this(text, null) { }

        public TORLATIXGeneralException(string text, Exception inner) : base(text, inner)
        {
            Text = text;
            AssemblyName = "";
            Location = "";
            Module = "";
        }

        /// <summary>Message text as given (not formatted with TextParams).</summary>
        public string Text { get; set; }

        /// <summary>"assembly.class" the exception was raised in.</summary>
        public string AssemblyName { get; set; }

        /// <summary>Same as AssemblyName plus the function: "assembly.class.function".</summary>
        public string Location { get; set; }

        /// <summary>Function the exception was raised in.</summary>
        public string Module { get; set; }

        public int Number { get; set; }

        public int Severity { get; set; }

        public object[] TextParams { get; set; }

        /// <summary>Text to show in a dialog instead of Text, when set.</summary>
        public string DialogMessage { get; set; }
    }

    /// <summary>Creates TORLATIXGeneralException objects (used through Core.GenerateError and directly).</summary>
    public static partial class ExceptionHandling
    {
        public static TORLATIXGeneralException CreateException(string location, string functionName, int number, string text, Exception inner = null)
        {
            return new TORLATIXGeneralException(text, inner)
            {
                AssemblyName = location,
                Module = functionName,
                Location = location + "." + functionName,
                Number = number
            };
        }
    }
}
