using System;
using System.Linq;
using System.Management;

namespace LicenseClient
{
	internal static class EnvironmentDetector
	{
		private static readonly string[] VirtualMachineMakers = { "VMware", "VirtualBox", "innotek", "QEMU", "Xen", "Parallels", "KVM", "Virtual Machine" };

		/// <summary>
		/// True when the computer system reported by WMI names a virtual machine maker or model;
		/// false when WMI cannot be asked.
		/// </summary>
		public static bool DetectVirtualMachine()
		{
			try
			{
				using (var searcher = new ManagementObjectSearcher("SELECT Manufacturer, Model FROM Win32_ComputerSystem"))
				{
					return searcher.Get().Cast<ManagementBaseObject>().Any(system =>
						VirtualMachineMakers.Any(maker => (system["Manufacturer"] + " " + system["Model"]).IndexOf(maker, StringComparison.OrdinalIgnoreCase) >= 0));
				}
			}
			catch (Exception e)
			{
				LogHelper.ErrorWithException("Virtual machine detection failed", e, null);
				return false;
			}
		}
	}
}
