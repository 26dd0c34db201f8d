// Namespaces that files of TORLATIX.Core import by `using` although they take no type from them.
namespace TORLATIX.Common { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.Extensible { internal static class NamespaceMarker { } }
namespace TORLATIX.Metabase.Schema.VX { internal static class NamespaceMarker { } }
// Namespaces under TORLATIX.Core that files of other assemblies import by `using` although no source declares a type in them.
namespace TORLATIX.Core.DB { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.Extensions { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.General.Utilities { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.IO { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.Model { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.Database { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.VB { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.ValvaRia { internal static class NamespaceMarker { } }
