/*
 * Describes one manhole inspection as a "manhole" element for XmlSerializer, holding node and
 * inspection fields plus its list of observation elements. Nullable values use the serializer's
 * XxxSpecified convention, so a missing value drops the element instead of writing an empty or nil
 * one. The start date and time are kept as DateTime? values and reach the XML through string
 * properties with fixed invariant formats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities
{
    public class GeminiManholeInspection
    {

        #region XML

        /// <summary>
        /// Keys used only in code, never written to XML; InspPk is what links observations to this
        /// inspection.
        /// </summary>
        [XmlIgnore] public Guid NodePk { get; set; }
        [XmlIgnore] public Guid InspPk { get; set; }

        [XmlElement("no")]
        public int SerialId { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("depth")]
        public decimal? DepthToInvert { get; set; }
        public bool DepthToInvertSpecified => DepthToInvert.HasValue;

        [XmlElement("city")]
        public string City { get; set; }

        [XmlElement("street")]
        public string Street { get; set; }

        [XmlElement("type")]
        public string NodeType { get; set; }

        [XmlIgnore] public DateTime? InspectionStartDate { get; set; }
        /// <summary>
        /// Writes the start date as yyyy-MM-dd, or an empty string when unset, which makes
        /// DateSpecified false and drops the element. Reading an empty string clears the date; any
        /// other text must match the format exactly, or ParseExact throws a FormatException.
        /// </summary>
        [XmlElement("date")]
        public string Date
        {
            get => InspectionStartDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? string.Empty;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    InspectionStartDate = null;
                    return;
                }
                InspectionStartDate = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }
        public bool DateSpecified => !string.IsNullOrEmpty(Date);

        [XmlIgnore] public DateTime? InspectionStartTime { get; set; }
        /// <summary>
        /// Works like Date but uses HH:mm:ss. When reading, ParseExact fills the date part with the
        /// current date, so only the time of day carries meaning.
        /// </summary>
        [XmlElement("time")]
        public string Time
        {
            get => InspectionStartTime?.ToString("HH:mm:ss", CultureInfo.InvariantCulture) ?? string.Empty;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    InspectionStartTime = null;
                    return;
                }
                InspectionStartTime = DateTime.ParseExact(value, "HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }
        public bool TimeSpecified => !string.IsNullOrEmpty(Time);

        [XmlElement("X")]
        public decimal? CoordX { get; set; }
        public bool CoordXSpecified => CoordX.HasValue;

        [XmlElement("Y")]
        public decimal? CoordY { get; set; }
        public bool CoordYSpecified => CoordY.HasValue;

        [XmlElement("Z")]
        public decimal? CoordZ { get; set; }
        public bool CoordZSpecified => CoordZ.HasValue;

        [XmlElement("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// Each item is written as its own repeated observation element directly inside manhole,
        /// with no wrapping list element. The list starts empty so callers can Add without a null
        /// check.
        /// </summary>
        [XmlElement("observation")]
        public List<GeminiManholeObservation> Observations { get; set; } = new List<GeminiManholeObservation>();

        #endregion
    }
}
