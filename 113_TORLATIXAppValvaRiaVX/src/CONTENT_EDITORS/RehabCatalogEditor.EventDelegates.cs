/*
 * Declares the rehab catalog editor's progress and loaded-status delegate types. Their signatures
 * match the observation catalog editor's delegates, but they are distinct delegate types, so an
 * instance of one cannot be assigned to a variable of the other. A method group still converts to
 * either.
 */
using TORLATIX.Core.Forms;
using TORLATIX.Core.Logic;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Forms;
using TORLATIX.Core.UI.Generator;
using TORLATIX.Core.UI.Layout;
using TORLATIX.Core.UI.Mvvm;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia.API.Infrastructure.Entities;
using TORLATIX.ValvaRia.API.Infrastructure.Models.RehabCatalog;
using TORLATIX.ValvaRia.Data.Context;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Logic;
using TORLATIX.ValvaRia.Data.Models;
using TORLATIX.ValvaRia.Reporting.UI.States;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using RestSharp;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.ValvaRia.API.Infrastructure.Models;
using TORLATIX.ValvaRia.Clients.RehabCatalog;
using TORLATIX.ValvaRia.Data.Logic.Catalogs;
using TORLATIX.ValvaRia.Data.Logic.Import.ImportEscrira;
using TORLATIX.ValvaRia.Data.Providers;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public delegate void RehabCatalogEditor_OnUpdateProgress(object sender, String statusText, int value);

    /// <summary>
    /// catalogLoaded is a plain bool, so only loaded or not loaded can be reported, with no third
    /// state.
    /// </summary>
    public delegate void RehabCatalogEditor_OnLoadedStatus(object sender, Boolean catalogLoaded); 
}
