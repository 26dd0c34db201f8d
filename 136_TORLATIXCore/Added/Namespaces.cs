// Namespaces that files of TORLATIX.Core import by `using` although they take no type from them.
namespace TORLATIX.Common { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.Extensible { internal static class NamespaceMarker { } }
namespace TORLATIX.Metabase.Schema.VX { internal static class NamespaceMarker { } }
