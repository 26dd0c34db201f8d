using System;

using TORLATIX.ValvaRia.Template.ColumnRestrictions;
using TORLATIX.XTools;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides conversion methods for <see cref="TemplateRestrictionNumericRange"/> and its corresponding database fields.
/// </summary>
internal static class ColumnNumericRangeConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateRestrictionNumericRange"/> instance into its database equivalent.
    /// </summary>
    /// <param name="rangeRestriction">The numeric range restriction to convert.</param>
    /// <param name="rangeFrom">Outputs the lower bound of the range, or null if not defined.</param>
    /// <param name="rangeTo">Outputs the upper bound of the range, or null if not defined.</param>
    /// <param name="steps">Outputs the step value, or null if not defined.</param>
    /// <param name="precision">Outputs the precision value, or null if not defined.</param>
    public static void Convert(TemplateRestrictionNumericRange? rangeRestriction, out decimal? rangeFrom, out decimal? rangeTo, out decimal? steps, out int? precision)
    {
        if (rangeRestriction == null)
        {
            rangeFrom = null;
            rangeTo = null;
            steps = null;
            precision = null;
            return;
        }
        // Step and precision are always written when a restriction exists, even when the step is
        // 0.
        steps = rangeRestriction.Step.ToDecimal();
        precision = rangeRestriction.Precision;

        // double.MinValue and double.MaxValue stand for an open bound and are stored as null;
        // other values beyond the decimal range throw OverflowException in ToDecimal.
        if (rangeRestriction.From == double.MinValue)
            rangeFrom = null;
        else
            rangeFrom = rangeRestriction.From.ToDecimal();

        if (rangeRestriction.To == double.MaxValue)
            rangeTo = null;
        else
            rangeTo = rangeRestriction.To.ToDecimal();
    }

    /// <summary>
    /// Converts database values into a <see cref="TemplateRestrictionNumericRange"/> instance.
    /// </summary>
    /// <param name="rangeFrom">The lower bound of the range, or null.</param>
    /// <param name="rangeTo">The upper bound of the range, or null.</param>
    /// <param name="steps">The step value, or null.</param>
    /// <param name="precision">The precision value, or null.</param>
    /// <param name="dataType">The data type of the column.</param>
    /// <returns>A <see cref="TemplateRestrictionNumericRange"/> with combined range, step, and precision information, or null if all parameters are null.</returns>
    public static TemplateRestrictionNumericRange? Convert(decimal? rangeFrom, decimal? rangeTo, decimal? steps, int? precision, TemplateColumnDataType dataType)
    {
        // A single non-null field is enough to create a restriction; the rest fall back to
        // defaults.
        if (rangeFrom == null && rangeTo == null && steps == null && precision == null)
            return null;

        double t_step = 0.0;
        int t_precision = 0;
        // When a non-zero step is stored, it decides the precision and the stored precision is ignored; a
        // step of 0.05 gives precision 2.
        if (steps != null)
        {
            t_step = ((decimal)steps).ToDouble();
            t_precision = t_step == 0 && precision != null ? (int)precision : t_step.GetPrecision();
        }
        else if (precision != null)
        {
            t_precision = (int)precision;
            if (precision > 0)
            {
                // Precision 3 with no step gives a step of 1 / 10^3 = 0.001.
                t_step = 1.0 / Math.Pow(10, t_precision);
            }
            else
            {
                t_step = 1.0;
            }
        }
        // Integer columns always get precision 0, and a missing step becomes 1.
        if (dataType == TemplateColumnDataType.Integer)
        {
            if (t_step == 0)
                t_step = 1.0;
            t_precision = 0;
        }

        TemplateRestrictionNumericRange ret = new TemplateRestrictionNumericRange();
        // Bounds are set only when present, so null bounds keep whatever default the new
        // restriction has.
        XToolsMisc.ConditionalValueSet(rangeFrom, t => t.HasValue, t => ret.From = t.ToDouble());
        XToolsMisc.ConditionalValueSet(rangeTo, t => t.HasValue, t => ret.To = t.ToDouble());
        ret.Step = t_step;
        ret.Precision = t_precision;

        return ret;
    }
}
