/*
 * Optional step that rescales length and depth fields of the import model from metres to feet when
 * ConvertMeterToFeet is set on the import config. It walks sections, section observations, section
 * inspections, nodes and node observations in turn, replacing each listed field in place. Running
 * it a second time on the same model would scale the values again. Nullable decimals go through
 * the decimal overload directly. Text fields are parsed, converted and written back as text.
 * Fields not listed here keep their values.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixVxModelConvertMeterToFeetHandler : DataExchangeHandler
    {
        /// <summary>
        /// Feet per metre, so 1 m becomes 3.280839895 ft before rounding.
        /// </summary>
        private const decimal FEET_FACTOR = 3.280839895m;
        /// <summary>
        /// Converted values keep four decimal places.
        /// </summary>
        private const int ROUND_PLACES = 4;

        public MiraculixVxModelConvertMeterToFeetHandler(DataExchangeHandler successor) : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfigMiraculix>();
            if (!config.ConvertMeterToFeet)
            {
                // When the option is off, the model is left untouched.
                return;
            }
            var vxModel = context.GetValvariaModel<ValvariaModelImport>();
            ConvertSections(vxModel);
            ConvertSectionObservations(vxModel);
            ConvertSectionInspections(vxModel);
            ConvertNode(vxModel);
            ConvertNodeObservations(vxModel);
        }

        private void ConvertSections(ValvariaModelImport model)
        {
            foreach (var section in model.Sections)
            {
                section.OBJ_Length = ConvertToFeet(section.OBJ_Length);
                section.OBJ_CMPLength= ConvertToFeet(section.OBJ_CMPLength);
                section.OBJ_RealLength = ConvertToFeet(section.OBJ_RealLength);
                section.OBJ_LengthRef = ConvertToFeet(section.OBJ_LengthRef);
                section.OBJ_FromNodeDepth = ConvertToFeet(section.OBJ_FromNodeDepth);
                section.OBJ_ToNodeDepth = ConvertToFeet(section.OBJ_ToNodeDepth);
              
            }
        }
        private void ConvertSectionObservations(ValvariaModelImport model)
        {
            foreach (var sectionObs in model.SectionObservations)
            {
                sectionObs.OBS_Distance = ConvertToFeet(sectionObs.OBS_Distance);
                sectionObs.OBS_DistanceToGo= ConvertToFeet(sectionObs.OBS_DistanceToGo);
            }
        }

        private void ConvertSectionInspections(ValvariaModelImport model)
        {
            foreach (var sectionInspection in model.SectionInspections)
            {
              sectionInspection.INS_EstimatedLength= ConvertToFeet(sectionInspection.INS_EstimatedLength);
              sectionInspection.INS_InspectedLength= ConvertToFeet(sectionInspection.INS_InspectedLength);
            }
        }

        private void ConvertNode(ValvariaModelImport model)
        {
            foreach (var node in model.Nodes)
            {
                node.OBJ_DepthToInvert = ConvertToFeet(node.OBJ_DepthToInvert);
            }
        }
        
        private void ConvertNodeObservations(ValvariaModelImport model)
        {
            foreach (var nodeObs in model.NodeObservations)
            {
                nodeObs.OBS_Depth = ConvertToFeet(nodeObs.OBS_Depth);
            }
        }

        private decimal? ConvertToFeet(decimal? meters)
        {
            // Empty fields stay null and do not turn into zero.
            if (!meters.HasValue)
            {
                return null;
            }
            // Example: 2.5 m × 3.280839895 = 8.2020997375, which rounds to 8.2021 ft. Exact
            // midpoints round away from zero.
            return Math.Round(meters.Value * FEET_FACTOR, ROUND_PLACES, MidpointRounding.AwayFromZero);
        }

        private string ConvertToFeet(string meters)
        {
            // Delegates to the decimal overload, so text and numeric fields share the same factor
            // and rounding.
            return ConvertToFeet(meters.ToDecimal()).ToNullableString();
        }
    }
}
