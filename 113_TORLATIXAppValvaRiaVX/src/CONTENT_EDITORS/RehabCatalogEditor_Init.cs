using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia.Data.Logic;
using TORLATIX.ValvaRia.Data.Logic.Import.ImportEscrira;
using TORLATIX.Core.Logic;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.API.Infrastructure.Models;
using TORLATIX.Core.Forms;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Standards.Logic.Algorithms;
using TORLATIX.Core.UI;
using TORLATIX.App.ValvaRia.VX.Helpers;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
}
