/*
 * Alias data whose entries serialize as ENTRIES elements; the internal override exposes the same
 * array typed as the common base.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
	public class Alias : AliasBase
	{
		[XmlElement(ElementName = "ENTRIES")]
		public Entries[] EntriesModel { get; set; } = new Entries[0];

		[XmlIgnore]
		internal override EntriesBase[] EntriesBaseModel
		{
			get { return EntriesModel; }
			// Each element is cast to Entries, so a base entry of another type throws
			// InvalidCastException; null stays null.
			set { EntriesModel = value?.Cast<Entries>().ToArray(); }
		}
	}
}
