/*
 * Enumerates the outcomes of a generation: unknown, success, or failure because the template or
 * the content is missing.
 */
namespace TORLATIX.ValvaRia.Reporting.Base;

public enum GenerateStatus
{
    Unknown,
    Success,
    FailNoTemplate,
    FailNoContent
}
