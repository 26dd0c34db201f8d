/*
 * Lists the shift choices: day, night, or a custom shift.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Reports;

public enum ShiftEnum
{
    Day,
    Night,
    Custom
}
