// Namespaces that files of TORLATIX.ValvaRia import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.Core.Additional { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.Exceptions { internal static class NamespaceMarker { } }
namespace TORLATIX.Core.UI.Panels { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Behaviour { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.CONTENT_EDITORS.Grids { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup.UI { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Configuration.PlugIn.CommonModule { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.EF.Domain { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.Entity { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.Res { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.Serialization { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Database.Projects.Sections { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.PLUG_IN { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Standards.SharedValueLists { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.SummaryEditor.Business { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Template.Conversion.Business.TemplateUpdates.CeosUpdates.C2 { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Template.Services { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.WinController { internal static class NamespaceMarker { } }
namespace ValvaRia.Core.Models.Imtek { internal static class NamespaceMarker { } }
namespace TORLATIX.App.ValvaRia.VX.LOGIC { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Database.Extensions { internal static class NamespaceMarker { } }
// Declared by files of this folder that are not in the build yet; VX imports them.
namespace TORLATIX.ValvaRia.APPS.ContractorSettings { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.APPS.GAEB { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.APPS.Transfer { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Data.EFExtensions { internal static class NamespaceMarker { } }
