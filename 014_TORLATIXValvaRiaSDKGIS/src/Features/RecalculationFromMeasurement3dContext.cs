using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    public class RecalculationFromMeasurement3dContext
    {
        private int _count = 0;
        public Action<int> ProgressCallback;
        public int MaxCount = 0;

        /// <summary>
        /// Forwarded into both ShapeGenerator and Measurement3DCalculations.Calculate3DMeasurement
        /// so that recalculations from 3D measurements also observe the import "do not overwrite
        /// protected node geometry" rule.
        /// </summary>
        public bool ProtectImportedNodeGeometry { get; set; } = false;

        public void UpdateProgress()
        {
            // The callback runs only on every tenth call, skipping the very first. With MaxCount
            // 50, the 11th call reports 100*10/50 = 20.
            if (ProgressCallback != null 
                && MaxCount > 0
                && _count > 0 
                && _count % 10 == 0)
            {
                // Integer division truncates, and the value can go past 100 when more items are
                // processed than MaxCount.
                ProgressCallback(100 * _count / MaxCount);
            }

            _count++;
        }

        /// <summary>
        /// Aggregated set of Id_Guid values for Node objects whose geometry was not overwritten
        /// during this recalculation because they were flagged as protected.
        /// </summary>
        public ISet<Guid> SkippedProtectedNodeIds { get; } = new HashSet<Guid>();
    }
}
