/*
 * Describes a manhole: function, depth, climbing aids, lining, connection and cover counts,
 * handover status, and nested parts from the cover and bearing ring down to the lower zone and
 * base. Unlike several sibling types, it has no key property of its own.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class SchachtType
	{
		[XmlElement(DataType = "integer")]
		public string SchachtFunktion { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Schachttiefe { get; set; }

		/// <summary>
		/// Depth is written only when this is true. The string flags for Einstieghilfe and
		/// Uebergabeschacht work the same way, hiding their text when false.
		/// </summary>
		[XmlIgnore]
		public bool SchachttiefeSpecified { get; set; }

		public string Einstieghilfe { get; set; }

		[XmlIgnore]
		public bool EinstieghilfeSpecified { get; set; }

		[XmlElement(DataType = "integer")]
		public string ArtEinstieghilfe { get; set; }

		[XmlElement(DataType="integer")]
		public string MaterialSteighilfen { get; set; }

		public string Innenschutz { get; set; }

		[XmlElement(DataType="integer")]
		public string AnzahlAnschluesse { get; set; }

		public string Uebergabeschacht { get; set; }

		[XmlIgnore]
		public bool UebergabeschachtSpecified { get; set; }

		[XmlElement(DataType = "integer")]
		public string AnzahlDeckel { get; set; }

		public AbdeckungType Abdeckung { get; set; }

		public AuflageringType Auflagering { get; set; }

		public AufbauType Aufbau { get; set; }

        public UntereSchachtzoneType UntereSchachtzone { get; set; }

		public UnterteilType Unterteil { get; set; }
	}
}
