// Namespaces that files of the SDK GIS import by `using` although they take no type from them (no folder declares them).
namespace TORLATIX.ValvaRia.SDK.GIS.Utils { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.SDK.GIS.Exceptions { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.SDK.GIS.Exceptions.General { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.SDK.GIS.Exceptions.Model { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.SDK.GIS.App.Services { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Template.Library { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Template.Library.Standard { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Template.Model { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Template.Models.Generated { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Template.ColumnRestrictions.GroupLevelNames { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Tools.Standard.ObservationsManager.Enums.TagFields { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.MQ.Model.EntityAttributes { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.SDK.GIS.Features.SplitSectionFeature.Model { internal static class NamespaceMarker { } }
