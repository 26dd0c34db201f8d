/*
 * Writes TOF scan data to an ini-style text file and records each scan's lifecycle as a row in the
 * SECMES table. InitializeMeasurement must run first: it resets the line counter, creates the file
 * with its [TofData] header and inserts a started row. FlushTofData then appends points.
 * FinishMeasurement marks the row executed, also marks it cancelled if no point was kept, and
 * stamps its end time. Points are deduplicated in a set that lasts across measurements until
 * ClearTofUniqueMeasurementData is called. Without a database, every database step is skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo;

public class SpiralloMeasurementRepository : ISpiralloMeasurementRepository
{
    private static readonly ILogger _logger = Logger.Get<SpiralloMeasurementRepository>(VXComponent.TofSpirallo);
    /// <summary>
    /// Both delegates stay null when no database is passed, and every database call goes through
    /// ?.Invoke, so it becomes a no-op.
    /// </summary>
    private readonly Action<Action<WCUSEREntities>> _databaseAction;
    private readonly Func<Func<WCUSEREntities, SECMES[]>, SECMES[]> _databaseFunc;
    /// <summary>
    /// Index used in the Val&lt;n&gt; keys. It is reset to zero per measurement and advanced only
    /// for points that are actually written.
    /// </summary>
    private int _currentLineNumber;
    private HashSet<(double MeterCounter, short PanAngle, double Distance)> _tofUniqueMeasurementData;

    public SpiralloMeasurementRepository(UserDatabase database)
    {
        _tofUniqueMeasurementData = new HashSet<(double MeterCounter, short PanAngle, double Distance)>();
        if (database != null)
        {
            _databaseAction = database.ExecuteAction;
            _databaseFunc = database.ExecuteFunc;
        }
        else
        {
            _logger.Error("Cannot store spirallo measurement in database. Database reference not passed to Spirallo");
        }
    }

    public int UniqueMeasurementDataCount => _tofUniqueMeasurementData.Count;

    public void ClearTofUniqueMeasurementData()
    {
        _tofUniqueMeasurementData.Clear();
    }

    public void InitializeMeasurement(SpiralloScanModel model)
    {
        _currentLineNumber = 0;
        InitializeMeasurementFile(model);
        InitializeMeasurementDb(model);
    }

    private static void InitializeMeasurementFile(SpiralloScanModel model)
    {
        // Missing parent folders are created. An existing file is replaced, so earlier data under
        // the same name is lost.
        Directory.CreateDirectory(Path.GetDirectoryName(model.FileName));
        File.WriteAllText(model.FileName, @"[TofData]" + Environment.NewLine);
    }

    private void InitializeMeasurementDb(SpiralloScanModel model)
    {
        _databaseAction?.Invoke(db =>
        {
            db.SECMES.AddObject(new SECMES
            {
                MES_PK = model.PK,
                V_MES_Initialized = true,
                MES_TimeStart = model.DateOfStart,
                MES_Type = "TOF",
                MES_Inspection_FK = model.InspectionFK
            });

            db.SaveChanges();
        });
    }

    public void FinishMeasurement(SpiralloScanModel model)
    {
        _databaseAction?.Invoke(db =>
        {
            var meas = db.SECMES.FirstOrDefault(meas => meas.MES_Type == "TOF" && meas.MES_PK == model.PK);
            if (meas == null)
            {
                _logger.Warning(@"Measurement not found in database for PK: " + model.PK);
                return;
            }
            meas.V_MES_Executed = true;
            // A measurement that kept no unique point is flagged cancelled, which hides it from
            // GetMeasurementsByInspection.
            if (_tofUniqueMeasurementData.Count <= 0)
            {
                meas.V_MES_Cancelled = true;
            }
            meas.MES_TimeEnd = DateTime.Now;
            db.SaveChanges();
        });
    }

    public void FlushTofData(TextWriter writer, IEnumerable<TofDataPoint> tofDataPoints)
    {
        var measuredData = new StringBuilder();
        foreach (var tofDataPoint in tofDataPoints)
        {
            var meterCounter = tofDataPoint.MeterCounter;
            var panAngle = tofDataPoint.PanAngle;
            var distance = tofDataPoint.Distance / 1000.0;
            // HashSet.Add returns false for a point already seen, so a duplicate, even from an
            // earlier flush, produces no line and uses no index.
            if (_tofUniqueMeasurementData.Add((meterCounter, panAngle, distance)))
            {
                // Example: counter 12.5, angle 90, distance 1500 mm, sensor 2 and index 0 give
                // Val0="12.5;90;1.5;2".
                measuredData.AppendFormat(
                    @"Val{0}=""{1};{2};{3};{4}""{5}",
                    _currentLineNumber++,
                    meterCounter.ToString(CultureInfo.InvariantCulture),
                    panAngle.ToString(CultureInfo.InvariantCulture),
                    distance.ToString(CultureInfo.InvariantCulture), // Convert mm to m.
                    tofDataPoint.SensorID,
                    Environment.NewLine);
            }
        }
        // The batch is assembled first and written in one call. An empty or fully duplicate batch
        // writes an empty string.
        writer.Write(measuredData.ToString());
    }

    public IEnumerable<MeasurementRowViewModel> GetMeasurementsByInspection(Guid inspectionFK)
    {
        var meas = _databaseFunc?.Invoke(db =>
        {
            return db.SECMES.Where(meas => meas.MES_Type == "TOF" && meas.MES_Inspection_FK == inspectionFK).ToArray();
        });

        // Null means no database is available, as distinct from an empty list when nothing
        // matches.
        if (meas is null)
        {
            return null;
        }
        else
        {
            return meas.Where(meas => !meas.V_MES_Cancelled.GetValueOrDefault()).Select(meas =>
            {
                var measurement = new MeasurementRowViewModel();
                measurement.MeasurementName = meas.MES_TimeStart?.ToString();
                // The file name is rebuilt from the start time in yyyy_MM_dd_HH_mm_ss form plus
                // ".ini". A null start time yields just ".ini".
                measurement.MeasurementFile = meas.MES_TimeStart?.ToString("yyyy_MM_dd_HH_mm_ss") + ".ini";
                return measurement;
            }).ToList();
        }
    }
}
