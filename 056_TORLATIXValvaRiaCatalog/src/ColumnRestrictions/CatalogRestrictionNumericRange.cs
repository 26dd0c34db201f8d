using System;
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog.ColumnRestrictions;

/// <summary>
/// Numeric input rule for a catalog column; unset bounds are kept as double.MinValue and
/// double.MaxValue rather than as nulls.
/// </summary>
public class CatalogRestrictionNumericRange : CatalogRestriction
{
    /// <summary>
    /// Minimum value. If not given the minimum value will be set to -infinite
    /// </summary>
    [XmlIgnore]
    public double From { get; set; } = double.MinValue;

    /// <summary>
    /// Maximum value. If not given the maximum value will be set to infinite
    /// </summary>
    [XmlIgnore]
    public double To { get; set; } = double.MaxValue;

    public CatalogRestrictionNumericRange()
    {
    }

    /// <summary>
    /// Null arguments leave the defaults in place, so (null, 10, null, null) gives From =
    /// double.MinValue, To = 10, Step = 0, Precision = 0.
    /// </summary>
    public CatalogRestrictionNumericRange(double? from, double? to, double? step, int? precision)
    {
        if (from != null) From = (double)from;
        if (to != null) To = (double)to;
        if (step != null) Step = (double)step;
        if (precision != null) Precision = (int)precision;
    }

    /// <summary>
    /// From is written as the "From" attribute in invariant culture, so "1.5" round-trips the same
    /// on any locale.
    /// </summary>
    [XmlAttribute("From")]
    public string? Xml_From
    {
        // Returning null drops the attribute, so an open lower bound is never written as a huge
        // literal.
        get => From == double.MinValue ? null : From.ToString(CultureInfo.InvariantCulture);
        set => From = string.IsNullOrEmpty(value) ? double.MinValue : Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }

    [XmlAttribute("To")]
    public string? Xml_To
    {
        // The default upper bound maps to null so the "To" attribute is left out.
        get => To == double.MaxValue ? null : To.ToString(CultureInfo.InvariantCulture);
        set => To = string.IsNullOrEmpty(value) ? double.MaxValue : Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// If given a step will provide 
    /// ascending and descending buttons 
    /// to increase the value by the
    /// given step. Mouse wheel for increment
    /// will use this step as well.
    /// </summary>
    [XmlAttribute]
    public double Step { get; set; }

    /// <summary>
    /// XmlSerializer reads this Specified pattern, so Step is written only when nonzero; a step of
    /// 0 means no step.
    /// </summary>
    [XmlIgnore]
    public bool StepSpecified => Step != 0;

    /// <summary>
    /// Only the number of fraction digits defined by
    /// this precision attibrute will be accepted.
    /// </summary>
    [XmlAttribute]
    public int Precision { get; set; }
}
