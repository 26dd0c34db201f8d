/*
 * Header record B of a fixed-width text file. The TextSpecificSize pairs follow one another
 * without gaps from column 1. The last field, 68 plus 13, ends at 80, the length passed to the
 * base.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities
{
	public class RecordB : BaseRecord
	{
		public RecordB() : base(80) { }

		[TextSpecificSize(1, 2)]
		public string Title { get; set; }

		[TextSpecificSize(3, 10)]
		public string AdminManager { get; set; }

		[TextSpecificSize(13, 10)]
		public string PropertyId { get; set; }

		[TextSpecificSize(23, 15)]
		public string AdminOffice { get; set; }

		[TextSpecificSize(38, 15)]
		public string Competence { get; set; }

		[TextSpecificSize(53, 10)]
		public string AdminExecute { get; set; }

		[TextSpecificSize(63, 5)]
		public string AdminNo { get; set; }

		[TextSpecificSize(68, 13)]
		public string AnyText { get; set; }
	}
}
