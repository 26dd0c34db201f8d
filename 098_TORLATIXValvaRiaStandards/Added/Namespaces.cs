// Namespaces that files of the standards library import by `using` although they take no type from them (no folder declares them).
// Only names that hide nothing: an import of TORLATIX.ValvaRia.Core or .Data.Data would make `Core.X`/`Data.X` bind to it in every project that references this one, so such dead imports are dropped in the file instead.
namespace TORLATIX.ExtUtilities { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Base { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Business.Standards.Coding { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Business.Standards.Norms { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Database.DatabaseProxy { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Standards.Sql { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Store { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.UI { internal static class NamespaceMarker { } }
