// Namespaces the linked MetaDBInteraction.cs imports and no assembly of this program declares
// (another version's; the file uses no type of them).
namespace TORLATIX.ValvaRia.Business.Maintenance { internal static class NamespaceMarker { } }
