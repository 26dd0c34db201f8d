/*
 * Header record A of a fixed-width text file. Each TextSpecificSize pair reads as start column and
 * width, and the last field, 63 plus 10, ends at 72, the length passed to the base. No property
 * covers column 7 or columns 28 to 37.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities
{
	public class RecordA : BaseRecord
	{
		public RecordA() : base(72) { }

		[TextSpecificSize(1, 2)]
		public string Title { get; set; }

		[TextSpecificSize(3, 4)]
		public string VersionNumber { get; set; }

		[TextSpecificSize(8, 10)]
		public string PropertyName { get; set; }

		[TextSpecificSize(18, 10)]
		public string PropertyNumber { get; set; }

		[TextSpecificSize(38, 15)]
		public string OfficeId { get; set; }

		[TextSpecificSize(53, 10)]
		public string Perimeter { get; set; }

		/// <summary>
		/// The format string applies to the nullable date.
		/// </summary>
		[TextSpecificSize(63, 10, "dd.MM.yyyy")]
		public DateTime? CreationDate { get; set; }
	}
}
