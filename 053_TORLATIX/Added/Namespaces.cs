// Namespaces that files of the data validator import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.ValvaRia.DataValidator.Properties { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.DataValidator.ValidationRules { internal static class NamespaceMarker { } }
