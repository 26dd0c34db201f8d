/*
 * Declares a validator, known by its Name, that checks hardware inventory data: OEM strings, BIOS,
 * computer systems, chassis, plain strings and services. Each check answers a bool, and
 * ValidateAll takes every one of these inputs in a single call.
 */
using System.Collections.Generic;
using HardwareItems;

namespace LicenseClient
{
	internal interface IFeatureValidator
	{
		
		string Name
		{
			get;
		}
		
		bool ValidateByDevice(OemStringInfo oemStrings);
		
		bool ValidateByTarget(BiosInfo bios);
		
		bool ValidateCatalogItems(System.Collections.Generic.IEnumerable<ComputerSystemInfo> computerSystems);
		
		bool ValidateCatalogItems(System.Collections.Generic.IEnumerable<ChassisInfo> chassis);
		
		/// <summary>
		/// Takes a plain string sequence, beside the typed catalog-item overloads.
		/// </summary>
		bool ValidateCatalogItems(System.Collections.Generic.IEnumerable<string> values);
		
		bool ValidateCatalogItems(System.Collections.Generic.IEnumerable<ServiceInfo> services);
		
		bool ValidateAll(OemStringInfo oemStrings, BiosInfo bios, System.Collections.Generic.IEnumerable<ComputerSystemInfo> computerSystems, System.Collections.Generic.IEnumerable<ChassisInfo> chassis, System.Collections.Generic.IEnumerable<string> values, System.Collections.Generic.IEnumerable<ServiceInfo> services);
	}
}
