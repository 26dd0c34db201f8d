/*
 * Holds a simulation duration split into years, days, hours and minutes. Each is an integer-typed
 * string that is left out of the XML when null.
 */
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class SimulationType
	{
		[XmlElement(DataType = "integer")]
		public string Jahre { get; set; }

		[XmlElement(DataType = "integer")]
		public string Tage { get; set; }

		[XmlElement(DataType = "integer")]
		public string Stunden { get; set; }

		[XmlElement(DataType = "integer")]
		public string Minuten { get; set; }
	}
}
