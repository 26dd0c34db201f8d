/*
 * Describes a sieve by type, body, installation and mounting, area and material, linked to its
 * parent structure through UebergeordnetesBauwerk. All codes are strings written as xs:integer, so
 * they need no Specified flags; null omits them.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class SiebType
	{
		public SiebType()
		{
			NodeBuildingPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[XmlElement(DataType = "integer")]
		public string Siebtyp { get; set; }

		[XmlElement(DataType = "integer")]
		public string Siebkoerper { get; set; }

		[XmlElement(DataType = "integer")]
		public string Aufstellungsart { get; set; }

		[XmlElement(DataType = "integer")]
		public string Einbauart { get; set; }

		[XmlElement(DataType = "integer")]
		public string Siebflaeche { get; set; }

		public string Material { get; set; }

		public UeberBauwerkType UebergeordnetesBauwerk { get; set; }
	}
}
