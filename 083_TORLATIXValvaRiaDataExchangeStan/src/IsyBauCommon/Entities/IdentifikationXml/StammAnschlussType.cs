/*
 * Describes a connection to a main line: object name, edge type, branch, distance, connection
 * kind, fixing and comment.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class StammAnschlussType
	{
		public string Objektbezeichnung { get; set; }

		[XmlElement(DataType = "integer")]
		public string Kantentyp { get; set; }

		public string Strang { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Entfernung { get; set; }

		/// <summary>
		/// Entfernung is written only when this is true, which keeps a default 0 out of the XML.
		/// </summary>
		[XmlIgnore]
		public bool EntfernungSpecified { get; set; }

		public string Anschlussart { get; set; }

		public string Fixierung { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }
	}
}
