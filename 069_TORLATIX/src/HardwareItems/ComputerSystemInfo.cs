/*
 * Wraps one WMI result, adding nothing to the base class's property handling.
 */
using LicenseClient;
using System.Management;

namespace HardwareItems
{
	internal class ComputerSystemInfo : WmiItemBase
	{
		public ComputerSystemInfo(ManagementBaseObject information) : base(information)
		{
		}
	}
}
