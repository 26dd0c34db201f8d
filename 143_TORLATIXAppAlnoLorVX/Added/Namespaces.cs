// Namespaces that files of this program import and that hold nothing they use here.
namespace TORLATIX.ValvaRia.UI { }
namespace TORLATIX.ValvaRia.SDK.GIS.UI.Theme { }
namespace TORLATIX.ValvaRia.Core3d.Infrastructure.ViewLayers { }
