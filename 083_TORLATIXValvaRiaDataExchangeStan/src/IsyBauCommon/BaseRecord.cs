/*
 * Maps fixed-width text lines to and from the public properties of derived record classes. Each
 * field's 1-based start column, width, format and alignment come from its
 * TextSpecificSizeAttribute. Reading stores the recognizer's line and number, then slices, trims
 * and converts each field and assigns it through reflection. Writing renders every attributed
 * property into a space-filled buffer of the record width. Problems found while reading never stop
 * parsing; they are collected as translated warning strings exposed through Warnings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    public abstract class BaseRecord
    {
        private const Char EMPTY_CHAR = ' ';
        /// <summary>
        /// Expected width of one line: writing always yields this many characters, and reading
        /// warns on any other length.
        /// </summary>
        private readonly Int32 m_maxLineLength;
        /// <summary>
        /// Grows with every read on this instance and is not cleared here, so a record reused for
        /// several lines keeps the earlier warnings.
        /// </summary>
        private List<String> m_warnings;
        private String m_originalLine;
        private Int32 m_lineNumber;

        private const String CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBauCommon.BaseRecord";

        internal String OriginalLine => m_originalLine;
        internal Int32 OriginalLineNumber => m_lineNumber;
        internal IEnumerable<String> Warnings => m_warnings;

        protected BaseRecord(Int32 maxLineLength)
        {
            m_maxLineLength = maxLineLength;
            m_warnings = new List<String>();
        }

        #region WRITE

        /// <summary>
        /// Handles each attributed property not marked IgnoredByDefault in the order GetProperties
        /// returns. DateTime values are formatted with ToString(format), anything else with
        /// String.Format in the invariant culture, and null as an empty string. The text is sized
        /// with ToStringWithSpecificSize and replaces Length characters at StartIndex - 1; for
        /// StartIndex 5 and Length 3 that is indices 4 to 6.
        /// </summary>
        public virtual String DoWrite()
        {
            Type attrType = typeof(TextSpecificSizeAttribute);
            StringBuilder builder = new StringBuilder(String.Empty.PadLeft(m_maxLineLength), m_maxLineLength);

            IEnumerable<PropertyInfo> properties = GetType().GetProperties().Where(f => f.GetCustomAttributes(typeof(TextSpecificSizeAttribute), true).Length > 0);

            foreach (PropertyInfo propertyInfo in properties)
            {
                TextSpecificSizeAttribute attribute = propertyInfo.GetCustomAttributes(attrType, true).FirstOrDefault() as TextSpecificSizeAttribute;
                if (attribute != null && !attribute.IgnoredByDefault)
                {
                    String format = !String.IsNullOrEmpty(attribute.Format) ? attribute.Format : "{0}";
                    var value = propertyInfo.GetValue(this, null);
                    String valueStr = String.Empty;

                    if (value != null)
                    {
                        if (value is DateTime)
                        {
                            valueStr = ((DateTime)Convert.ChangeType(value, typeof(DateTime))).ToString(format);
                        }
                        else
                        {
                            valueStr = String.Format(CultureInfo.InvariantCulture, format, value);
                        }
                    }

                    valueStr = valueStr.ToStringWithSpecificSize(attribute.Length, EMPTY_CHAR, attribute.Align);

                    Int32 charIndex = attribute.StartIndex - 1;
                    builder.Remove(charIndex, attribute.Length);
                    builder.Insert(charIndex, valueStr);
                }
            }

            // Cutting at the record width keeps the output exactly that long, even if a value
            // longer than its field pushed text past the end.
            return builder.ToString().Substring(0, m_maxLineLength);
        }

        public void DoWrite(IFileStreamWrapper stream)
        {
            stream.WriteLine(DoWrite());
        }

        #endregion

        #region READ

        /// <summary>
        /// Keeps the raw line and its number before parsing, so OriginalLine and OriginalLineNumber
        /// describe the source even when fields fail to convert.
        /// </summary>
        public virtual void DoRead(LineTypeRecognizer recognizer)
        {
            m_originalLine = recognizer.Line;
            m_lineNumber = recognizer.LineNumber;
            DoRead(recognizer.Line, recognizer.LineNumber);
        }

        private void DoRead(String line, Int32 lineNumber)
        {
            Type attrType = typeof(TextSpecificSizeAttribute);
            IEnumerable<PropertyInfo> properties = GetType().GetProperties().Where(
                f => f.GetCustomAttributes(typeof(TextSpecificSizeAttribute), true).Length > 0 && f.CanWrite);

            // A wrong length only adds a warning; the same line is still parsed.
            if (line.Length != m_maxLineLength)
            {
                m_warnings.Add(Translation.Txt(CLASS_NAME, "RowLengthWarning", "Line {0}: The row length [{1}] is different than expected [{2}]", lineNumber, line.Length, m_maxLineLength));
            }

            foreach (PropertyInfo propertyInfo in properties)
            {
                TextSpecificSizeAttribute attribute = propertyInfo.GetCustomAttributes(attrType, true).FirstOrDefault() as TextSpecificSizeAttribute;

                if (attribute != null && !attribute.IgnoredByDefault)
                {
                    // Padding to the record width lets a short line be sliced without Substring
                    // running past its end, so missing columns read as blanks. A longer line is
                    // not shortened, so a CanBeUnlimited field takes everything from its start
                    // column to the true end of the line.
                    String value = line.PadRight(m_maxLineLength);
                    value = attribute.CanBeUnlimited ?
                        value.Substring(attribute.StartIndex - 1) : value.Substring(attribute.StartIndex - 1, attribute.Length);
                    value = value.Trim();

                    // An all-blank field leaves the property at the value it already had; nothing
                    // is assigned.
                    if (!String.IsNullOrEmpty(value))
                    {
                        Object parsedValue = GetSafeValue(propertyInfo.PropertyType, value, attribute, lineNumber);

                        propertyInfo.SetValue(this, parsedValue, null);
                    }
                }
            }
        }

        /// <summary>
        /// The property must be public and carry the attribute, otherwise GetProperty yields null
        /// or First throws. Exactly Length characters are removed at StartIndex - 1 before the
        /// value goes in, so result must reach that far. A CanBeUnlimited value longer than Length
        /// is inserted whole and the line grows; for Length 10 and a 14-character value the line
        /// gets 4 characters longer.
        /// </summary>
        public void SetTextInResult(String propertyName, ref String result)
        {
            PropertyInfo info = GetType().GetProperty(propertyName);
            TextSpecificSizeAttribute attribute = info.GetCustomAttributes(typeof(TextSpecificSizeAttribute), true).First() as TextSpecificSizeAttribute;
            var value = info.GetValue(this, null);
            String format = !String.IsNullOrEmpty(attribute.Format) ? attribute.Format : "{0}";
            String valueStr = String.Empty;

            if (value != null)
            {
                if (value is DateTime)
                {
                    valueStr = ((DateTime)Convert.ChangeType(value, typeof(DateTime))).ToString(format);
                }
                else
                {
                    valueStr = String.Format(CultureInfo.InvariantCulture, format, value);
                }
            }

            valueStr = valueStr.Trim();
            Int32 charIndex = attribute.StartIndex - 1;
            result = result.Remove(charIndex, attribute.Length);
            if (attribute.CanBeUnlimited && valueStr.Length > attribute.Length)
            {
                result = result.Insert(charIndex, valueStr.ToStringWithSpecificSize(valueStr.Length));
            }
            else
            {
                result = result.Insert(charIndex, valueStr.ToStringWithSpecificSize(attribute.Length, EMPTY_CHAR, attribute.Align));
            }
        }

        /// <summary>
        /// Parses one named field from the recognizer's line the same way as the full read, but
        /// ignores IgnoredByDefault and CanWrite, and leaves OriginalLine and the warnings about
        /// length untouched. A blank field leaves the property unchanged.
        /// </summary>
        public void SetPropertyValueFromText(String propertyName, LineTypeRecognizer recognizer)
        {
            PropertyInfo info = GetType().GetProperty(propertyName);
            TextSpecificSizeAttribute attribute = info.GetCustomAttributes(typeof(TextSpecificSizeAttribute), true).First() as TextSpecificSizeAttribute;

            String value = recognizer.Line.PadRight(m_maxLineLength);
            value = attribute.CanBeUnlimited ?
                    value.Substring(attribute.StartIndex - 1) : value.Substring(attribute.StartIndex - 1, attribute.Length);
            value = value.Trim();

            if(String.IsNullOrEmpty(value))
            {
                return;
            }

            Object parsedValue = GetSafeValue(info.PropertyType, value, attribute, recognizer.LineNumber);

            info.SetValue(this, parsedValue, null);
        }

        /// <summary>
        /// Nullable types are converted as their underlying type, and strings pass through
        /// unchanged. A DateTime must match attr.Format exactly in the invariant culture; otherwise
        /// null is returned with no warning. Every other type goes through Convert.ChangeType. If
        /// that conversion fails, a warning naming the line, start column, value and expected type
        /// is added and null is returned.
        /// </summary>
        private Object GetSafeValue(Type property, string value, TextSpecificSizeAttribute attr, Int32 lineNumber)
        {
            Object parsedValue = null;
            Type type = Nullable.GetUnderlyingType(property) ?? property;

            if (type == typeof(String))
            {
                parsedValue = value;
            }
            else if (type == typeof(DateTime))
            {
                DateTime dt;
                if (DateTime.TryParseExact(value, attr.Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                {
                    parsedValue = dt;
                }
            }
            else
            {
                try
                {
                    parsedValue = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    m_warnings.Add(Translation.Txt(CLASS_NAME, "RowConvertTypeWarning", "Line {0},{1}: The value '{2}' cannot be imported. Expected type - {3}", lineNumber, attr.StartIndex, value, type.Name));
                    return null;
                }
            }
            return parsedValue;
        }

        #endregion
    }
}
