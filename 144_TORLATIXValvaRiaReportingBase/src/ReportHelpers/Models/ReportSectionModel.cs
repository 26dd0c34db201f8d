/*
 * Immutable section description for reports: identifier, length, shape, two optional sizes and its
 * inspections.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models
{
    public class ReportSectionModel
    {
        public ReportSectionModel(Guid guid, IEnumerable<ReportInspectionModel> inspections, decimal length, string shape, decimal? size1, decimal? size2)
        {
            Guid = guid;
            // ToList enumerates the inspections once into a new list, so adding to or removing
            // from the source later does not change Inspections.
            Inspections = inspections.ToList();
            Length = length;
            Shape = shape;
            Size1 = size1;
            Size2 = size2;
        }
        public Guid Guid { get; }

        public IReadOnlyList<ReportInspectionModel> Inspections { get; }

        public decimal Length { get; }
        public string Shape { get; }
        public decimal? Size1 { get; }
        public decimal? Size2 { get; }
    }
}
