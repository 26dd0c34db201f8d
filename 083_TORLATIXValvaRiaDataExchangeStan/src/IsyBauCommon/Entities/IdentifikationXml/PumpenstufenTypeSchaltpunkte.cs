/*
 * Carries the switch points of pump stages in both directions, rising from 1-2 to 4-5 and falling
 * from 5-4 to 2-1. Element names contain hyphens, which C# identifiers cannot, so XmlElement maps
 * each property to its element name.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
	public class PumpenstufenTypeSchaltpunkte
	{
		/// <summary>
		/// Unlike the middle points, 1-2 and 2-1 have no Specified flag, so they are always
		/// written, as 0 when never set.
		/// </summary>
		[XmlElement("Schaltpunkt1-2")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt12 { get; set; }

		[XmlElement("Schaltpunkt2-3")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt23 { get; set; }

		/// <summary>
		/// When false, the 2-3 element is left out on write; the serializer sets it to true when it
		/// reads that element.
		/// </summary>
		[XmlIgnore()]
		public bool Schaltpunkt23Specified { get; set; }

		[XmlElement("Schaltpunkt3-4")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt34 { get; set; }

		[XmlIgnore()]
		public bool Schaltpunkt34Specified { get; set; }

		[XmlElement("Schaltpunkt4-5")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt45 { get; set; }

		[XmlIgnore()]
		public bool Schaltpunkt45Specified { get; set; }

		[XmlElement("Schaltpunkt5-4")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt54 { get; set; }

		[XmlIgnore()]
		public bool Schaltpunkt54Specified { get; set; }

		[XmlElement("Schaltpunkt4-3")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt43 { get; set; }

		[XmlIgnore()]
		public bool Schaltpunkt43Specified { get; set; }

		[XmlElement("Schaltpunkt3-2")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt32 { get; set; }

		[XmlIgnore()]
		public bool Schaltpunkt32Specified { get; set; }

		[XmlElement("Schaltpunkt2-1")]
		[DecimalFormatter("0.000")]
		public decimal Schaltpunkt21 { get; set; }
	}
}
