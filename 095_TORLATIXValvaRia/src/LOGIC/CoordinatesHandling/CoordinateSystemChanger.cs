/*
 * Reprojects the stored shape geometry of the current project's user database from one coordinate
 * system to another. ChangeCoordinateSystem lets the user pick the new system in a dialog and
 * backs up the database, returning null if either step does not succeed. ExecuteConversion works
 * out the old system from its code or WKT, then runs the table updaters one after another on a
 * background task with one shared database context, while a modal progress box blocks the calling
 * thread. Most updaters go through UpdateCoordinates, which converts each row's WKT with
 * ConvertShape and saves in batches. The progress counters are written on the worker thread and
 * read on the UI thread through BeginInvoke.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.TatukWrapper.CoordinateSystem;
using TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using TatukGIS.NDK;
using ValvaRia.Backup;

namespace TORLATIX.ValvaRia.LOGIC.CoordinatesHandling
{
    public class CoordinateSystemChanger
    {
        /// <summary>
        /// Used as the translation scope key for every Translation.Txt lookup in this class.
        /// </summary>
        public const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.CoordinatesHandling.CoordinateSystemChanger";

        /// <summary>
        /// Rows converted per SaveChanges call inside UpdateCoordinates, so tracked changes are
        /// written out in chunks rather than all at the end.
        /// </summary>
        private const int SAVE_CHANGES_BATCH_SIZE = 100;

        private readonly ILogger _logger = Logger.Get<CoordinateSystemChanger>(VXComponent.ValvaRiaCodeFromHelper);

        /// <summary>
        /// Denominator for the progress percentage, set once by CountItemsToUpdate before any table
        /// is processed.
        /// </summary>
        private int _entitiesToUpdate;

        /// <summary>
        /// Running total of converted rows, added to by UpdateProcessedCount and divided by
        /// _entitiesToUpdate in RefreshProgress.
        /// </summary>
        private int _entitiesProcessed;

        /// <summary>
        /// Exists only inside the using block of ExecuteConversion. The worker thread changes its
        /// text and progress through BeginInvoke, so those updates run on the thread that owns the
        /// form.
        /// </summary>
        private frmProgressBox _progressBox;

        //purposely field and not property
        private int _skippedBaselineNodeCount;

        /// <summary>
        /// Returns the dialog result only when the user confirmed with OK and a backup of the
        /// project database was made. Otherwise it returns null, and a failed backup also shows a
        /// warning.
        /// </summary>
        public TGisCoordinateSystemDialogWrapperResult ChangeCoordinateSystem(Form owner, bool isOtherOptionSelected = false)
        {
            // Snapshot of the current project's country, coordinate system and path, passed to the
            // dialog helper. The path also tells the backup which database to copy.
            var projectCoordinateSystemData = new CoordinateSystemData
            {
                Country = WCProject.CurrentProject.ThisProject.PRJ_Country,
                SystemCoordinate = WCProject.CurrentProject.ThisProject.PRJ_SystemCoordinate,
                Path = WCProject.CurrentProject.ThisProject.PRJ_Path
            };

            var result = CoordinateSystemHelper.ChangeCoordinateSystem(owner, projectCoordinateSystemData, isOtherOptionSelected: isOtherOptionSelected);

            // A null result from the helper also fails this test, because null?.DialogResult is
            // not OK, so a closed or failed dialog returns null just like Cancel.
            if (result?.DialogResult != DialogResult.OK)
            {
                return null;
            }

            string errorMessage;

            // The backup is made after the user confirms and before the result is returned. The
            // caller therefore receives a result only when a backup exists.
            if (!BackupDatabase.IsBackupOk(BackupDatabase.MakeBackup(projectCoordinateSystemData.Path, out errorMessage)))
            {
                VXMessageBox.Show(errorMessage, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return null;
            }

            return result;
        }

        /// <summary>
        /// The outer try only covers work on the calling thread, such as resolving the old system
        /// and showing the dialog. Failures inside the background task are handled by the task's
        /// own catch.
        /// </summary>
        public void ExecuteConversion(TGIS_CSCoordinateSystem newCoordinateSystem, string oldWkt)
        {
            TGIS_CSCoordinateSystem oldCooredinateSystem;

            try
            {
                // Resolved before the progress box opens. A malformed oldWkt, such as a string
                // shorter than three characters, throws here and ends in the "incompatible"
                // message.
                oldCooredinateSystem = GetCoordinateSystem(oldWkt);

                // Reset so that a warning left from an earlier run on the same instance is not
                // shown again.
                _skippedBaselineNodeCount = 0;

                using (_progressBox = new frmProgressBox())
                {
                    _progressBox.StartPosition = FormStartPosition.CenterScreen;
                    _progressBox.Text = Translation.Txt(CLASS_NAME, "ChangeCoordinateSystemTitile", "Converting projection system");
                    _progressBox.Message = Translation.Txt(CLASS_NAME, "ProcessingSections", "Processing sections");

                    // The task is started but never awaited. Instead, ShowDialog below blocks
                    // until the worker closes the box, so the code after the using block runs only
                    // once conversion has finished or failed.
                    Task.Factory.StartNew(() =>
                        WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities dbContext) =>
                    {
                        try
                        {
                            // With no WKT for the target system nothing is converted. The finally
                            // block still closes the box, so ShowDialog returns.
                            if (string.IsNullOrEmpty(newCoordinateSystem?.FullWKT))
                            {
                                return;
                            }

                            // Counted before anything changes, using the same filters as the
                            // updaters, so the percentage reflects the rows as they were at the
                            // start.
                            _entitiesToUpdate = CountItemsToUpdate(dbContext);

                            // Each stage posts its label with BeginInvoke before doing the work.
                            // The label appears asynchronously while the database work continues
                            // on this thread.
                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingImportedGeometryBaseline", "Processing imported geometry baseline"));
                            // The imported geometry baseline is handled before any shape table. It
                            // is the only stage that records skipped nodes instead of failing
                            // outright.
                            UpdateNodeImportedGeometryBaselineCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingSections", "Processing sections"));
                            UpdateSectionsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingSectionsInspections", "Processing sections inspections"));
                            UpdateSectionInspectionsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingSectionsObservations", "Processing sections observations"));
                            UpdateSectionObservationsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodes", "Processing nodes"));
                            UpdateNodesCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodesObservations", "Processing nodes observations"));
                            UpdateNodeObservationsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodeEntries", "Processing node entries"));
                            UpdateNodeEntriesCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodeParts", "Processing node parts"));
                            UpdateNodePartsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodeAttributes", "Processing node attributes"));
                            UpdateNodeAttributesCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingGeoAreas", "Processing geo areas"));
                            UpdateGeoAreasCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingGeoObjects", "Processing geo objects"));
                            UpdateGeoObjectsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingJobPositions", "Processing job positions"));
                            UpdateJobPositionsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingProjectShape", "Processing project shape"));
                            UpdateProjectShapeCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            _progressBox.BeginInvoke(new Action<string>(UpdateProgressText), Translation.Txt(CLASS_NAME, "ProcessingNodesObservations", "Processing sections measurements"));
                            UpdateSectionMeasurementsCoordinates(dbContext, oldCooredinateSystem, newCoordinateSystem);

                            // Commits whatever the last batches and the baseline stage left
                            // pending in the shared context.
                            dbContext.SaveChanges();
                            _progressBox.BeginInvoke(new Action(_progressBox.Close));
                        }
                        catch (Exception ex)
                        {
                            // Cleared so that a failed run reports only the error, not the
                            // baseline-skipped warning as well.
                            _skippedBaselineNodeCount = 0;

                            var message = Translation.Txt(CLASS_NAME, "ConvertingCoordinateFailedMessage", "Failed to convert project coordinates. Please check the log for details.");

                            _logger.Exception(ex, message);
                            VXMessageBox.Show(message, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            _progressBox.Close();
                        }
                    }));

                    _progressBox.ShowDialog();
                }

                // Read only after ShowDialog returns, by which point the worker has set the count
                // from the baseline stage.
                if (_skippedBaselineNodeCount > 0)
                {
                    VXMessageBox.Show(
                        Translation.Txt(CLASS_NAME, "ImportedGeometryBaselineSkipped", "The imported geometry baseline of {0} node(s) could not be converted and was left in the previous coordinate system. Please check the log for details.", _skippedBaselineNodeCount),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "CoordinateSystemInvalid", "Converting failed. Selected coordinate system is incompatible with existing one."));
            }
        }

        /// <summary>
        /// Sums the rows each stage will visit across fourteen table queries. Each query counts
        /// only rows that are not deleted and have a value to convert, matching the WHERE filters
        /// of the updaters.
        /// </summary>
        private int CountItemsToUpdate(WCUSEREntities dbContext) =>
            dbContext.SECTION.Count(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null) +
            dbContext.SECINSP.Count(x => x.INS_Deleted == null && x.INS_Shape_WKT != null) +
            dbContext.SECOBS.Count(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null) +
            dbContext.NODE.Count(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null) +
            dbContext.NODOBS.Count(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null) +
            dbContext.NODENTRY.Count(x => x.NOE_Deleted == null && x.NOE_Shape_WKT != null) +
            dbContext.NODPART.Count(x => x.NOP_Deleted == null && x.NOP_Shape_WKT != null) +
            dbContext.NODATTR.Count(x => x.ATTR_Deleted == null && x.ATTR_Shape_WKT != null) +
            dbContext.GEOAREA.Count(x => x.GEA_Deleted == null && x.GEA_Shape_WKT != null) +
            dbContext.GEOOBJ.Count(x => x.GO_Deleted == null && x.GO_Shape_WKT != null) +
            dbContext.JOBPOS.Count(x => x.POS_Deleted == null && x.POS_Shape_WKT != null) +
            dbContext.PROJECT.Count(x => x.PRJ_Deleted == null && x.PRJ_Shape_WKT != null) +
            dbContext.SECMES.Count(x => x.MES_Deleted == null && x.MES_TxtValues != null) +
            dbContext.NODE_MD.Count(x => x.MD_Type == (int)Data.Audit.AuditMetadataType.GeodeticData && x.MD_MetaData != null);

        /// <summary>
        /// Only measurements of type "3DGS" are converted. Their coordinates live in MES_TxtValues,
        /// which is passed to ConvertShape as WKT.
        /// </summary>
        private void UpdateSectionMeasurementsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.SECMES.Where(x => x.MES_Deleted == null && x.MES_TxtValues != null && x.MES_Type == "3DGS"), x => x.MES_TxtValues, (x, v) => { x.MES_TxtValues = v; }, oldCS, newCS);
        }

        /// <summary>
        /// Hands the conversion to ImportedGeometryMetadataStore along with two converters: one for
        /// whole shapes and one for single X/Y pairs. It gets back the number of nodes updated and
        /// the ids of nodes that were skipped.
        /// </summary>
        private void UpdateNodeImportedGeometryBaselineCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            var updatedCount = ImportedGeometryMetadataStore.ConvertBaselineCoordinates(
                dbContext,
                shapeWkt => ConvertBaselineShape(shapeWkt, oldCS, newCS),
                (x, y) => ConvertBaselinePointXY(x, y, oldCS, newCS),
                out var skippedNodeIds);

            // Overwrites rather than adds to the count, so the warning in ExecuteConversion
            // reports this run's skipped nodes.
            _skippedBaselineNodeCount = skippedNodeIds.Count;

            // Skipped nodes count as processed so that the progress bar still advances past them.
            UpdateProcessedCount(updatedCount + skippedNodeIds.Count);
        }

        /// <summary>
        /// Empty input is passed back unchanged. Unlike UpdateCoordinates, a shape that cannot be
        /// parsed or reprojected raises an exception instead of producing null.
        /// </summary>
        private string ConvertBaselineShape(string shapeWkt, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            if (string.IsNullOrEmpty(shapeWkt))
            {
                return shapeWkt;
            }

            var result = ConvertShape(shapeWkt, oldCS, newCS);

            if (string.IsNullOrEmpty(result))
            {
                throw new InvalidOperationException("Imported geometry baseline shape could not be reprojected.");
            }

            return result;
        }

        /// <summary>
        /// Wraps the pair in a point WKT so it can use the same reprojection path as shapes. For
        /// example, x=512345.67 and y=-12.5 become "POINT (512345.67 -12.5)".
        /// </summary>
        private (decimal X, decimal Y) ConvertBaselinePointXY(decimal x, decimal y, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            // Invariant formatting keeps '.' as the decimal separator whatever the current
            // culture, so the parser reads the numbers correctly.
            var pointWkt = FormattableString.Invariant($"POINT ({x} {y})");
            var reprojectedWkt = ConvertShape(pointWkt, oldCS, newCS);

            if (!TryParseWktPointXY(reprojectedWkt, out var convertedX, out var convertedY))
            {
                throw new InvalidOperationException("Imported geometry baseline point could not be reprojected.");
            }

            return (convertedX, convertedY);
        }

        /// <summary>
        /// Reads the first two numbers between the first '(' and the next ')'. For "POINT (10.5
        /// 20.25)", open=6 and close=17, the inner text is "10.5 20.25", and x=10.5, y=20.25. For
        /// "POINT Z (1 2 3)" the third number is ignored.
        /// </summary>
        private static bool TryParseWktPointXY(string wkt, out decimal x, out decimal y)
        {
            x = 0;
            y = 0;

            if (string.IsNullOrWhiteSpace(wkt))
            {
                return false;
            }

            var open = wkt.IndexOf('(');
            // Searching from open+1 makes sure the ')' comes after the '('. When no '(' exists,
            // the search starts at index 0 and the check below rejects the string.
            var close = wkt.IndexOf(')', open + 1);

            if (open < 0 || close < 0)
            {
                return false;
            }

            var tokens = wkt
                .Substring(open + 1, close - open - 1)
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Empty parentheses or a single number leave fewer than two tokens, so parsing fails.
            if (tokens.Length < 2)
            {
                return false;
            }

            // NumberStyles.Float accepts signs, decimals and exponent notation such as "1.5E+05".
            // Both values must parse for the method to return true.
            return decimal.TryParse(tokens[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                   decimal.TryParse(tokens[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
        }

        /// <summary>
        /// The per-table updaters below differ only in the table, the soft-delete column and the
        /// WKT column they read and write through UpdateCoordinates.
        /// </summary>
        private void UpdateSectionsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.SECTION.Where(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null), x => x.OBJ_Shape_WKT, (x, v) => { x.OBJ_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateSectionObservationsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.SECOBS.Where(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null), x => x.OBS_Shape_WKT, (x, v) => { x.OBS_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateNodesCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.NODE.Where(x => x.OBJ_Deleted == null && x.OBJ_Shape_WKT != null), x => x.OBJ_Shape_WKT, (x, v) => { x.OBJ_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateNodeObservationsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.NODOBS.Where(x => x.OBS_Deleted == null && x.OBS_Shape_WKT != null), x => x.OBS_Shape_WKT, (x, v) => { x.OBS_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateNodeEntriesCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.NODENTRY.Where(x => x.NOE_Deleted == null && x.NOE_Shape_WKT != null), x => x.NOE_Shape_WKT, (x, v) => { x.NOE_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateNodePartsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.NODPART.Where(x => x.NOP_Deleted == null && x.NOP_Shape_WKT != null), x => x.NOP_Shape_WKT, (x, v) => { x.NOP_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateNodeAttributesCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.NODATTR.Where(x => x.ATTR_Deleted == null && x.ATTR_Shape_WKT != null), x => x.ATTR_Shape_WKT, (x, v) => { x.ATTR_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateGeoAreasCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.GEOAREA.Where(x => x.GEA_Deleted == null && x.GEA_Shape_WKT != null), x => x.GEA_Shape_WKT, (x, v) => { x.GEA_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateGeoObjectsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.GEOOBJ.Where(x => x.GO_Deleted == null && x.GO_Shape_WKT != null), x => x.GO_Shape_WKT, (x, v) => { x.GO_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateJobPositionsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.JOBPOS.Where(x => x.POS_Deleted == null && x.POS_Shape_WKT != null), x => x.POS_Shape_WKT, (x, v) => { x.POS_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateProjectShapeCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.PROJECT.Where(x => x.PRJ_Deleted == null && x.PRJ_Shape_WKT != null), x => x.PRJ_Shape_WKT, (x, v) => { x.PRJ_Shape_WKT = v; }, oldCS, newCS);
        }

        private void UpdateSectionInspectionsCoordinates(WCUSEREntities dbContext, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            UpdateCoordinates(dbContext, dbContext.SECINSP.Where(x => x.INS_Deleted == null && x.INS_Shape_WKT != null), x => x.INS_Shape_WKT, (x, v) => { x.INS_Shape_WKT = v; }, oldCS, newCS);
        }

        /// <summary>
        /// Streams the query, replaces each row's WKT with its reprojected form, and saves and
        /// reports progress in batches. Because the test is "greater than", the first save happens
        /// on the 101st row, and updatedCount then starts again from zero.
        /// </summary>
        private void UpdateCoordinates<TEntity>(WCUSEREntities dbContext, IQueryable<TEntity> query, Func<TEntity, string> getShape, Action<TEntity, string> setShape, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS) where TEntity : class
        {
            var updatedCount = 0;

            foreach (var item in query)
            {
                updatedCount++;

                // The getter and setter lambdas let one loop serve every table. Whatever
                // ConvertShape returns, including null for WKT it cannot parse, is assigned as is.
                setShape(item, ConvertShape(getShape(item), oldCS, newCS));

                if (updatedCount > SAVE_CHANGES_BATCH_SIZE)
                {
                    dbContext.SaveChanges();
                    UpdateProcessedCount(updatedCount);
                    updatedCount = 0;
                }
            }

            // Saves only the remaining rows that were not yet saved. The remainder is still
            // reported to progress below, even when it is zero.
            if (updatedCount > 0)
            {
                dbContext.SaveChanges();
            }

            UpdateProcessedCount(updatedCount);
        }

        /// <summary>
        /// Adds to the shared total and then asks the UI thread to repaint. The BeginInvoke call
        /// means the worker does not wait for the repaint.
        /// </summary>
        private void UpdateProcessedCount(int count, string text = null)
        {
            _entitiesProcessed += count;
            _progressBox.BeginInvoke(new Action(RefreshProgress));
        }

        /// <summary>
        /// Integer percentage of rows processed. For example, 250 of 1000 rows gives (int)(250 *
        /// 100.0 / 1000) = 25.
        /// </summary>
        private void RefreshProgress()
        {
            _progressBox.Progesss = (int)(_entitiesProcessed * 100.0 / _entitiesToUpdate);
        }

        private void UpdateProgressText(string text)
        {
            _progressBox.Message = text;
        }

        /// <summary>
        /// Accepts three forms: a bare number used as an EPSG code, a string with a five-character
        /// prefix before the code, such as "EPSG:1234", or "WKT" plus one separator followed by the
        /// WKT text. The system is read from a throwaway vector layer after setting it by EPSG or
        /// WKT.
        /// </summary>
        private TGIS_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem)
        {
            var temporaryLayer = new TGIS_LayerVector();

            if (int.TryParse(coordinateSystem, out int epsg))
            {
                temporaryLayer.SetCSByEPSG(epsg);
                return temporaryLayer.CS;
            }

            // A null input yields a null switch value and falls to the default. Input shorter than
            // three characters throws in Substring.
            switch (coordinateSystem?.Substring(0, 3))
            {
                case "EPS":
                    // Skips the five-character prefix. For "EPSG:1234", Substring(5) gives "1234".
                    // A non-numeric remainder throws in Convert.ToInt32.
                    epsg = Convert.ToInt32(coordinateSystem.Substring(5, coordinateSystem.Length - 5));
                    temporaryLayer.SetCSByEPSG(epsg);
                    break;

                case "WKT":
                    var wkt = coordinateSystem.Substring(4, coordinateSystem.Length - 4);
                    temporaryLayer.SetCSByWKT(wkt);
                    break;

                default:
                    // Unrecognised formats fall back to EPSG code 0 rather than throwing.
                    temporaryLayer.SetCSByEPSG(0);
                    break;

            }

            return temporaryLayer.CS;
        }

        /// <summary>
        /// Returns null only when the WKT cannot be turned into a shape. Otherwise it reprojects
        /// the shape from oldCS to newCS and exports the result back to WKT.
        /// </summary>
        private string ConvertShape(string shapeWkt, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS)
        {
            var shape = TGIS_Utils.GisCreateShapeFromWKT(shapeWkt);

            if (shape == null)
            {
                return null;
            }

            var reprojectedShape = TGIS_GeometryFactory.GisCreateReprojectedShape(shape, oldCS, newCS);
            return reprojectedShape.ExportToWKT();
        }
    }
}
