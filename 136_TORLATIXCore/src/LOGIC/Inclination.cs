/*
 * Parses an inclination measurement text file into header fields and a list of X/Y points. Load
 * reads the file line by line. Before a line starting with "Values..." each trimmed line is
 * matched case-insensitively against "Name:" prefixes and its remainder is stored; after it, every
 * line is a "x;y" point. Numbers go through ToDecimal, which rewrites '.' or ',' to the current
 * culture's decimal separator captured at the start of Load, so files written with either
 * separator parse. The properties only expose the parsed fields and can also be set directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TORLATIX.Core.LOGIC
{
    public class Inclination
    {
        /// <summary>
        /// Holder for one sample. X is the first semicolon-separated column and Y the second, both
        /// rounded to 10 decimal places.
        /// </summary>
        public class Point
        {
            public decimal m_X;
            public decimal m_Y;
        }

        private bool m_values;// Define which is header and which is real value
        /// <summary>
        /// The current culture's decimal separator, set by Load and read by ToDecimal. It is null
        /// before the first Load, and ToDecimal then rewrites nothing.
        /// </summary>
        private string m_globalSeparator;
        private System.DateTime? m_date;
        private string m_visa;
        private string m_method;
        private string m_location; // Location where the measurement was taken
        private string m_street; // Street where the measurement was taken
        private string m_startManhole; // The start manhole name
        private string m_endManhole; // The end manhole name
        private string m_unit;  // Then unit, should be meters
        private decimal? m_startAltitude; // The start manhole altitude
        private decimal? m_endAltitude; // The end manhole altitude
        private decimal? m_startOffset; // The offset from the center of the top of the start manhole to the pipe center
        private decimal? m_endLength; // The pipe length
        private string m_pipeShape; // The pipe shape
        private decimal? m_pipeHeight; // The pipe height
        private decimal? m_pipeWidth; // The pipe width
        private decimal? m_scaleAltitude; // The scale used for altitude points
        private decimal? m_scalePosition; // The scale used for position points
        /// <summary>
        /// Replaced with a new list on every Load of an existing file, so points never accumulate
        /// across loads.
        /// </summary>
        private List<Point> m_points;

        public Inclination() { }

        /// <summary>
        /// Header fields are not cleared here, so loading a second file into the same instance
        /// keeps values from the first file for any headers the second one lacks. A missing file
        /// changes nothing, and the method still returns true.
        /// </summary>
        public bool Load(String filePath)
        {
            if (File.Exists(filePath))
            {
                m_globalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                m_values = false; // Indicates the first time when we can read the header
                m_points = new List<Point>();
                // File.OpenText decodes as UTF-8 unless a byte order mark names another encoding.
                TextReader tr = File.OpenText(filePath);
                string line = tr.ReadLine();
                while (line != null)
                {
                    // Trimming lets indented header lines match their prefixes and removes spaces
                    // around point columns.
                    line = line.Trim();
                    if (m_values == false)
                    {
                        if (line.StartsWith("Date:", StringComparison.OrdinalIgnoreCase))
                        {
                            // Each Substring length equals its prefix's length (for example 5 for
                            // "Date:"), so only the value text is passed on. A new prefix needs a
                            // matching count.
                            m_date = CoreLib.ToDateTime(line.Substring(5).Trim());
                        }
                        else if (line.StartsWith("Visa:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_visa = CoreLib.ToNull(line.Substring(5).Trim());
                        }
                        else if (line.StartsWith("Method:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_method = CoreLib.ToNull(line.Substring(7).Trim());
                        }
                        else if (line.StartsWith("Location:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_location = CoreLib.ToNull(line.Substring(9).Trim());
                        }
                        else if (line.StartsWith("Street:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_street = CoreLib.ToNull(line.Substring(7).Trim());
                        }
                        else if (line.StartsWith("Start Manhole:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_startManhole = CoreLib.ToNull(line.Substring(14).Trim());
                        }
                        else if (line.StartsWith("End Manhole:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_endManhole = CoreLib.ToNull(line.Substring(12).Trim());
                        }
                        else if (line.StartsWith("Unit:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_unit = CoreLib.ToNull(line.Substring(5).Trim());
                        }
                        else if (line.StartsWith("Start Altitude:", StringComparison.OrdinalIgnoreCase))
                        {
                            // Numeric headers are passed untrimmed because Decimal.TryParse
                            // accepts leading and trailing spaces. They round to 4 places, and a
                            // value that fails to parse stores 0 rather than leaving the field
                            // null.
                            m_startAltitude = ToDecimal(line.Substring(15));
                        }
                        else if (line.StartsWith("End Altitude:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_endAltitude = ToDecimal(line.Substring(13));
                        }
                        else if (line.StartsWith("Start Offset:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_startOffset = ToDecimal(line.Substring(13));
                        }
                        else if (line.StartsWith("End Length:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_endLength = ToDecimal(line.Substring(11));
                        }
                        else if (line.StartsWith("Pipe Shape:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_pipeShape = CoreLib.ToNull(line.Substring(11).Trim());
                        }
                        else if (line.StartsWith("Pipe Height:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_pipeHeight = ToDecimal(line.Substring(12));
                        }
                        else if (line.StartsWith("Pipe Width:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_pipeWidth = ToDecimal(line.Substring(11));
                        }
                        else if (line.StartsWith("Scale Alt:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_scaleAltitude = ToDecimal(line.Substring(10));
                        }
                        else if (line.StartsWith("Scale Pos:", StringComparison.OrdinalIgnoreCase))
                        {
                            m_scalePosition = ToDecimal(line.Substring(10));
                        }
                        else if (line.StartsWith("Values...", StringComparison.OrdinalIgnoreCase))
                        {
                            // Once set, the rest of the file is read as points, so header lines
                            // after the marker are parsed as coordinates. Lines before it that
                            // match no prefix are ignored.
                            m_values = true;
                        }
                    }
                    else
                    {
                        // A line "1.5;-0.25" gives X = 1.5 and Y = -0.25. A line with no ';' gets
                        // Y = 0, and an empty line gives a (0, 0) point because ToDecimal returns
                        // its default for empty text. Columns after the second are ignored.
                        string[] s = line.Split(';');
                        decimal y = (s.Length > 1) ? ToDecimal(s[1], 10) : 0;
                        decimal x = (s.Length > 0) ? ToDecimal(s[0], 10) : 0;
                        // Points keep file order, and nothing sorts them by X.
                        m_points.Add(new Point() { m_X = x, m_Y = y });
                    }
                    line = tr.ReadLine();
                }
                tr.Close();
            }
            return true;
        }

        /// <summary>
        /// Converts any value to a rounded decimal. It returns defaultValue for null, DBNull, empty
        /// text, text that does not parse, or any exception. It depends on m_globalSeparator, so
        /// results differ between calls made before and after Load.
        /// </summary>
        public decimal ToDecimal(object value, int roundTo = 4, decimal defaultValue = 0)
        {
            if (((value == null ? "" : value.ToString()) + "") != "" && value != DBNull.Value)
            {
                try
                {
                    string dValue = (value == null ? "" : value.ToString()) + "";
                    // With a ',' culture, "2.75" becomes "2,75". With a '.' culture and no '.'
                    // present, "2,75" becomes "2.75". A '.' culture leaves "1,234.5" alone, so the
                    // ',' still parses as a thousands separator.
                    bool isValue = dValue.Contains(".");
                    if (m_globalSeparator == "," & isValue)
                    {
                        dValue = dValue.Replace(".", ",");
                    }
                    if (m_globalSeparator == "." && !isValue)
                    {
                        dValue = dValue.Replace(",", ".");
                    }
                    decimal result;
                    // TryParse uses the current culture and default number styles. These allow a
                    // leading sign, surrounding whitespace and thousands separators, but no
                    // exponent.
                    if (Decimal.TryParse(dValue, out result))
                    {
                        // Math.Round rounds midpoints to even by default, so 0.12345 to 4 places
                        // gives 0.1234. A roundTo outside 0 to 28 throws and is caught, which
                        // gives defaultValue.
                        return Math.Round(result, roundTo);
                    }
                }
                catch (FormatException)
                {
                    // Do nothing, ignore the exception, just return default value.
                }
                catch (Exception)
                {
                    // Do nothing, ignore the exception, just return default value.
                }
            }
            return defaultValue;
        }
        #region Properties
        public DateTime? Date
        {
            get
            {
                return m_date;
            }

            set
            {
                m_date = value;
            }
        }

        public string Visa
        {
            get
            {
                return m_visa;
            }

            set
            {
                m_visa = value;
            }
        }

        public string Method
        {
            get
            {
                return m_method;
            }

            set
            {
                m_method = value;
            }
        }

        public string Location
        {
            get
            {
                return m_location;
            }

            set
            {
                m_location = value;
            }
        }

        public string Street
        {
            get
            {
                return m_street;
            }

            set
            {
                m_street = value;
            }
        }

        public string StartManhole
        {
            get
            {
                return m_startManhole;
            }

            set
            {
                m_startManhole = value;
            }
        }

        public string EndManhole
        {
            get
            {
                return m_endManhole;
            }

            set
            {
                m_endManhole = value;
            }
        }

        public string Unit
        {
            get
            {
                return m_unit;
            }

            set
            {
                m_unit = value;
            }
        }

        public decimal? StartAltitude
        {
            get
            {
                return m_startAltitude;
            }

            set
            {
                m_startAltitude = value;
            }
        }

        public decimal? EndAltitude
        {
            get
            {
                return m_endAltitude;
            }

            set
            {
                m_endAltitude = value;
            }
        }

        public decimal? StartOffset
        {
            get
            {
                return m_startOffset;
            }

            set
            {
                m_startOffset = value;
            }
        }

        public decimal? EndLength
        {
            get
            {
                return m_endLength;
            }

            set
            {
                m_endLength = value;
            }
        }

        public string PipeShape
        {
            get
            {
                return m_pipeShape;
            }

            set
            {
                m_pipeShape = value;
            }
        }

        public decimal? PipeHeight
        {
            get
            {
                return m_pipeHeight;
            }

            set
            {
                m_pipeHeight = value;
            }
        }

        public decimal? PipeWidth
        {
            get
            {
                return m_pipeWidth;
            }

            set
            {
                m_pipeWidth = value;
            }
        }

        public decimal? ScaleAltitude
        {
            get
            {
                return m_scaleAltitude;
            }

            set
            {
                m_scaleAltitude = value;
            }
        }

        public decimal? ScalePosition
        {
            get
            {
                return m_scalePosition;
            }

            set
            {
                m_scalePosition = value;
            }
        }

        /// <summary>
        /// Null until Load reads an existing file. Setting it replaces the list Load built, and the
        /// next Load discards it again.
        /// </summary>
        public List<Point> Points
        {
            get
            {
                return m_points;
            }

            set
            {
                m_points = value;
            }
        }
        #endregion
    }
}
