/*
 * Holds the optional date and submit-to filters for a work-order load.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
	public class LoadParameter
	{
		public DateTime? DateFrom { get; set; }
		public string SubmitToOperator { get; set; }
	}
}
