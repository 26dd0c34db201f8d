// Stand-in for Infragistics.Win (not served by any registry): lets the other stand-in
// assemblies use the internal hooks of the shared types.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinEditors")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinGrid")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinToolbars")]
[assembly: InternalsVisibleTo("Infragistics.Win.Misc")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinTabControl")]
