// Namespaces that files of this program import and that hold nothing they use here.
namespace TORLATIX.ValvaRia.UI { }
namespace TORLATIX.ValvaRia.SDK.GIS.UI.Theme { }
namespace TORLATIX.ValvaRia.Core3d.Infrastructure.ViewLayers { }
namespace TORLATIX.Admin { }
namespace TORLATIX.Core.Graphic { }
namespace TORLATIX.Core.License { }
namespace TORLATIX.Core.Common { }
namespace TORLATIX.Core.UserControls { }
namespace TORLATIX.ValvaRia._3dVX.UI { }
namespace TORLATIX.ValvaRia.SDK.GIS.Data.Objects.References { }
namespace TORLATIX.ValvaRia.SDK.GIS.Data { internal static class Enums { } }
namespace ValvaRia.SDK.GIS.Logging { }
namespace TORLATIX.App.AlnoLor.VX.Features.Program { }
namespace TORLATIX.App.AlnoLor.VX.Infrastructure.Messages { }
namespace TORLATIX.ValvaRia.SDK.GIS.Features.Applications { }
namespace TORLATIX.ValvaRia.SDK.GIS.Features.ERSData { }
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Render { }
namespace TORLATIX.ValvaRia.Core3d.Model.Import.Mon { }
namespace Helper.Extensions { }
namespace TORLATIX.ValvaRia.SDK.GIS.Model.Geometry { }
