/*
 * Lets the user pick a new coordinate system for the project and reprojects every stored shape
 * from the old system to the new one. ChangeCoordianteSystem fills a dialog with the systems
 * listed for the project's country, or with the full projected list when none are found, then
 * backs up the project before converting. ExecuteConversion runs the conversion in a background
 * task inside a modal progress box, going through sections, section inspections, section
 * observations, nodes and node observations in turn. _oldCS and _newCS are set before the
 * conversion and read by ConvertShape, while _progressBox and the two counters carry progress from
 * the task to the box.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.WCProject;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TatukGIS.NDK;
using ValvaRia.Backup;
using static TORLATIX.App.ValvaRia.VX.Super;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling
{
    internal class CoordinateSystemChanger
    {
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call in this class.
        /// </summary>
        public const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling.CoordinateSystemChanger";

        private const string CoordinateSystemsFilePath = @"C:\Users\Public\Documents\TORLATIX\Common\Resources\List\PRJ_SystemCoordinate.mdb";

        /// <summary>
        /// Parsed from the project's stored system string; the source of every reprojection.
        /// </summary>
        private TGIS_CSCoordinateSystem _oldCS;
        /// <summary>
        /// The dialog's choice; the target of every reprojection and, as WKT, the project's new
        /// stored system.
        /// </summary>
        private TGIS_CSCoordinateSystem _newCS;

        /// <summary>
        /// Total rows to convert, from CountItemsToUpdate; the divisor of the progress percentage.
        /// </summary>
        private int _entitiesToUpdate;
        private int _entitiesProcessed;

        /// <summary>
        /// Shared with UpdateProcessedCount and the UI helpers, which are called from the task and
        /// marshal to the box with BeginInvoke.
        /// </summary>
        private frmProgressBox _progressBox;

        private readonly ILogger _logger = Logger.Get<CoordinateSystemChanger>(VXComponent.ValvaRiaProjectOverview);

        public CoordinateSystemChanger()
        {

        }

        public void ChangeCoordianteSystem()
        {
            using (var dialog = new ChangeCoordianteSystemDialog())
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.Owner = TheMainForm;

                // A missing file or a read error gives zero entries and the fallback branch below.
                var coordinateSystems = LoadCoordinateSystemsFromFile(WCProject.CurrentProject.ThisProject.PRJ_Country);
                _oldCS = GetCoordinateSystem(WCProject.CurrentProject.ThisProject.PRJ_SystemCoordinate);

                if (coordinateSystems.Count > 0)
                {
                    // The current system is appended so the country list also contains it.
                    coordinateSystems.Add(_oldCS);
                    dialog.LoadCoordinateSystems(coordinateSystems, true);
                }
                else
                {
                    // With no country entries, every projected system from the TatukGIS list is
                    // offered, read by index.
                    TGIS_CSProjectedCoordinateSystemList gcsList = new TGIS_CSProjectedCoordinateSystemList();
                    int gcsListCount = (int)gcsList.Count();
                    var projectedCoordinateSystems = new List<TGIS_CSAbstract>(gcsListCount);
                    for (int p = 0; p < gcsListCount; p++)
                    {
                        projectedCoordinateSystems.Add(gcsList.get_WKTObject(p));
                    }

                    dialog.LoadCoordinateSystems(projectedCoordinateSystems);
                }

                // Cancel or any other result leaves the project unchanged and makes no backup.
                if (dialog.ExecuteDialog(TheMainForm, _oldCS) != DialogResult.OK)
                {
                    return;
                }
                _newCS = dialog.SelectedCoordinateSystem;
            }

            // Backup
            if (!BackupDatabase.IsBackupOk(BackupDatabase.MakeBackup(WCProject.CurrentProject.ThisProject.PRJ_Path, out string path)))
            {
                // A failed backup stops here before any shape is changed; the message shows the
                // text that MakeBackup returned in path.
                VXMessageBox.Show(path, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                ExecuteConversion();
            }
            catch
            {
                // Any exception from the conversion ends here with the same message, whatever its
                // cause.
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "CoordinateSystemInvalid", "Converting failed. Selected coordinate system is incompatible with existing one."));
            }
        }

        private List<TGIS_CSAbstract> LoadCoordinateSystemsFromFile(string countryCode)
        {
            List<TGIS_CSAbstract> coordinateSystems = new List<TGIS_CSAbstract>();
            // (a file that is not there cannot be opened: no Jet connection is made for it, which Mono cannot make)
            if (!System.IO.File.Exists(CoordinateSystemsFilePath))
                return coordinateSystems;

            using OleDbConnection connection = new OleDbConnection($"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={CoordinateSystemsFilePath}");
            try
            {
                connection.Open();
                using var command = connection.CreateCommand();

                // The country code is passed as a parameter and matched against LIST_Internal;
                // each non-null LIST_Item is parsed by GetCoordinateSystem.
                command.CommandText = "SELECT LIST_Item FROM Tabelle1 where LIST_Internal = @country";
                command.Parameters.Add(new OleDbParameter("country", OleDbType.VarChar) { Value = countryCode });
                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        if (!dataReader.IsDBNull(0))
                        {
                            coordinateSystems.Add(GetCoordinateSystem(dataReader.GetString(0)));
                        }
                    }
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged and the entries read so far are returned, so the dialog still
                // opens.
                _logger.Exception(ex);
            }
            return coordinateSystems;
        }

        private void ExecuteConversion()
        {
            // The box is also stored in _progressBox so helpers called from the task can reach it.
            using (var progressBox = _progressBox = new frmProgressBox())
            {
                progressBox.StartPosition = FormStartPosition.CenterScreen;
                progressBox.Text = Translation.Txt(CLASS_NAME, "ChangeCoordinateSystemTitile", "Converting projection system");
                progressBox.Message = Translation.Txt(CLASS_NAME, "ProcessingSections", "Processing sections");

                // The task starts once the box is shown, as BeginInvoke needs the box's handle;
                // ShowDialog below blocks until the task's end closes the box, and an error of the
                // task is thrown after it, into the catch in ChangeCoordianteSystem.
                Exception error = null;
                progressBox.Shown += (s, e) => Task.Factory.StartNew(() =>
                {
                    WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities dbContext) =>
                    {
                        // Counted first so the percentage has its total before any batch is
                        // reported.
                        _entitiesToUpdate = CountItemsToUpdate(dbContext);

                        UpdateSectionsCoordinates(dbContext);
                        progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingSectionsInspections", "Processing sections inspections"));
                        UpdateSectionInspectionsCoordinates(dbContext);
                        progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingSectionsObservations", "Processing sections observations"));
                        UpdateSectionObservationsCoordinates(dbContext);
                        progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodes", "Processing nodes"));
                        UpdateNodesCoordinates(dbContext);
                        progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodesObservations", "Processing nodes observations"));
                        UpdateNodeObservationsCoordinates(dbContext);

                        // Stored with the WKT: prefix so GetCoordinateSystem reads it back through
                        // its WKT branch. It is written in the same context, so the final
                        // SaveChanges saves it together with the last batch of shapes.
                        dbContext.PROJECT.First().PRJ_SystemCoordinate = $"WKT:{_newCS.FullWKT}";

                        dbContext.SaveChanges();
                    });
                }).ContinueWith(task =>
                {
                    // The task's exception is an AggregateException; its inner exception is kept
                    // so the real error is the one thrown.
                    error = task.Exception?.InnerException;
                    progressBox.BeginInvoke(new Action(progressBox.Close));
                });

                progressBox.ShowDialog();
                if (error != null)
                    throw error;
            }
            // Reached only when no error was thrown, so the in-memory project changes only after
            // the database was saved.
            WCProject.CurrentProject.ThisProject.PRJ_SystemCoordinate = $"WKT:{_newCS.FullWKT}";
        }

        private int CountItemsToUpdate(WCUSEREntities dbContext)
        {
            // Uses the same predicates as the five update loops, so the processed count reaches
            // this total when every loop completes.
            return dbContext.SECTION.Count(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null) +
                dbContext.SECINSP.Count(x => x.INS_Deleted == null && x.INS_Shape_WKT != null) +
                dbContext.SECOBS.Count(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null) +
                dbContext.NODE.Count(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null) +
                dbContext.NODOBS.Count(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null);
        }

        private void UpdateSectionsCoordinates(WCUSEREntities dbContext)
        {
            int counter = 0;
            // Deleted rows and rows without a shape are skipped, matching CountItemsToUpdate.
            var sections = dbContext.SECTION.Where(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null);
            foreach (var section in sections)
            {
                counter++;
                section.OBJ_Shape_WKT = ConvertShape(section.OBJ_Shape_WKT);
                // Saves every 101 rows, since counter is checked after it is incremented. Example:
                // with 250 sections, saves happen after rows 101 and 202. The last 48 are reported
                // below and written by the final SaveChanges.
                if( counter > 100)
                {
                    dbContext.SaveChanges(false);
                    UpdateProcessedCount(counter);
                    counter = 0;
                }
            }
            // Reports the remainder, which can be zero, so the bar still refreshes.
            UpdateProcessedCount(counter);
        }

        private void UpdateSectionObservationsCoordinates(WCUSEREntities dbContext)
        {
            int counter = 0;
            // Same batching as sections: a save every 101 rows, with the remainder reported at the
            // end.
            var observations = dbContext.SECOBS.Where(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null);
            foreach (var observation in observations)
            {
                counter++;
                observation.OBS_Shape_WKT = ConvertShape(observation.OBS_Shape_WKT);
                if (counter > 100)
                {
                    dbContext.SaveChanges(false);
                    UpdateProcessedCount(counter);
                    counter = 0;
                }
            }
            UpdateProcessedCount(counter);
        }

        private void UpdateNodesCoordinates(WCUSEREntities dbContext)
        {
            int counter = 0;
            var nodes = dbContext.NODE.Where(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null);
            foreach (var node in nodes)
            {
                counter++;
                node.OBJ_Shape_WKT = ConvertShape(node.OBJ_Shape_WKT);
                if (counter > 100)
                {
                    dbContext.SaveChanges(false);
                    UpdateProcessedCount(counter);
                    counter = 0;
                }
            }
            UpdateProcessedCount(counter);
        }

        private void UpdateNodeObservationsCoordinates(WCUSEREntities dbContext)
        {
            int counter = 0;
            var observations = dbContext.NODOBS.Where(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null);
            foreach (var observation in observations)
            {
                counter++;
                observation.OBS_Shape_WKT = ConvertShape(observation.OBS_Shape_WKT);
                if (counter > 100)
                {
                    dbContext.SaveChanges(false);
                    UpdateProcessedCount(counter);
                    counter = 0;
                }
            }
            UpdateProcessedCount(counter);
        }
        
        private void UpdateSectionInspectionsCoordinates(WCUSEREntities dbContext)
        {
            int counter = 0;
            // Same batching as sections. This loop runs second, right after sections, in
            // ExecuteConversion.
            var inspections = dbContext.SECINSP.Where(x => x.INS_Deleted == null && x.INS_Shape_WKT != null);
            foreach (var inspection in inspections)
            {
                counter++;
                inspection.INS_Shape_WKT = ConvertShape(inspection.INS_Shape_WKT);
                if (counter > 100)
                {
                    dbContext.SaveChanges(false);
                    UpdateProcessedCount(counter);
                    counter = 0;
                }
            }
            UpdateProcessedCount(counter);
        }

        private void UpdateProcessedCount(int count, string text = null)
        {
            // The sum is kept on the task thread; only the refresh is posted to the UI thread.
            _entitiesProcessed += count;
            _progressBox.BeginInvoke(new Action(RefreshProgerss));
        }

        private void RefreshProgerss()
        {
            // Percentage of rows done. Example: 150 of 600 gives (150 * 100) / 600 = 25.
            _progressBox.Progesss = (int)((_entitiesProcessed * 100d) / _entitiesToUpdate);
        }

        private void UpdateProgressText(string text)
        {
            _progressBox.Message = text;
        }

        /// <summary>
        /// Accepts a bare EPSG number, "EPSG:&lt;code&gt;" (the code starts at index 5) or
        /// "WKT:&lt;text&gt;"; anything else, including null or a string shorter than three
        /// characters, falls back to EPSG 0.
        /// </summary>
        private TGIS_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem)
        {
            TGIS_LayerVector layer = new TGIS_LayerVector();

            if (int.TryParse(coordinateSystem, out var epsg))
            {
                layer.SetCSByEPSG(epsg);
                return layer.CS;
            }

            // Only the first three characters pick the branch, so "EPSG:4326" takes the EPS case.
            switch (coordinateSystem != null && coordinateSystem.Length >= 3 ? coordinateSystem.Substring(0, 3) : null)
            {
                case "EPS":
                    // A non-numeric code here makes Convert.ToInt32 throw a FormatException.
                    epsg = Convert.ToInt32(coordinateSystem.Substring(5, coordinateSystem.Length - 5));
                    layer.SetCSByEPSG(epsg);
                    break;
                case "WKT":
                    var wkt = coordinateSystem.Substring(4, coordinateSystem.Length - 4);
                    layer.SetCSByWKT(wkt);
                    break;
                default:
                    layer.SetCSByEPSG(0);
                    break;
            }
            return layer.CS;
        }

        private string ConvertShape(string shapeWkt)
        {
            var shape = TGIS_Utils.GisCreateShapeFromWKT(shapeWkt);
            // A WKT that TatukGIS cannot parse gives null, which is written back to the row's
            // shape column.
            if (shape == null)
            {
                return null;
            }
            // Reprojects from _oldCS to _newCS and returns the shape as WKT text for the same
            // column.
            return TGIS_GeometryFactory.GisCreateReprojectedShape(shape, _oldCS, _newCS).ExportToWKT();
        }
    }
}
