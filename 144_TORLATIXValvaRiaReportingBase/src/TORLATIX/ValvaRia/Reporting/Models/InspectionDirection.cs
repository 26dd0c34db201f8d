/*
 * Gives the inspection direction with explicit values: downstream is 1 and upstream is 2.
 */
namespace TORLATIX.ValvaRia.Reporting.Models;

public enum InspectionDirection
{
    DownStream = 1,
    UpStream = 2
}
