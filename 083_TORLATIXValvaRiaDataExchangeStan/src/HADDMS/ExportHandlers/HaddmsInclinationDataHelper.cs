/*
 * Turns an inspection's INC measurement into four summary observations: maximum, minimum and
 * average inclination in percent, and maximum deviation in millimetres.
 * PrepareInclinationObservations filters the input and has PrepareInclinationData build and
 * generate an InclinationSummary. It then fills in each observation's value and catalog text.
 * PrepareInclinationData also sets the unit-to-metre field that the short-pipe check reads, so it
 * must run first.
 */
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.Standards;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    internal class HaddmsInclinationDataHelper : IHaddmsInclinationDataHelper
    {
        /// <summary>
        /// Holds 1.0 until PrepareInclinationData sets it from the template unit, and it keeps that
        /// value on the instance between calls.
        /// </summary>
        double _templateUnitToMeterFactor = 1.0;

        /// <summary>
        /// An INC measurement with fewer points than this, for example 9, yields no inclination
        /// observations.
        /// </summary>
        readonly int MINIMUM_MEAS_POINTS_AMOUNT = 10;

        public List<SECOBS> PrepareInclinationObservations(SECINSP inspection, SECOBS secobs, HandleSectionInspectionObservationModel model, LengthUnit templateUnit)
        {
            if (model.IsCombined || model.IsAbandoned) return new List<SECOBS>();

            // Only the first measurement of type INC is used, and any further INC measurements are
            // ignored.
            var meas = inspection.SECMES.FirstOrDefault(meas => meas.MES_Type == "INC");

            if (meas == null || meas.SECMP.Count < MINIMUM_MEAS_POINTS_AMOUNT) return new List<SECOBS>(); // For HADDMS it is enough to have some observations solely for Inspection data.

            var catalogHelper = model.CatalogHelper;
            
            var listNewSecobs = new List<SECOBS>();

            var inclinationSummary = PrepareInclinationData(inspection, meas, templateUnit);

            // GRMAX and GRMIN pass the summary distance of their value plus the given
            // observation's distance.
            var newSecobs = HADDMSModelCreatingHandler.NewSECOBS(inspection, "GRMAX", inclinationSummary.MaxIncDistance, secobs.OBS_Distance, "%", true);

            // The format keeps at most two decimals and drops trailing zeros, using the current
            // culture's separator: 2.456 becomes 2.46 and 3.0 becomes 3.
            newSecobs.OBS_O3_Value = inclinationSummary.MaxInclination.ToString("0.##");

            newSecobs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(newSecobs.OBS_OpCode, newSecobs);

            listNewSecobs.Add(newSecobs);

            newSecobs = HADDMSModelCreatingHandler.NewSECOBS(inspection, "GRMIN", inclinationSummary.MinIncDistance, secobs.OBS_Distance, "%", true);

            newSecobs.OBS_O3_Value = inclinationSummary.MinInclination.ToString("0.##");

            newSecobs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(newSecobs.OBS_OpCode, newSecobs);

            listNewSecobs.Add(newSecobs);

            newSecobs = HADDMSModelCreatingHandler.NewSECOBS(inspection, "GRAVE", null, secobs.OBS_Distance, "%", false);
            newSecobs.OBS_O3_Value = inclinationSummary.Average.ToString("0.##");
            newSecobs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(newSecobs.OBS_OpCode, newSecobs);
            listNewSecobs.Add(newSecobs);

            // The deviation goes into the first value slot in millimetres and uses the default
            // ToString, not the two-decimal format.
            newSecobs = HADDMSModelCreatingHandler.NewSECOBS(inspection, "GRDEF", inclinationSummary.MaxDeviationDistance, secobs.OBS_Distance, "mm", true);
            newSecobs.OBS_O1_Value = inclinationSummary.MaxDeviation.ToString();
            newSecobs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(newSecobs.OBS_OpCode, newSecobs);
            listNewSecobs.Add(newSecobs);

            // Length in template units times the stored factor gives metres. In metres, a length
            // of 4, or a missing length read as 0, is under 5, so all four texts get the warning.
            if ((double)inspection.SECTION.OBJ_Length.GetValueOrDefault(0) * _templateUnitToMeterFactor < 5)
            {
                listNewSecobs.ForEach(obs => obs.OBS_Observation += " Warning: Short pipe - inclination data may be unreliable");                
            }

            return listNewSecobs;
        }

        private InclinationSummary PrepareInclinationData(SECINSP inspection, SECMES measurement, LengthUnit templateUnit)
        {
            string templateLengthUnit = templateUnit == LengthUnit.Feet ? "ft" : "m";
            _templateUnitToMeterFactor = InclinationSummary.GetUnitConversionFactor(templateLengthUnit);

            // Only Distance is scaled to metres. The Y value is copied raw into the measurement
            // and inclination fields, missing values become 0, and Index follows the order of
            // SECMP.
            List<MeasurementPoint> measurementPoints = measurement.SECMP.Select((mp, idx) =>

            new MeasurementPoint(mp.MP_PK)
            {
                DistanceRAW = (double)mp.MP_X_Value.GetValueOrDefault(),
                Distance = (double)mp.MP_X_Value.GetValueOrDefault() * _templateUnitToMeterFactor, //its must be converted to meters
                MeasurementRAW = (double)mp.MP_Y_Value.GetValueOrDefault(),
                MeasurementSrc = (double)mp.MP_Y_Value.GetValueOrDefault(),
                Index = idx,
                SortOrder = mp.MP_SortOrder.GetValueOrDefault(0),
                Inclination = (double)mp.MP_Y_Value.GetValueOrDefault(),
                PointState = (MeasurementPointState)mp.MP_State.GetValueOrDefault()
            }).ToList();

            // Inspection direction 1 is passed as true, and any other or missing direction as
            // false.
            InclinationSummary inclinationSummary = new InclinationSummary(measurementPoints, inspection.INS_InspectionDir.GetValueOrDefault() == 1, (double)inspection.SECTION.OBJ_Length.GetValueOrDefault(), templateLengthUnit);

            // Both invert levels win over depths. If neither pair is complete, the summary gets no
            // altitude or depth.
            if (inspection.SECTION.OBJ_FromNodeInvert.HasValue && inspection.SECTION.OBJ_ToNodeInvert.HasValue)
            {
                inclinationSummary.UsePipeAltitude((double)inspection.SECTION.OBJ_FromNodeInvert.Value, (double)inspection.SECTION.OBJ_ToNodeInvert.Value);
            }
            else if (inspection.SECTION.OBJ_FromNodeDepth.HasValue && inspection.SECTION.OBJ_ToNodeDepth.HasValue)
            {
                inclinationSummary.FromNodeDepth = (double)inspection.SECTION.OBJ_FromNodeDepth.Value;
                inclinationSummary.ToNodeDepth = (double)inspection.SECTION.OBJ_ToNodeDepth.Value;
            }

            inclinationSummary.Generate();

            return inclinationSummary;
        }
    }
}
