// Namespaces that files of TORLATIX.Core.UI import by `using` although they take no type from them.
namespace TORLATIX.Core.Ext { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.UI.Ext { internal static class NamespaceMarker { } }
// and namespaces other assemblies import from TORLATIX.Core.UI without taking a type (008's wizard aliases ButtonSupport)
namespace TORLATIX.Core.UI.ButtonSupport { internal static class NamespaceMarker { } }
