/*
 * Holds a section measurement's Guid key and two optional flags as plain settable properties.
 */
using System;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public class ApplyMeasurementShapeToSectionEventArgs
    {
        public Guid SectionMeasurementPk { get; set; }
        /// <summary>
        /// Null means no value was given, which is distinct from false.
        /// </summary>
        public bool? UpperNodeConfirmed { get; set; }
        public bool? InspectionAbandoned { get; set; }
    }
}
