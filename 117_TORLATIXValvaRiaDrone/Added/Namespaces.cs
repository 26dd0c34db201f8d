// Namespaces that files of TORLATIX.ValvaRia.Drone import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.Tech.CS.Extensions { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Project { internal static class NamespaceMarker { } }
