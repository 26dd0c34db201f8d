// Namespaces that files of TORLATIX.ServiceHost import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.Core.Environment { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.UI.TREEVIEW.Tree { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.Windows { internal static class NamespaceMarker { } }
namespace TORLATIX.DatabaseLib.Access { internal static class NamespaceMarker { } }
namespace TORLATIX.DatabaseLib.Interface { internal static class NamespaceMarker { } }
namespace TORLATIX.DatabaseLib.Mapping { internal static class NamespaceMarker { } }
namespace TORLATIX.Entity.Common { internal static class NamespaceMarker { } }
namespace TORLATIX.Entity.Common.Object { internal static class NamespaceMarker { } }
namespace TORLATIX.Entity.Common.Object.Access { internal static class NamespaceMarker { } }
namespace TORLATIX.Entity.Common.Object.Integration.Object { internal static class NamespaceMarker { } }
namespace TORLATIX.Entity.Common.Object.Integration.Object.Export { internal static class NamespaceMarker { } }
namespace TORLATIX.Entity.Common.Object.Integration.Object.Read { internal static class NamespaceMarker { } }
namespace TORLATIX.Entity.Integration { internal static class NamespaceMarker { } }
namespace TORLATIX.Sx { internal static class NamespaceMarker { } }
namespace ValvaRia.Data.Interfaces { internal static class NamespaceMarker { } }
namespace ValvaRia.Ops { internal static class NamespaceMarker { } }
