/*
 * Describes the upper structure of a shaft for the XmlSerializer. Besides the decimal sizes, the
 * strings Abdeckplatte and Konus also have ...Specified flags. For them, a non-null value is still
 * left out while its flag is false.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
	public class AufbauType
	{
		public string Aufbauform { get; set; }
		public string Abdeckplatte { get; set; }
		[XmlIgnoreAttribute()]
		public bool AbdeckplatteSpecified { get; set; }
		public string Konus { get; set; }
		[XmlIgnoreAttribute()]
		public bool KonusSpecified { get; set; }
		[DecimalFormatter("0.00")]
		public decimal LaengeAufbau { get; set; }
		[XmlIgnoreAttribute()]
		public bool LaengeAufbauSpecified { get; set; }
		[DecimalFormatter("0.00")]
		public decimal BreiteAufbau { get; set; }
		/// <summary>
		/// XmlIgnore and XmlIgnoreAttribute name the same attribute, so this flag behaves like the
		/// others.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public bool BreiteAufbauSpecified { get; set; }
		[DecimalFormatter("0.00")]
		public decimal HoeheAufbau { get; set; }
		[XmlIgnoreAttribute()]
		public bool HoeheAufbauSpecified { get; set; }
		public string MaterialAufbau { get; set; }
	}
}
