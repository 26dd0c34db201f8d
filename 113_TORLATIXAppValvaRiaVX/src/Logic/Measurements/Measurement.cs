/*
 * Records a live series of distance/value points for one inspection into the SECMES and SECMP
 * tables. The constructor opens its own database context, reads whether inclination data is
 * simulated from a file, and creates a disabled 200 ms Windows Forms timer. Start looks for
 * existing measurements of the same type, asks before deleting them, inserts a new SECMES row and
 * enables the timer. Each tick reads new values and then ignores them, trims points left behind by
 * a reversal, stops at the start on a backward run, or appends a point. StopAndDispose ends
 * recording, discards runs of under ten points and releases everything.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Measurements
{
    /// <summary>
    /// Represents a generic measurement implementation that can be used for inclination or temperature measurement.
    /// </summary>
    internal class Measurement : IDisposable
    {
        /// <summary>
        /// Raised when recording ends without StopAndDispose: either the backward run reached zero,
        /// or simulated data could not be opened or read.
        /// </summary>
        public event EventHandler Interrupted;

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Measurements.Measurement";

        #region Variables

        /// <summary>
        /// Runs with fewer points than this are deleted in StopAndDispose; for example, 9 saved
        /// points discard the whole measurement.
        /// </summary>
        private readonly int MINIMUM_MEAS_POINTS_AMOUNT = 10;
        /// <summary>
        /// Generated once per instance and used as the primary key of the SECMES row that Start
        /// inserts.
        /// </summary>
        private Guid _id;
        private string _type;
        private Double _currentDistance;
        /// <summary>
        /// Holds the position from the last saved point or trimming step. It starts at 0, so a
        /// first read at distance 0 counts as no progress.
        /// </summary>
        private Double _previousDistance;
        private Double _currentValue;
        private Double _previousValue;
        private bool _isSimulation;
        private bool _valueReadSuccess;
        private bool _distReadSuccess;
        private bool _isForward;
        private StreamReader _simulationFileReader;
        private Timer _updateTimer;

        private SECINSP _inspection;
        private SECMES _measurement;
        /// <summary>
        /// Filled by MeasurementsAlreadyExists and emptied by DeleteMeasurements; StopAndDispose
        /// reuses it to hold only its own measurement key.
        /// </summary>
        private List<Guid> _existingMeasurementsIds;
        /// <summary>
        /// Counts the points saved so far. It also supplies each point's sort order and is never
        /// lowered when points are trimmed.
        /// </summary>
        private int _pointsCount;
        private WCUSEREntities _dbContext;

        private bool _disposed = false;

        #endregion

        /// <summary>
        /// Represents a generic measurements implementation.
        /// </summary>
        public Measurement(SECINSP inspection, String type, Boolean isForward)
        {
            _inspection = inspection;
            _type = type;
            _isForward = isForward;
            _id = Guid.NewGuid();

            // Needs an open current project, because the connection string comes from its user
            // database.
            _dbContext = new WCUSEREntities(TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Connector.Information.ConnectionString);

            var configuration = new clsConfiguration(clsCore.RunningAppName);
            _isSimulation = configuration.GetBool("InclinationRecording", "SimulateFromFile", false);
            if (_isSimulation && _type == "INC")
            {
                OpenSimulationFile(configuration.GetString("InclinationRecording", "SimulateFileName", ""));
            }

            // The timer is created after OpenSimulationFile has run, which is why that method
            // checks it for null; it stays off until Start.
            _updateTimer = new Timer();
            _updateTimer.Interval = 200;
            _updateTimer.Enabled = false;
            _updateTimer.Tick += OnUpdate;
        }

        /// <summary>
        /// Starts a measurement process.
        /// </summary>
        /// <returns>True if the measurement was started.</returns>
        public Boolean Start()
        {
            // A simulated inclination whose file failed to open is rejected here, and this is how
            // that failure reaches the caller.
            if (_disposed || (_isSimulation && _type == "INC" && _simulationFileReader == null))
            {
                return false;
            }

            // Declining the overwrite cancels the start with only a log entry, and nothing is
            // written to the database.
            if (MeasurementsAlreadyExists())
            {
                if (OverwriteExisting())
                {
                    DeleteMeasurements();
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgTypeInfo, clsCore.enmClassTypes.ctModuleClass, nameof(Measurement), nameof(Start), GetName() + " meassurement canceled");
                    return false;
                }
            }

            // The row is saved at once so that points written by SaveNewPoint can refer to it
            // through MP_Measurement_FK.
            _measurement = new SECMES();
            _measurement.MES_PK = _id;
            _measurement.MES_Inspection_FK = _inspection.INS_PK;
            _measurement.MES_Name = "recorded";
            _measurement.MES_Type = _type;
            _measurement.MES_Method = "VALVARIA";
            _measurement.MES_Date = DateTime.Now;

            _dbContext.SECMES.AddObject(_measurement);
            _dbContext.SaveChanges();

            _updateTimer.Enabled = true;
            return true;
        }

        /// <summary>
        /// Performed to measure values and save them to a database.
        /// </summary>
        public void OnUpdate(object sender, EventArgs e)
        {
            // The checks run in a fixed order. A stalled or failed read is ignored first, and a
            // reversal is trimmed next. Only a valid read that moved in the right direction
            // reaches the stop check or gets saved.
            UpdateValues();

            if (NoProgressOrInvalidRead())
            {
                return;
            }

            if (MovementAgainstMeasurementDirection())
            {
                DeleteObsoletePoints();
                return;
            }

            // A backward run stops once the distance reaches zero or less, and the final point is
            // still saved before Interrupted is raised.
            if (BackwardReachedStart())
            {
                _updateTimer.Enabled = false;
                SaveNewPoint();
                Interrupted?.Invoke(this, null);
                return;
            }

            SaveNewPoint();
        }

        /// <summary>
        /// Stops the measurements and removes it from the database if there is a small number of points.
        /// </summary>
        public void StopAndDispose()
        {
            _updateTimer.Enabled = false;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgTypeInfo, clsCore.enmClassTypes.ctModuleClass, nameof(Measurement), nameof(StopAndDispose), GetName() + " measurement stopped. Measurements=" + _pointsCount);

            // Start must have run past its checks before this point, because this code uses the id
            // list and _measurement that Start sets up. A short run is deleted through
            // DeleteMeasurements, points and header row alike.
            if (_pointsCount < MINIMUM_MEAS_POINTS_AMOUNT)
            {
                _existingMeasurementsIds.Clear();
                _existingMeasurementsIds.Add(_measurement.MES_PK);
                DeleteMeasurements();

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgTypeInfo, clsCore.enmClassTypes.ctModuleClass, nameof(Measurement), nameof(StopAndDispose), GetName() + " measurement discarded. Not enough data for a valid measurement results");
            }
            Dispose();
        }

        private String GetName()
        {
            switch (_type)
            {
                case "INC":
                    return "Inclination";
                case "TEM":
                    return "Temperature";
                default:
                    return "Unknown";
            }
        }

        private void OpenSimulationFile(string simulationFileName)
        {
            try
            {
                _simulationFileReader = new StreamReader(simulationFileName);
                while (!_simulationFileReader.EndOfStream)
                {
                    // Lines up to and including the first one containing "Values..." are treated
                    // as header and skipped. The reader is left at the first data line, or at end
                    // of file if that marker is missing.
                    if (_simulationFileReader.ReadLine().Contains("Values..."))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An empty configured file name also ends up here, because StreamReader rejects
                // it. This runs during construction, before the timer exists and before any
                // handler can subscribe, so Interrupted has no listener yet. Start reports the
                // failure instead by returning false.
                if (_updateTimer != null)
                {
                    _updateTimer.Enabled = false;
                }
                _simulationFileReader?.Dispose();
                _simulationFileReader = null;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgTypeFatalError, clsCore.enmClassTypes.ctModuleClass, nameof(Measurement), nameof(OpenSimulationFile), "[" + GetName() + "]Error while opening simulation data file:\n" + ex.Message);
                Interrupted?.Invoke(this, null);
            }
        }

        private bool MeasurementsAlreadyExists()
        {
            // Only rows of this inspection and type that are not marked deleted count as existing.
            _existingMeasurementsIds = _dbContext.SECMES
                .Where(mes => mes.MES_Inspection_FK == _inspection.INS_PK && mes.MES_Type == _type && mes.MES_Deleted == null)
                .Select(mes => mes.MES_PK)
                .ToList();

            return _existingMeasurementsIds.Count > 0;
        }

        private bool OverwriteExisting()
        {
            string question = GetOverwriteMessage();
            string title = Translation.Txt("TORLATIX.App.ValvaRia.VX.FormBase", "Dialog_NewInclinationTitle", "Confirm");

            return VXMessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private string GetOverwriteMessage()
        {
            switch (_type)
            {
                case "INC":
                    return Translation.Txt(CLASS_NAME, "Dialog_NewInclination", "Do you want to overwrite existing inclination?");
                case "TEM":
                    return Translation.Txt(CLASS_NAME, "Dialog_NewTemperature", "Do you want to overwrite existing temperature?");
                default:
                    return Translation.Txt(CLASS_NAME, "Dialog_NewUnknown", "Do you want to overwrite existing measurement?");
            }
        }

        private void DeleteMeasurements()
        {
            // Builds one indexed placeholder per key, so two keys give "{0},{1}". The keys are
            // passed as strings so that ExecuteStoreCommand binds them as parameters.
            var idParameters = _existingMeasurementsIds.Select(id => (object)id.ToString()).ToArray();
            var placeholders = string.Join(",", idParameters.Select((id, index) => "{" + index + "}"));

            // Points are removed before their SECMES rows, so no SECMP row is left referring to a
            // deleted measurement.
            var deleteCommand = "DELETE FROM SECMP WHERE MP_Measurement_FK IN (" + placeholders + ")";
            _dbContext.ExecuteStoreCommand(deleteCommand, idParameters);

            deleteCommand = "DELETE FROM SECMES WHERE MES_PK IN (" + placeholders + ")";
            _dbContext.ExecuteStoreCommand(deleteCommand, idParameters);

            _existingMeasurementsIds.Clear();
        }

        private void UpdateValues()
        {
            if (_isSimulation)
            {
                // Both flags start true; a failed read clears them and has already stopped
                // the timer.
                _distReadSuccess = true;
                _valueReadSuccess = true;
                ReadNextSimulatedValues();
            }
            else
            {
                _currentValue = GetMeasuredValue();
                _currentDistance = Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.cvDistCounton1, out _distReadSuccess);
            }
        }

        private double GetMeasuredValue()
        {
            // For any type other than INC or TEM the value flag is never set. It keeps its initial
            // false, so every tick is treated as an invalid read.
            switch (_type)
            {
                case "INC":
                    return Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.cvSlope, out _valueReadSuccess);
                case "TEM":
                    return Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.cvTemperature, out _valueReadSuccess);
                default:
                    return 0;
            }
        }

        private void ReadNextSimulatedValues()
        {
            try
            {
                // Each data line is expected as distance;value. At end of file ReadLine returns
                // null and Split throws, so running out of lines ends the simulation through the
                // catch block.
                string pointData = _simulationFileReader.ReadLine();
                string[] values = pointData.Split(';');
                _currentDistance = double.Parse(clsGbz.ReplaceDecSep(values[0]));
                _currentValue = double.Parse(clsGbz.ReplaceDecSep(values[1]));
            }
            catch (Exception ex)
            {
                // Clearing only the value flag is enough for NoProgressOrInvalidRead to skip this
                // tick.
                _valueReadSuccess = false;
                _updateTimer.Enabled = false;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgTypeFatalError, clsCore.enmClassTypes.ctModuleClass, nameof(Measurement), nameof(ReadNextSimulatedValues), "[" + GetName() + "]Error while reading simulation points:\n" + ex.Message);
                Interrupted?.Invoke(this, null);
            }
        }

        private bool NoProgressOrInvalidRead()
        {
            // Distances are compared exactly, so an unchanged counter reading produces no point.
            return _currentDistance == _previousDistance || !_distReadSuccess || !_valueReadSuccess;
        }

        private bool MovementAgainstMeasurementDirection()
        {
            // This is never true before the first point. For example, a forward run with previous
            // 5.0 and current 4.2 counts as moving against the direction.
            return _pointsCount > 0 &&
                ((_isForward && _previousDistance > _currentDistance) || (!_isForward && _previousDistance < _currentDistance));
        }

        private void DeleteObsoletePoints()
        {
            string comparisonOperator = _isForward ? ">" : "<";
            // The doubled braces survive string.Format as {0} and {1}. A forward run gives "DELETE
            // FROM SECMP WHERE MP_Measurement_FK = {0} AND MP_X_Value > {1}", which removes the
            // saved points beyond the current distance.
            string deleteCommand = string.Format("DELETE FROM {0} WHERE {1} = {{0}} AND {2} {3} {{1}}", "SECMP", "MP_Measurement_FK", "MP_X_Value", comparisonOperator);
            _dbContext.ExecuteStoreCommand(deleteCommand, _measurement.MES_PK.ToString(), _currentDistance);

            // Moving the reference here makes the next tick compare against the trimmed position
            // rather than the last saved point.
            _previousDistance = _currentDistance;
            _previousValue = _currentValue;
        }

        private bool BackwardReachedStart()
        {
            return !_isForward && _currentDistance <= 0;
        }

        private void SaveNewPoint()
        {
            // The pre-increment numbers points 1, 2, 3 and onward, and each point is committed
            // with its own SaveChanges.
            SECMP sECMP = new SECMP
            {
                MP_PK = Guid.NewGuid(),
                MP_Measurement_FK = _measurement.MES_PK,
                MP_X_Value = (Decimal)_currentDistance,
                MP_Y_Value = (Decimal)_currentValue,
                MP_SortOrder = ++_pointsCount
            };

            _dbContext.SECMP.AddObject(sECMP);
            _dbContext.SaveChanges();

            _previousDistance = _currentDistance;
            _previousValue = _currentValue;
        }

        public void Dispose()
        {
            // Repeated calls do nothing, and Start refuses to run once this flag is set.
            if (_disposed)
                return;

            _updateTimer?.Dispose();
            _simulationFileReader?.Dispose();
            _dbContext?.Dispose();
            _disposed = true;
        }
    }
}
