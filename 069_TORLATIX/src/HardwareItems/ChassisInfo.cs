/*
 * Wraps one WMI result with nothing beyond the base class's property copying and summary.
 */
using LicenseClient;
using System.Management;

namespace HardwareItems
{
	internal class ChassisInfo : WmiItemBase
	{
		public ChassisInfo(ManagementBaseObject information)
			: base(information)
		{
		}
	}
}
