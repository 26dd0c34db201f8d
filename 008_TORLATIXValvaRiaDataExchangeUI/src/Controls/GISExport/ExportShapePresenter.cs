/*
 * Keeps the list of export mapping rows for a GIS export view, along with the choice lists for
 * each row. The constructor fills a shared view model with one starting row, the SHP/DBF extension
 * choices and the names of the XML files in the mapping folder, then shows it. Adding or deleting
 * a row changes that shared list in place and passes the same list back to the view's Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using Infragistics.Win;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.GISExport
{
    internal class ExportShapePresenter
    {
        /// <summary>
        /// If DataExchangePath is null, Path.Combine gets "" and returns just "ShapeMappings", a
        /// path relative to the current directory.
        /// </summary>
        private string MappingConfigPath => Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath ?? "", "ShapeMappings");

        IExportShapeView _view;
        ExportShapeViewModel _viewModel;
        public ExportShapePresenter(IExportShapeView view)
        {
            _view = view;
            // The view starts with one row whose extension, file name and mapping file are all
            // empty strings.
            _viewModel = new ExportShapeViewModel()
            {
                Configuration = new List<MappingConfiguration>()
                {
                    new MappingConfiguration()
                    {
                        ExportExtension = "",
                        ExportFileName = "",
                        MappingFile = ""
                    }
                },
                ExtensionsCollection = GetExtensionsCollection(),
                AvailableMappingsCollection = GetAvailableMappingsCollection()
            };
            _view.Show(_viewModel);
        }

        internal ValueListItem[] GetExtensionsCollection()
        {
            return new ValueListItem[] {
                new ValueListItem("SHP"),
                new ValueListItem("DBF"),
            };
        }

        ValueListItem[] GetAvailableMappingsCollection()
        {
            // Creating the folder first means GetFiles never meets a missing directory, so a first
            // run gets an empty array. For example, "Pipes.xml" becomes the item "Pipes".
            if (!Directory.Exists(MappingConfigPath))
            {
                Directory.CreateDirectory(MappingConfigPath);
            }
            return Directory.GetFiles(MappingConfigPath, "*.xml")
                .Select(f => new ValueListItem(Path.GetFileNameWithoutExtension(f)))
                .ToArray();
        }

        internal void CreateEmptyItem()
        {
            _viewModel.Configuration.Add(new MappingConfiguration());
            _view.Refresh(_viewModel.Configuration);
        }

        /// <summary>
        /// If the item is not in the list, nothing is removed, but the view is still refreshed.
        /// </summary>
        internal void Delete(MappingConfiguration item)
        {
            _viewModel.Configuration.Remove(item);
            _view.Refresh(_viewModel.Configuration);
        }

        internal ValueListItem[] RefreshAvailableMappingsCollection()
        {
            // Storing the new array keeps the view model in step with what the caller gets back.
            _viewModel.AvailableMappingsCollection = GetAvailableMappingsCollection();
            return _viewModel.AvailableMappingsCollection;
        }
    }

    public class ExportShapeViewModel
    {
        public List<MappingConfiguration> Configuration { get; set; }
        public ValueListItem[] AvailableMappingsCollection { get; internal set; }
        public ValueListItem[] ExtensionsCollection { get; internal set; }
    }
}
