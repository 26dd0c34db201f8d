/*
 * Describes a pipe trench infiltration element: dimensions, pipe count and material, fill, storage
 * volume and coefficient, throttle outflow, and whether a throttle shaft and an overflow exist.
 * Each decimal, and the ExistenzUeberlauf string, appears in the XML only when its Specified flag
 * is true. NodeBuildingPk is an in-memory key created per instance.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class RohrRigoleType
	{
		public RohrRigoleType()
		{
			NodeBuildingPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Laenge { get; set; }

		[XmlIgnore]
		public bool LaengeSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Breite { get; set; }

		[XmlIgnore]
		public bool BreiteSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Tiefe { get; set; }

		[XmlIgnore]
		public bool TiefeSpecified { get; set; }

		[XmlElement(DataType = "integer")]
		public string RohrVa { get; set; }

		[XmlElement(DataType = "integer")]
		public string AnzahlRohre { get; set; }

		public string Rohrmaterial { get; set; }

		[XmlElement(DataType = "integer")]
		public string Fuellmaterial { get; set; }

		[DecimalFormatter("0.000")]
		public decimal Speichervolumen { get; set; }

		[XmlIgnore]
		public bool SpeichervolumenSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Speicherkoeffizient { get; set; }

		[XmlIgnore]
		public bool SpeicherkoeffizientSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Drosselabfluss { get; set; }

		[XmlIgnore]
		public bool DrosselabflussSpecified { get; set; }

		/// <summary>
		/// This is an integer-typed string with no Specified flag, while ExistenzUeberlauf below is
		/// a plain string with one. A null value leaves either element out.
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string ExistenzDrosselschacht { get; set; }

		public string Drosselschacht { get; set; }

		public string ExistenzUeberlauf { get; set; }

		[XmlIgnore]
		public bool ExistenzUeberlaufSpecified { get; set; }

		public string Ueberlauf { get; set; }
	}
}
