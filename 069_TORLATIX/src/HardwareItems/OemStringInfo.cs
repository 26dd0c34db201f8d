/*
 * Wraps one WMI result and also keeps one array-valued property as lowercased JSON text; ToString
 * returns the full property report.
 */
using App.Resources;
using LicenseClient;
using System;
using System.Management;

namespace HardwareItems
{
	internal class OemStringInfo : WmiItemBase
	{
		private String _oemStringArray;
		public String OEMStringArray
		{
			get { return _oemStringArray; }
			set { _oemStringArray = value; }
		}

		public OemStringInfo(ManagementBaseObject information)
			: base(information)
		{
			// A null value leaves OEMStringArray null rather than empty; otherwise the array
			// becomes JSON text such as ["a","b"] before lowercasing.
			var oemStringArray = information[StringTable.LookupString993()];
			if (oemStringArray != null)
			{
				OEMStringArray = SerializeToJson(oemStringArray).ToLower();
			}
		}

		public override string ToString()
		{
			return BuildPropertyReport();
		}
	}
}
