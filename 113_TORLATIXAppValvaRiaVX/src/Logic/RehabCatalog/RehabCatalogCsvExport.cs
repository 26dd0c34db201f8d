/*
 * Exports one rehab catalog to a CSV file in a chosen folder. Export loads the catalog XML into a
 * DataSet through RehabCatalogProvider.LoadCatalog, builds the target path from the catalog's file
 * name, and asks before overwriting an existing file. SaveToFile then writes one row per pairing
 * of a single method with a method group, linked through the MGSMX table. The DataSet and path are
 * kept in fields that Export must set before SaveToFile runs; they are cleared only after a
 * successful export. Errors are logged, shown in a message box except for some I/O errors, and
 * make Export return false.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.CLPlugIn;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin.PlugIn;
#endregion
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class RehabCatalogCsvExport
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog.RehabCatalogCsvExport";
        /// <summary>
        /// These two lists set the CSV column order for both the header and each row, so their
        /// names must stay distinct: Union drops repeats from the header while rows would still
        /// write both values.
        /// </summary>
        private List<string> _methodGroupColumns = new List<string> { "MG_SortOrder", "MG_Key", "MG_Type", "MG_Text1", "MG_Color" };
        private List<string> _singleMethodColumns = new List<string> { "SM_SortOrder", "SM_Key", "SM_Type", "SM_Text1", "SM_Unit", "SM_Price1",
            "SM_ObjectType", "SM_WholeLength", "SM_LengthType", "SM_DefaultLength", "SM_DefaultLengthUnit", "SM_Color"
        ,"SM_FixedPrice", "SM_GoverningPosition"
        };
        private TORLATIX.Core.Logs.ILogger _logger = TORLATIX.Core.Logs.Logger.Get<RehabCatalogCsvExport>(VXComponent.ValvaRiaVXApplications);
        private DataSet _rehCatalogDataSet;
        private string _csvFilePath;

        public bool Export(RehabCatalogHeader header, string path)
        {
            _rehCatalogDataSet = RehabCatalogProvider.LoadCatalog(header);
            // For example, FileName "Rehab_DE.xml" and path "C:\out" give "C:\out\Rehab_DE.csv".
            _csvFilePath = Path.Combine(path, Path.GetFileNameWithoutExtension(header.FileName) + ".csv");
            // This is captured before the overwrite prompt so the catch below can tell a locked
            // existing file from other I/O failures.
            var alreadyExists = File.Exists(_csvFilePath);
            if (!OverwriteIfExists())
                return false;

            try
            {
                SaveToFile();
            }
            catch (IOException exception)
            {
                // Only when the file existed beforehand does the user get the hint that it may be
                // open elsewhere; otherwise an I/O error is only logged.
                if (alreadyExists)
                    VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ExportFailedIOMsg", "Export failed. Please check if file is not opened in another application."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                _logger.Exception(exception, "Error while exporting RehabCatalog to csv.");
                return false;
            }
            catch (Exception exception)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ExportFailedMsg", "Failed to export the catalog"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                _logger.Exception(exception, "Error while exporting RehabCatalog to csv.");
                return false;
            }

            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExportSuccessfulMsg", "Catalog exported successfully to path: \"{0}\"", _csvFilePath), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            _rehCatalogDataSet = null;
            _csvFilePath = null;
            return true;
        }

        private void SaveToFile()
        {
            using (var csvWriter = new CsvWriter(_csvFilePath))
            {
                csvWriter.WriteHeader(_methodGroupColumns.Union(_singleMethodColumns));

                var mgsmxTable = _rehCatalogDataSet.Tables["MGSMX"];
                var groupMethodTable = _rehCatalogDataSet.Tables["METHODGROUP"];

                // Both joins are inner joins, so a method in two groups gives two rows, and a
                // method without a link or with a link to a missing group is left out. Rows are
                // sorted by group order, then method order, then key, and each row's values follow
                // the two column lists.
                _rehCatalogDataSet.Tables["SINGLEMETHOD"].AsEnumerable()
                    .Join(mgsmxTable.AsEnumerable(),
                        (method) => method.Field<Guid>("SM_PK"),
                        (groupSingleMethod) => groupSingleMethod.Field<Guid>("MSX_SingleMethod_FK"),
                        (method, groupSingleMethod) => new { method, groupSingleMethod })
                    .Join(groupMethodTable.AsEnumerable(),
                        (a) => a.groupSingleMethod.Field<Guid>("MSX_MethodGroup_FK"),
                        (groupMethod) => groupMethod.Field<Guid>("MG_PK"),
                        (a, groupMethod) => new { a, groupMethod })
                    .OrderBy((a) => a.groupMethod["MG_SortOrder"])
                    .ThenBy((a) => a.a.method["SM_SortOrder"])
                    .ThenBy((a) => a.a.method["SM_Key"])
                    .Select((a) =>
                    new { Values = new List<object>(
                        _methodGroupColumns.Select(mgCol => a.groupMethod[mgCol]).Concat(
                        _singleMethodColumns.Select(smCol => a.a.method[smCol]))) })
                    .ForEach((row) => csvWriter.WriteValues(row.Values));
            }
        }

        private bool OverwriteIfExists()
        {
            // Returns true when there is no file yet or when the user answers Yes.
            return !File.Exists(_csvFilePath) ||
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "OverwriteCsvMsg", "Catalog export already exists, do you want to overwrite it?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes;
        }
    }
}
