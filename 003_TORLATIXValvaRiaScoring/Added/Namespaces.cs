// Namespaces that files of TORLATIX.ValvaRia.Scoring import by `using` although they take no type from them (no folder declares them).
namespace CvDFramework_v8 { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Database { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Models.RatingModels { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.VX.Configuration { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.VX.LOGIC { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Scoring.Database { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Scoring.DDMS.Classes { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Scoring.Exceptions { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Scoring.NodeScoring { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Scoring.SectionScoring { internal static class NamespaceMarker { } }
namespace TORLATIX.ValvaRia.Scoring.StringCalc { internal static class NamespaceMarker { } }
