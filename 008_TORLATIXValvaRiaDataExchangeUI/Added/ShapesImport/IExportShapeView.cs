using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.GISExport
{
    /// <summary>
    /// The shape export step as its presenter sees it: shows the export model, and shows the
    /// mapping list again after an entry was added or removed.
    /// </summary>
    internal interface IExportShapeView
    {
        void Show(ExportShapeViewModel viewModel);
        void Refresh(List<MappingConfiguration> configuration);
    }
}
