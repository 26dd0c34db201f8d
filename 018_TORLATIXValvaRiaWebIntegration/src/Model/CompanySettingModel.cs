/*
 * Wraps one ValidationPolicy value in a settable property so company settings can carry it.
 */
using TORLATIX.ValvaRia.WebIntegration.WebApi;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
	public class CompanySettingModel
	{
		public ValidationPolicy ValidationPolicy { get; set; }
	}
}
