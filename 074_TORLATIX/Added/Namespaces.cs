// Namespaces that files of TORLATIX.Tech import by `using` although they take no type from them (no folder declares them).
namespace Classes { internal static class NamespaceMarker { } }
namespace TIS.Imaging { internal static class NamespaceMarker { } }
namespace TORLATIX.Tech.CS { internal static class NamespaceMarker { } }
