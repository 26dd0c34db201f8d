/*
 * A property attribute that records a field's start index and length in a text line, its alignment
 * (left by default), an optional format and further flags. It only stores these values for the
 * code that reads them.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    [AttributeUsage(AttributeTargets.Property)]
    public class TextSpecificSizeAttribute : Attribute
    {
        public int Length { get; set; }

        public int StartIndex { get; set; }

        public string Format { get; set; }

        public DateTime? MinValue { get; set; }

        public CommonExtensions.Align Align { get; set; }

        public bool IgnoredByDefault { get; set; }

        public bool CanBeUnlimited { get; set; }

        public TextSpecificSizeAttribute(int startIndex, int length, CommonExtensions.Align align = CommonExtensions.Align.Left)
        {
            StartIndex = startIndex;
            Length = length;
            Align = align;
        }

        /// <summary>
        /// This constructor works like the first one but also sets Format.
        /// </summary>
        public TextSpecificSizeAttribute(int startIndex, int length, string format, CommonExtensions.Align align = CommonExtensions.Align.Left)
        {
            StartIndex = startIndex;
            Format = format;
            Length = length;
            Align = align;
        }
    }
}
