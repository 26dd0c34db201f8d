/*
 * Routes text and message lookups to host functions when they are given and otherwise formats the
 * default text locally; Txt and Msg differ only in which host function they call.
 */
using System;

namespace ValvaRia.API.Shared.Bridges
{
    /// <summary>
    /// Bridge to the host's text translation. Without host functions the default text is
    /// formatted with its arguments.
    /// </summary>
    public class VXV1Translation
    {
        private readonly Func<string, string, string, object[], string> _txtFunc;
        private readonly Func<string, string, string, object[], string> _msgFunc;

        /// <summary>
        /// With no host functions both Txt and Msg fall back to Format.
        /// </summary>
        public VXV1Translation()
        {
        }

        public VXV1Translation(Func<string, string, string, object[], string> txtFunc,
            Func<string, string, string, object[], string> msgFunc,
            Func<string, string, string, object[], string> tipFunc)
        {
            _txtFunc = txtFunc;
            _msgFunc = msgFunc;
        }

        public string Txt(string className, string key, string defaultText, params object[] args)
        {
            return _txtFunc != null ? _txtFunc(className, key, defaultText, args) : Format(defaultText, args);
        }

        public string Msg(string className, string key, string defaultText, params object[] args)
        {
            return _msgFunc != null ? _msgFunc(className, key, defaultText, args) : Format(defaultText, args);
        }

        private static string Format(string text, object[] args)
        {
            // Without arguments the text comes back unchanged, braces included; with arguments
            // string.Format fills the placeholders, e.g. "{0} found" with 3 gives "3 found", and a
            // malformed placeholder throws FormatException.
            return args == null || args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
