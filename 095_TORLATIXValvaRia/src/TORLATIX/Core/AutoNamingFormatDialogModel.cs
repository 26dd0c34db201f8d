/*
 * One grid row of the format editor: literal text, or a field key written in braces.
 */
using System;

namespace TORLATIX.Core
{
    internal class AutoNamingFormatDialogModel
    {
        internal enum FormatItemType
        {
            Text,
            Field
        }

        public FormatItemType Type { get; set; }
        public string Value { get; set; }
    }
}
