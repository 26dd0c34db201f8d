// The GIS UI (064) reads the grid view model's property descriptors, which are internal here.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TORLATIX.ValvaRia.SDK.GIS.UI")]
