/*
 * Holds one surveyed point with easting, northing and height, plus position and height accuracy
 * levels, and reports whether any of these was filled in.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class PunktType
	{
		[DecimalFormatter("0.000")]
		public decimal Rechtswert { get; set; }

		[XmlIgnore()]
		public bool RechtswertSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal Hochwert { get; set; }

		[XmlIgnore()]
		public bool HochwertSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal Punkthoehe { get; set; }

		[XmlIgnore()]
		public bool PunkthoeheSpecified { get; set; }

		public string PunktattributAbwasser { get; set; }

		[XmlElement(DataType = "integer")]
		public string Lagegenauigkeitsstufe { get; set; }

		[XmlElement(DataType = "integer")]
		public string Hoehengenauigkeitsstufe { get; set; }

		/// <summary>
		/// True only when none of the three coordinate flags is set and both accuracy strings are
		/// null or empty. PunktattributAbwasser is not consulted, so a point with only that
		/// attribute still counts as empty. XmlIgnore keeps this property out of the XML.
		/// </summary>
		[XmlIgnore]
		public bool IsEmpty
		{
			get { return !RechtswertSpecified && !HochwertSpecified && !PunkthoeheSpecified && string.IsNullOrEmpty(Lagegenauigkeitsstufe) && string.IsNullOrEmpty(Hoehengenauigkeitsstufe); }
		}
	}
}
