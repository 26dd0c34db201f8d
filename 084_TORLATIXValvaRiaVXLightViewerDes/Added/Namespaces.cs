// Namespaces that files of the viewer import and that hold nothing they use here.
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Data.Entities { }
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.MediaManagement { }
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Utils { }
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Inspections { }
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Utils { }
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Inspections.Models { }
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Inspections.Services { }
namespace TORLATIX.ValvaRia.Template.CommonTypes { }
