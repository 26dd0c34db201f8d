// The GIS SDK (014) builds its shapes and messages on the queue model's internal factory and merge helpers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TORLATIX.ValvaRia.SDK.GIS")]
