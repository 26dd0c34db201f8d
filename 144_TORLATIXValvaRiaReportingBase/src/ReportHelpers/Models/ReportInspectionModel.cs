/*
 * Read-only view of one inspection for reports: identifier, observations, merged and abandoned
 * flags, and a direction, which alone stays settable. Observations keeps the passed sequence
 * itself, so a deferred query passed in runs again on each enumeration.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Reporting.Models;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models
{
    public class ReportInspectionModel
    {
        public ReportInspectionModel(Guid guid, IEnumerable<ReportObservationModel> observations, InspectionDirection direction, bool isMerged, bool isAbandoned)
        {
            Guid = guid;
            Observations = observations;
            Direction = direction;
            IsMerged = isMerged;
            IsAbandoned = isAbandoned;
        }

        public Guid Guid { get; }
        public InspectionDirection Direction { get; set; }
        public IEnumerable<ReportObservationModel> Observations { get; }
        public bool IsMerged { get; }
        public bool IsAbandoned { get; }
    }
}
