using Infragistics.Win;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.Logic;
using TORLATIX.ValvaRia.Data.Models;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia.Data.Logic.Catalogs;
using TORLATIX.Core.Forms;
using TORLATIX.ValvaRia.Data.Logic.Import.ImportEscrira;
using TORLATIX.ValvaRia.Data.Logic.Data;
using TORLATIX.ValvaRia.Reporting.UI.States;
using TORLATIX.ValvaRia.Data.Logic;
using TORLATIX.ValvaRia.Data.Context;
using static TORLATIX.Core.Messaging;
using TORLATIX.ValvaRia.Clients.RehabCatalog;
using TORLATIX.ValvaRia.API.Infrastructure.Models.RehabCatalog;
using TORLATIX.Core.UI.Mvvm;
using RestSharp;
using Newtonsoft.Json;
using TORLATIX.ValvaRia.Data.Providers;
using TORLATIX.ValvaRia.Data.Logic.Data.Providers;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
}
