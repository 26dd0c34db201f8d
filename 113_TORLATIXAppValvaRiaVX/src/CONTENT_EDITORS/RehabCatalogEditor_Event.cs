using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using System.Windows.Forms;
using TORLATIX.Core.Logic;
using static TORLATIX.Core.Messaging;
using TORLATIX.ValvaRia.Data.CacheProvider;
using TORLATIX.ValvaRia.Data.Logic.Catalogs;
using TORLATIX.ValvaRia.Data.Logic.Import.ImportEscrira;
using TORLATIX.ValvaRia.Data.Models;
using TORLATIX.ValvaRia.API.Infrastructure.Models;
using RestSharp;
using Newtonsoft.Json;
using TORLATIX.ValvaRia.Standards.Logic.Algorithms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core.Forms;
using TORLATIX.ValvaRia.API.Infrastructure.Models.RehabCatalog;
using TORLATIX.ValvaRia.API.Infrastructure.Entities;
using TORLATIX.Core.UI.Mvvm;
using TORLATIX.Core.UI;
using Infragistics.Win;
using TORLATIX.ValvaRia.API.Infrastructure.Entities.RehabCatalog;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Logic.MapComponentTable;
using TORLATIX.ValvaRia.Reporting.UI.States;
using System.Data.Entity;
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.ValvaRia.Reporting.Data;
using TORLATIX.Core.UI.Generator;
using TORLATIX.ValvaRia.API.Infrastructure.Models.Converters;
    using TORLATIX.ValvaRia.Data.Logic.Data;
using TORLATIX.ValvaRia.Data.Providers;
using TORLATIX.ValvaRia.Data.Logic.Data.Providers;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
}
