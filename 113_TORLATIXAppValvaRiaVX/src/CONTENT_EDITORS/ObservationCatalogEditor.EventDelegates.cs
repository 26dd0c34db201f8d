/*
 * Declares two delegate types: one passes a status string with an integer progress value, the
 * other a flag saying whether the catalog has loaded.
 */
using TORLATIX.Core.Logic;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win.UltraWinTree;
using System;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.Content;
using TORLATIX.ValvaRia.API.Infrastructure.Models;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using TORLATIX.App.ValvaRia.VX.UI.ObservationCatalog.Grid;
using TORLATIX.App.ValvaRia.VX.Logic;
using TORLATIX.App.ValvaRia.VX.UI.ObservationCatalog.DisplayGrid;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// The delegate fixes no range for value; it carries whatever integer the raiser passes.
    /// </summary>
    public delegate void ObservationCatalogEditor_OnUpdateProgress(object sender, String statusText, int value);

    public delegate void ObservationCatalogEditor_OnLoadedStatus(object sender, Boolean catalogLoaded);
}
