/*
 * Describes a measurement record tagged "*MEET" and derived from ObjectSufrib. Values that may be
 * absent use nullable decimal and DateTime properties, and the rest are strings. MputSufrib and
 * MrioSufrib inherit every property and only replace RecordType, so all three share one property
 * layout. PutSufrib keeps MputSufrib items and RiooSufrib keeps MrioSufrib items.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    public class MeetSufrib : ObjectSufrib
    {
        private const string RECORD_TYPE = "*MEET";
        /// <summary>
        /// The class is neither sealed nor abstract. The subclasses declare their own private
        /// constant and override this property, so the tag read at runtime depends on the concrete
        /// type.
        /// </summary>
        public override string RecordType => RECORD_TYPE;

        [DataExchangeName("ZYA")] public decimal? Position { get; set; }
        [DataExchangeName("ZYB")] public string Reference { get; set; }
        [DataExchangeName("ZYE")] public string SectionName { get; set; }
        [DataExchangeName("ZYK")] public string Circumference1 { get; set; }
        [DataExchangeName("ZYL")] public string Circumference2 { get; set; }
        [DataExchangeName("ZYM")] public string Altitude { get; set; }
        [DataExchangeName("ZYN")] public string Width { get; set; }
        [DataExchangeName("ZYO")] public string RadialDistance { get; set; }
        [DataExchangeName("ZYP")] public DateTime? InspectionDate { get; set; }
        [DataExchangeName("ZYQ")] public DateTime? InspectionStartTime { get; set; }
        [DataExchangeName("ZYR")] public string MeasurementType { get; set; }
        [DataExchangeName("ZYS")] public string MeasurementUnit { get; set; }
        [DataExchangeName("ZYT")] public decimal? Measurement { get; set; }
        [DataExchangeName("ZYU")] public string PowerMultiplier { get; set; }
        [DataExchangeName("ZYV")] public string Comments1 { get; set; }
        [DataExchangeName("ZYW")] public string Comments2 { get; set; }
        [DataExchangeName("ZYX")] public string Comments3 { get; set; }
        [DataExchangeName("ZYY")] public string Comments4 { get; set; }
        [DataExchangeName("ZYZ")] public string Comments5 { get; set; }
    }
}
