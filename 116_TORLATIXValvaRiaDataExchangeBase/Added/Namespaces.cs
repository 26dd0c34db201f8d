// Namespaces that files of the data exchange base import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.ValvaRia.DataExchange.Base.Helpers { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Extensions { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.StateServices { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.DataExchange.Base.Dialogs { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.DataExchange.Base.Communal { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Database.DbConfigFile { internal static class NamespaceMarker { } }
