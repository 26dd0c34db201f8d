// Entity Framework 6 names of the types the files import from Entity Framework 4's System.Data.
global using EntityState = System.Data.Entity.EntityState;
global using UpdateException = System.Data.Entity.Core.UpdateException;

// Namespaces that files of the data service import by `using` although they take no type from them (no folder
// declares them; System.Data.Metadata.Edm and System.Data.Common.CommandTrees are Entity Framework 4's, whose
// assembly this project leaves out for Entity Framework 6).
namespace BusinessEF { internal static class NamespaceMarker { } }
namespace System.Data.Common.CommandTrees { internal static class NamespaceMarker { } }
namespace System.Data.Metadata.Edm { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.ValvaRia { internal static class NamespaceMarker { } }
namespace TORLATIX.Core_VX.JobLog { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.ADO.NET.EntityFramework.Util { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.BC { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.Common { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.EntityFramework { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.Net { internal static class NamespaceMarker { } }
namespace TORLATIX.Data.Tools { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Configuration { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.Constants { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.Enumerator { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.Tools { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.DataService.DataContracts { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Global { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Service { internal static class NamespaceMarker { } }
