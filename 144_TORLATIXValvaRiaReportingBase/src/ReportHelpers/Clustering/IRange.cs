/*
 * Describes a read-only span given by decimal Start and End values. The interface is internal, so
 * only this assembly can use it.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Clustering
{
    internal interface IRange
    {
        decimal Start { get; }
        decimal End { get; }
    }
}
