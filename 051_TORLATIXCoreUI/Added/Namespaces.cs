// Namespaces that files of TORLATIX.Core.UI import by `using` although they take no type from them.
namespace TORLATIX.Core.Ext { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.UI.Ext { internal static class NamespaceMarker { } }
