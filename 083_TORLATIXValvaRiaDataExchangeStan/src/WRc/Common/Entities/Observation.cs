using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities
{
    /// <summary>
    /// XmlSerializer writes an element only when its matching XxxSpecified property is true. That
    /// makes blank or whitespace-only strings disappear from the XML. Each flag carries XmlIgnore
    /// so it is not emitted as an element of its own.
    /// </summary>
    public class Observation
    {
        private string _videoRef;

        /// <summary>
        /// Gets or sets the video reference.
        /// </summary>
        /// <value>
        /// The video reference.
        /// </value>
        public string VideoRef
        {
            get
            {
                // When the value is null or whitespace, the getter returns "0:00:00", so
                // serialization never reads an empty reference.
                return string.IsNullOrWhiteSpace(_videoRef) ? "0:00:00" : _videoRef;
            }

            set
            {
                _videoRef = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [video reference specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [video reference specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool VideoRefSpecified => !string.IsNullOrWhiteSpace(VideoRef);

        /// <summary>
        /// Gets a value indicating whether [photograph refs specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [photograph refs specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool PhotographRefsSpecified => PhotographRefs?.Count > 0;

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        /// <value>
        /// The distance.
        /// </value>
        public string Distance { get; set; }
        /// <summary>
        /// Gets or sets the continuous defect.
        /// </summary>
        /// <value>
        /// The continuous defect.
        /// </value>
        public string ContinuousDefect { get; set; }
        /// <summary>
        /// Gets a value indicating whether [continuous defect specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [continuous defect specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool ContinuousDefectSpecified => !string.IsNullOrWhiteSpace(ContinuousDefect);
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        public string Code { get; set; }
        /// <summary>
        /// Gets a value indicating whether [code specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [code specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool CodeSpecified => !string.IsNullOrWhiteSpace(Code);
        /// <summary>
        /// Gets or sets the dimension1.
        /// </summary>
        /// <value>
        /// The dimension1.
        /// </value>
        public string Dimension1 { get; set; }
        /// <summary>
        /// Gets a value indicating whether [dimension1 specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [dimension1 specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool Dimension1Specified => !string.IsNullOrWhiteSpace(Dimension1);
        /// <summary>
        /// Gets or sets the dimension2.
        /// </summary>
        /// <value>
        /// The dimension2.
        /// </value>
        public string Dimension2 { get; set; }
        /// <summary>
        /// Gets a value indicating whether [dimension2 specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [dimension2 specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool Dimension2Specified => !string.IsNullOrWhiteSpace(Dimension2);
        /// <summary>
        /// Gets or sets the percentage.
        /// </summary>
        /// <value>
        /// The percentage.
        /// </value>
        public string Percentage { get; set; }
        /// <summary>
        /// Gets a value indicating whether [percentage specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [percentage specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool PercentageSpecified => !string.IsNullOrWhiteSpace(Percentage);
        /// <summary>
        /// Gets or sets the clock reference at from.
        /// </summary>
        /// <value>
        /// The clock reference at from.
        /// </value>
        public string ClockRefAtFrom { get; set; }
        /// <summary>
        /// Gets a value indicating whether [clock reference at from specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [clock reference at from specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool ClockRefAtFromSpecified => !string.IsNullOrWhiteSpace(ClockRefAtFrom);
        /// <summary>
        /// Gets or sets the clock reference to.
        /// </summary>
        /// <value>
        /// The clock reference to.
        /// </value>
        public string ClockRefTo { get; set; }
        /// <summary>
        /// Gets a value indicating whether [clock reference to specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [clock reference to specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool ClockRefToSpecified => !string.IsNullOrWhiteSpace(ClockRefTo);
        /// <summary>
        /// Gets or sets the band.
        /// </summary>
        /// <value>
        /// The band.
        /// </value>
        public string Band { get; set; }
        /// <summary>
        /// Gets a value indicating whether [band specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [band specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool BandSpecified => !string.IsNullOrWhiteSpace(Band);
        /// <summary>
        /// Gets or sets the joint.
        /// </summary>
        /// <value>
        /// The joint.
        /// </value>
        public string Joint { get; set; }
        /// <summary>
        /// Gets a value indicating whether [joint specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [joint specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool JointSpecified => !string.IsNullOrWhiteSpace(Joint);
        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        /// <value>
        /// The material.
        /// </value>
        public string Material { get; set; }
        /// <summary>
        /// Gets a value indicating whether [material specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [material specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool MaterialSpecified => !string.IsNullOrWhiteSpace(Material);
        /// <summary>
        /// Gets or sets the location of observation.
        /// </summary>
        /// <value>
        /// The location of observation.
        /// </value>
        public string LocationOfObservation { get; set; }
        /// <summary>
        /// Gets a value indicating whether [location of observation specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [location of observation specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool LocationOfObservationSpecified => !string.IsNullOrWhiteSpace(LocationOfObservation);
        /// <summary>
        /// Gets or sets the remarks.
        /// </summary>
        /// <value>
        /// The remarks.
        /// </value>
        public string Remarks { get; set; }
        /// <summary>
        /// Gets a value indicating whether [remarks specified].
        /// </summary>
        /// <value>
        /// <c>true</c> if [remarks specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool RemarksSpecified => !string.IsNullOrWhiteSpace(Remarks);
        /// <summary>
        /// The list starts out empty rather than null. PhotographRefsSpecified also copes with null
        /// through ?., so a null list is simply omitted from the XML.
        /// </summary>
        public List<PhotographRefs> PhotographRefs { get; set; } = new List<PhotographRefs>();
    }

    /// <summary>
    /// The XmlType attribute makes each list item serialize as a PhotographRef element, with its
    /// text taken from the XmlText property.
    /// </summary>
    [XmlType("PhotographRef")]
    public class PhotographRefs
    {
        /// <summary>
        /// Gets or sets the photograph reference.
        /// </summary>
        /// <value>
        /// The photograph reference.
        /// </value>
        [XmlText]
        public string PhotographRef { get; set; }
    }
}
