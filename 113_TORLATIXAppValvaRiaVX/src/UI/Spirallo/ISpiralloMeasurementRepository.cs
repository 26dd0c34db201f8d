/*
 * Stores Spirallo scan measurements: a scan model is initialized, Tof points are flushed to a
 * TextWriter, the scan is finished, and rows are read back per inspection.
 */
using System.Collections.Generic;
using System.IO;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
  public interface ISpiralloMeasurementRepository
  {
    int UniqueMeasurementDataCount { get; }

    void InitializeMeasurement(SpiralloScanModel model);

    void FinishMeasurement(SpiralloScanModel model);

    void FlushTofData(TextWriter writer, IEnumerable<TofDataPoint> tofDataPoints);

    IEnumerable<MeasurementRowViewModel> GetMeasurementsByInspection(System.Guid inspectionFK);

    void ClearTofUniqueMeasurementData();
  }
}
