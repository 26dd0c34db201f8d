// Namespaces that files of this program import and that hold nothing they use here.
namespace ValvaRia.Draw.UserControls { }
namespace ValvaRia.Draw.Models { }
namespace ValvaRia.Draw.Models.Tools { }
namespace ValvaRia.Draw.Interfaces { }
namespace ValvaRia.Draw.Core.Data { }
namespace TORLATIX.Core.IO { }
namespace TORLATIX.Core.Models.Config { }
namespace TORLATIX.ValvaRia.Draw.Common.Draw { }
