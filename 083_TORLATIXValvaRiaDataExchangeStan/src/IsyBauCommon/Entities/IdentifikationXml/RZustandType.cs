/*
 * Holds one observation of a pipe inspection: station, video position, inspection code with
 * characterisations and quantities, section damage markers, rehabilitation data, photo references
 * and classification. Three code-specific fields are written only when InspektionsKode starts with
 * the matching prefix. XmlSerializer finds the ShouldSerialize methods by name and calls them for
 * this. ObservationPk is an in-memory key, new for every instance.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class RZustandType
	{
		public RZustandType()
		{
			ObservationPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid ObservationPk { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Station { get; set; }

		/// <summary>
		/// Frame and Videozaehler are ints, so without their flags a 0 would always be written.
		/// </summary>
		[XmlIgnore]
		public bool FrameSpecified { get; set; }

		public int Frame { get; set; }

		public string Timecode { get; set; }

		[XmlIgnore]
		public bool VideozaehlerSpecified { get; set; }

		public int Videozaehler { get; set; }

		public string Parameter { get; set; }

		public string InspektionsKode { get; set; }

		public string Charakterisierung1 { get; set; }

		public string Charakterisierung2 { get; set; }

		public string Verbindung { get; set; }

		/// <summary>
		/// The Verbindung string is written only when this flag is true, even if it holds text.
		/// </summary>
		[XmlIgnore]
		public bool VerbindungSpecified { get; set; }

		[XmlIgnore]
		public bool Quantifizierung1NumerischSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Quantifizierung1Numerisch { get; set; }
		public string Quantifizierung1Text { get; set; }

		[XmlIgnore]
        public bool Quantifizierung2NumerischSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Quantifizierung2Numerisch { get; set; }

		public string Quantifizierung2Text { get; set; }

		public string Streckenschaden { get; set; }

		[XmlElement(DataType = "integer")]
		public string StreckenschadenLfdNr { get; set; }

		[XmlElement(DataType = "integer")]
		public string PositionVon { get; set; }

		[XmlElement(DataType="integer")]
		public string PositionBis { get; set; }

		public string GrundAbbruch { get; set; }

		public string BezeichnungSanierung { get; set; }

		public string BAKZustandSanierung { get; set; }

		public string BALZustandSanierung { get; set; }

		[XmlElement(DataType = "integer")]
		public string QZustandSanierung { get; set; }

		public string RVerfahrenSanierung { get; set; }

		public string Fotodatei { get; set; }

		public string FotoSpeichermedium { get; set; }

		public string Fotonummer { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }

		public KlassifizierungType Klassifizierung { get; set; }

		[XmlElement(DataType = "integer")]
		public string Gruppe { get; set; }

		public string BDBZustandLeitung { get; set; }

		public string BCAMaterial { get; set; }

		public string BDEZulaufDrainage { get; set; }

		[XmlIgnore]
        public bool BDEZulaufDrainageSpecified { get; set; }

        /// <summary>
        /// Called by XmlSerializer before it writes BDBZustandLeitung. A code of "BDBA" returns
        /// true; "BCA" or a null code returns false, so the element is dropped.
        /// </summary>
        public bool ShouldSerializeBDBZustandLeitung()
        {
            return InspektionsKode?.StartsWith("BDB") ?? false;
        }

        /// <summary>
        /// Applies the same prefix test for BCA: "BCAAA" keeps BCAMaterial, while "BDB" or null
        /// drops it.
        /// </summary>
        public bool ShouldSerializeBCAMaterial()
        {
            return InspektionsKode?.StartsWith("BCA") ?? false;
        }

        /// <summary>
        /// Requires both the BDE prefix and BDEZulaufDrainageSpecified, so a BDE code with the flag
        /// false still leaves the element out.
        /// </summary>
        public bool ShouldSerializeBDEZulaufDrainage()
        {
            return (InspektionsKode?.StartsWith("BDE") ?? false) && BDEZulaufDrainageSpecified;
        }
    }
}
