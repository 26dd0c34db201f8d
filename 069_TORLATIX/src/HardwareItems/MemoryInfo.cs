/*
 * Wraps one WMI result and swaps the base summary ToString for the full report of every copied
 * property.
 */
using LicenseClient;
using System.Management;

namespace HardwareItems
{
	internal class MemoryInfo : WmiItemBase
	{
		public MemoryInfo(ManagementBaseObject information)
			: base(information)
		{
		}

		public override string ToString()
		{
			return BuildPropertyReport();
		}
	}
}
