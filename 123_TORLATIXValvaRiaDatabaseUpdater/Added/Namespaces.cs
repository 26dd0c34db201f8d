// Namespaces that files of the database updater import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.Core.Configuration { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.MSAccess { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.SQLServer { internal static class NamespaceMarker { } }
namespace TORLATIX.UniDataProvider.Extensions { internal static class NamespaceMarker { } }
namespace TORLATIX.UniDataProvider.Schema.Index { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.MSAccess { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.SQLite { internal static class NamespaceMarker { } }
