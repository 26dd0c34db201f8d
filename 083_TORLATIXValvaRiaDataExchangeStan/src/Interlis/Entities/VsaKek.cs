/*
 * Container element with a BID attribute and five record arrays. Each array is serialized as
 * repeated elements under its own qualified name, with no wrapper. The arrays start empty, so
 * Merge and HasData work on a fresh instance.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VsaKek
    {
        [XmlAttribute(AttributeName = "BID")]
        public string Bid { get; set; }

        /// <summary>
        /// Checks if model has any data (at least one external data record)
        /// </summary>
        public bool HasData()
        {
            // Null arrays count as empty, so the result is false only when all five arrays are
            // null or empty.
            return InspectionDataModel?.Length > 0 || ObservationDataModel?.Length > 0 || ManholeDataModel?.Length > 0 || MediumDataModel?.Length > 0 || FileDataModel?.Length > 0;
        }

        [XmlElementAttribute(ElementName = "VSA_KEK.KEK.Untersuchung", Type = typeof(InspectionData))]
        public InspectionData[] InspectionDataModel { get; set; } = new InspectionData[] { };

        [XmlElementAttribute(ElementName = "VSA_KEK.KEK.Kanalschaden", Type = typeof(ObservationData))]
        public ObservationData[] ObservationDataModel { get; set; } = new ObservationData[] { };

        [XmlElementAttribute(ElementName = "VSA_KEK.KEK.Normschachtschaden", Type = typeof(ManholeData))]
        public ManholeData[] ManholeDataModel { get; set; } = new ManholeData[] { };

        /// <summary>
        /// IsNullable makes a null item in the array be written as an element marked nil instead of
        /// being skipped.
        /// </summary>
        [XmlElementAttribute(ElementName = "VSA_KEK.KEK.Datentraeger", IsNullable = true, Type = typeof(MediumData))]
        public MediumData[] MediumDataModel { get; set; } = new MediumData[] { };

        [XmlElementAttribute(ElementName = "VSA_KEK.KEK.Datei", Type = typeof(FileData))]
        public FileData[] FileDataModel { get; set; } = new FileData[] { };
    }
}
