/*
 * Computes the derived values a rule can ask for from a field value: text slices, geometry figures
 * read from WKT text, arithmetic, and date or time parts. Each method takes a raw value and
 * returns a boxed result, or null for null, DBNull or input it cannot read, so callers must test
 * for null. Geometry work goes to the IShapeWktProvider given to the constructor. The arithmetic
 * methods first pass both operands through Calculate_NumericValueOf, which turns dates and numeric
 * strings into doubles and leaves unreadable text as a string.
 */
using System;
using System.Globalization;
using System.Linq;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.Ruleset
{
    public class CalculationProvider
    {
        /// <summary>
        /// The provider may be null; CalculateWKTValue then returns null for every request instead
        /// of calling it.
        /// </summary>
        public CalculationProvider(IShapeWktProvider shapeWktProvider)
        {
            ShapeWktProvider = shapeWktProvider;
        }

        /// <summary>
        /// Applies one of three text functions to value, using the integer arguments in parameters,
        /// and returns the resulting string, or null when the method name is unknown or the
        /// arguments fall outside the string.
        /// </summary>
        public object CalculateTextValue(string method, string value, string parameters)
        {
            object validVal = null;

            // Each comma-separated part fills the next integer slot in order; a part that does not
            // parse counts as 0, and slots with no part stay 0, so "2,3" gives {2,3,0,0,0}.
            string[] param = parameters.Split(',');
            int[] paramInt = new int[5];

            int i = 0;
            foreach (string p in param)
            {
                if (!int.TryParse(p, out paramInt[i]))
                {
                    paramInt[i] = 0;
                }
                i++;
            }

            // A method name that matches no case leaves validVal null.
            switch (method)
            {
                case "TEXTSUBSTR":
                    {
                        // Positions are 1-based: "ABCDEF" with "2,3" gives "BCD". A start of 0 or a
                        // count running past the end yields null.
                        if (paramInt[0] >= 1 && value.Length >= paramInt[0])
                        {
                            // The number of parts, not the parsed value, decides whether a count
                            // was given, so "2" takes the rest of the string while "2,0" gives an
                            // empty string.
                            if (param.Length > 1)
                            {
                                // The count may reach exactly to the end: for "ABCDEF" starting at
                                // 2 the largest allowed count is 6 - 2 + 1 = 5, giving "BCDEF".
                                if (paramInt[1] >= 0 && paramInt[1] <= value.Length - paramInt[0] + 1)
                                {
                                    validVal = value.Substring(paramInt[0] - 1, paramInt[1]);
                                }
                            }
                            else
                            {
                                validVal = value.Substring(paramInt[0] - 1);
                            }
                        }
                        break;
                    }
                case "TEXTLEFT":
                    {
                        // "ABCDEF" with "2" gives "AB"; a count longer than the string gives null
                        // rather than the whole string.
                        if (value.Length >= paramInt[0])
                        {
                            validVal = value.Substring(0, paramInt[0]);
                        }
                        break;
                    }
                case "TEXTRIGHT":
                    {
                        if (value.Length >= paramInt[0])
                        {
                            // The slice starts paramInt[0] characters before the end: "ABCDEF"
                            // with "2" starts at 6 - 2 = 4 and gives "EF".
                            validVal = value.Substring(value.Length - paramInt[0], paramInt[0]);
                        }
                        break;
                    }
            }
            return validVal;
        }

        public object CalculateWKTValue(object value, string parameters)
        {
            object returnValue = null;

            // Null, DBNull and a missing provider all return null before parameters is read.
            if (value == null || value == DBNull.Value || this.ShapeWktProvider == null)
                return returnValue;

            // Spaces are removed and case is folded before matching, so "= getX ( )" selects the
            // =GETX() case; any other text leaves the result null.
            switch (parameters.Replace(" ", "").ToUpperInvariant())
            {
                case "=ISVALIDXY()":
                    {
                        var xValue = this.ShapeWktProvider.GetX(Convert.ToString(value));
                        var yValue = this.ShapeWktProvider.GetY(Convert.ToString(value));
                        // The answer is 1 or 0 rather than a bool; X and Y are read by two
                        // separate provider calls on the same text.
                        returnValue = (xValue != null && yValue != null) ? 1 : 0;
                        break;
                    }
                case "=GETX()":
                    {
                        returnValue = this.ShapeWktProvider.GetX(Convert.ToString(value));
                        break;
                    }
                case "=GETY()":
                    {
                        returnValue = this.ShapeWktProvider.GetY(Convert.ToString(value));
                        break;
                    }
                case "=GETZ()":
                    {
                        returnValue = this.ShapeWktProvider.GetZ(Convert.ToString(value));
                        break;
                    }
                case "=GET2D()":
                    {
                        returnValue = this.ShapeWktProvider.Get2DLength(Convert.ToString(value));
                        break;
                    }
                case "=GET3D()":
                    {
                        returnValue = this.ShapeWktProvider.Get3DLength(Convert.ToString(value));
                        break;
                    }
                case "=GET2DTO3DRATIO()":
                    {
                        var length3d = this.ShapeWktProvider.Get3DLength(Convert.ToString(value));
                        // A 3D length of zero gives null instead of dividing; otherwise the result
                        // is the 2D length divided by the 3D length.
                        returnValue = length3d == 0 ? (object)null : this.ShapeWktProvider.Get2DLength(Convert.ToString(value)) / length3d;
                        break;
                    }
            }

            return returnValue;
        }

        public IShapeWktProvider ShapeWktProvider { get; }

        /// <summary>
        /// Both operands must come out of Calculate_NumericValueOf as non-string values, so a
        /// parameter that does not parse as a number makes the result null. Value "10" with
        /// parameters "2.5" gives 12.5 when adding and 7.5 when subtracting.
        /// </summary>
        public object Calculate_AddSubtract(object value, bool add, string parameters)
        {
            if (value == null || value == DBNull.Value) return null;

            var data = this.Calculate_NumericValueOf(value);
            if (data == null || data is string) return null;

            var param = this.Calculate_NumericValueOf(parameters);
            if (param == null || param is string) return null;

            return add ? Convert.ToDouble(data) + Convert.ToDouble(param) : Convert.ToDouble(data) - Convert.ToDouble(param);
        }

        public object Calculate_MultiplyDivide(object value, bool multiply, string parameters)
        {
            if (value == null || value == DBNull.Value) return null;

            var data = this.Calculate_NumericValueOf(value);
            if (data == null || data is string) return null;
            var param = this.Calculate_NumericValueOf(parameters);
            if (param == null || param is string) return null;

            var a = Convert.ToDouble(data);
            var b = Convert.ToDouble(param);

            // Dividing by zero returns the value unchanged instead of infinity: 8 divided by 0
            // gives 8, while 8 divided by 2 gives 4.
            return multiply ? a * b : (b == 0 ? a : a / b);
        }

        /// <summary>
        /// Strings are parsed with DateTime.TryParse under the current culture; the result keeps
        /// only the date part, with the time set to midnight.
        /// </summary>
        public object Calculate_DateOf(object value)
        {
            if (value == null || value == DBNull.Value) return null;

            if (value is DateTime)
            {
                var d = (DateTime)value;
                return d.Date;
            }
            else
            {
                if (DateTime.TryParse(Convert.ToString(value), out DateTime d))
                {
                    return d.Date;
                }
                return null;
            }
        }


        public object Calculate_TimeOf(object value)
        {
            if (value == null || value == DBNull.Value) return null;

            if (value is DateTime)
            {
                var d = (DateTime)value;
                return GetTimeOnly(d);
            }
            else
            {
                if (DateTime.TryParse(Convert.ToString(value), out DateTime d))
                {
                    return GetTimeOnly(d);
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a DateTime from the ticks elapsed since midnight, so the result holds the time of
        /// day on DateTime's minimum date. Two values taken on different days at the same clock
        /// time are therefore equal.
        /// </summary>
        public DateTime GetTimeOnly(DateTime dateTime)
        {

            DateTime timeOnly = new DateTime(dateTime.Subtract(dateTime.Date).Ticks);

            return timeOnly;
        }

        /// <summary>
        /// The hour comes back as a boxed int from 0 to 23, or null when the text does not parse.
        /// </summary>
        public object Calculate_HourOf(object value)
        {
            if (value == null || value == DBNull.Value) return null;

            if (value is DateTime)
            {
                var d = (DateTime)value;
                return d.Hour;
            }
            else
            {
                if (DateTime.TryParse(Convert.ToString(value), out DateTime d))
                {
                    return d.Hour;
                }
                return null;
            }
        }

        /// <summary>
        /// The minute comes back as a boxed int from 0 to 59.
        /// </summary>
        public object Calculate_MinuteOf(object value)
        {
            if (value == null || value == DBNull.Value) return null;

            if (value is DateTime)
            {
                var d = (DateTime)value;
                return d.Minute;
            }
            else
            {
                if (DateTime.TryParse(Convert.ToString(value), out DateTime d))
                {
                    return d.Minute;
                }
                return null;
            }
        }

        public object Calculate_YearOf(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            // For a boxed value, "is DateTime?" tests the same thing as "is DateTime", because a
            // boxed nullable DateTime is either null or a boxed DateTime.
            if (value is DateTime || value is DateTime?)
            {
                return ((DateTime)value).Year;
            }

            return DateTime.TryParse(Convert.ToString(value), out DateTime d)
                ? (object)d.Year
                : null;
        }

        public object Calculate_MonthOf(object value)
        {
            if (value == null || value == DBNull.Value) return null;

            if (value is DateTime)
            {
                var d = (DateTime)value;
                return d.Month;
            }
            else
            {
                if (DateTime.TryParse(Convert.ToString(value), out DateTime d))
                {
                    return d.Month;
                }
                return null;
            }
        }

        public object Calculate_DayOf(object value)
        {
            if (value == null || value == DBNull.Value) return null;

            if (value is DateTime)
            {
                var d = (DateTime)value;
                return d.Day;
            }
            else
            {
                if (DateTime.TryParse(Convert.ToString(value), out DateTime d))
                {
                    return d.Day;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a number where it can and otherwise the input. A DateTime becomes its OLE
        /// Automation date as a double, and a numeric string becomes a double. An empty string and
        /// a Guid become null. A string that does not parse comes back unchanged, which is how the
        /// arithmetic callers detect failure. Other values such as int or decimal pass through
        /// unconverted.
        /// </summary>
        public object Calculate_NumericValueOf(object value)
        {
            if (value == null || value == DBNull.Value) return null;

            if (value is DateTime)
            {
                var d = (DateTime)value;
                return d.ToOADate();
            }
            if (value is string)
            {
                var strVal = (string)value;
                if (strVal == string.Empty) return null;

                // Parsing uses the invariant culture and double, so "1.5" works everywhere and
                // precision is about fifteen digits.
                if (double.TryParse(strVal, NumberStyles.Any, CultureInfo.InvariantCulture, out double val))
                {
                    return val;
                }
            }
            if (value is Guid)
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// When either point is null or not IsValid, DistanceTo3D gives null and this method
        /// returns 0, so a missing point looks the same as a zero distance.
        /// </summary>
        public double Calculate_Distance3D(PointData3D point1, PointData3D point2)
        {
            return point1.DistanceTo3D(point2) ?? 0;
        }

        public double Calculate_Distance2D(PointData2D point1, PointData2D point2)
        {
            // Tests only that X and Y are present, so a missing Z does not matter. Where
            // DistanceTo2D gives null, this gives 0.
            return point1.DistanceTo2D(point2) ?? 0;
        }

    }
}
