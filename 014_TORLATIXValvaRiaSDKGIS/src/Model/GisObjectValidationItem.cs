using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

/// <summary>
/// One finding of a validation run; a list of these forms an object's validation result.
/// </summary>
public class GisObjectValidationItem
{
    public GisObjectValidationItem()
    {
            
    }

    /// <summary>
    /// Leaves InvalidValue and ExpectedValue null, as used for findings that carry no compared
    /// values.
    /// </summary>
    public GisObjectValidationItem(Severity severity, ValidationFlag flag)
    {
        Severity = severity;
        this.Flag = flag;
    }

    /// <summary>
    /// Both values are plain display text, e.g. the measured angle "45" against the range "90 -
    /// 179".
    /// </summary>
    public GisObjectValidationItem(Severity severity, ValidationFlag flag, string invalidValue, string expectedValue)
    {
        Severity = severity;
        this.Flag = flag;
        InvalidValue = invalidValue;
        ExpectedValue = expectedValue;
    }

    /// <summary>
    /// how severe the problem is 
    /// </summary>
    public Severity Severity { get; set; }

    /// <summary>
    /// Validation result code
    /// </summary>
    public ValidationFlag Flag { get; set; }

    /// <summary>
    /// Which part of the result is wrong (could be null if item is not validateable).<br />
    /// </summary>
    /// <remarks>
    /// value is going to be localized.
    /// </remarks>
    public string? InvalidValue { get; set; }

    /// <summary>
    /// Which part of the result is correct.
    /// </summary>
    /// <remarks>
    /// value is going to be localized.<br />
    /// May also contain some other info.
    /// </remarks>
    public string? ExpectedValue { get; set; }
}
