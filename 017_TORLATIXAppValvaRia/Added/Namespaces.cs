// Namespaces that Shared.cs and Program.cs import and no assembly of this program declares
// (another version's; the files use no type of them).
namespace TORLATIX.ValvaRia.Core { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.EF.LIB { internal static class NamespaceMarker { } }
