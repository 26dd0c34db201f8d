// Namespaces that files of this folder import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.ValvaRia.DataExchange.Base.Presentation { internal static class NamespaceMarker { } }
