// Namespaces that files of TORLATIX.ValvaRia import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.ValvaRia.Database.Extensions { internal static class NamespaceMarker { } }
