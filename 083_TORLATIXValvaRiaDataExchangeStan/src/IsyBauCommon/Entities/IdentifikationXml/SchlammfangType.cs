/*
 * Describes a sludge trap by its total storage only. NodeBuildingPk is a fresh in-memory key per
 * instance and is not serialized.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class SchlammfangType
	{
		public SchlammfangType()
		{
			NodeBuildingPk = Guid.NewGuid();
		}
		
		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[XmlElement(DataType = "integer")]
		public string GesamtSpeicher { get; set; }
	}
}
