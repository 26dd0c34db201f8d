/*
 * Builds a comma-delimited string of observation op codes for every section and node inspection in
 * the export model. It keys these strings by inspection key and passes them to the shared
 * validation step, which checks them against the PACP-6 validation file. HandleRequestInternal
 * must load the config and model into the base-class fields first, because PrepareDataForValidator
 * reads m_model.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Export;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export
{
    public class BrarezaV6ValidationExportHandler : BrarezaValidationExportBase
    {
        public BrarezaV6ValidationExportHandler(DataExchangeHandler successor) : base(successor)
        {
            // The file name is appended to the path already held in _validationFile, so validation
            // uses this standard's own rule file.
            _validationFile = Path.Combine(_validationFile, @"Validation_BRAREZA_PACP-6_USA_ENG_SEC.xml");
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();

            m_model = context.GetValvariaModel<ValvariaModelExport>();

            var data = PrepareDataForValidator();
            Validate(context, data);
        }

        private Dictionary<Guid, StringBuilder> PrepareDataForValidator()
        {
            var data = new Dictionary<Guid, StringBuilder>();

            var sectionObsGroups = m_model.SectionObservations
                      .GroupBy(x => x.OBS_Inspection_FK)
                      .ToDictionary(x => x.Key, x => x.ToList());

            foreach (var inspection in m_model.SectionInspections)
            {
                // Each sequence starts with a comma and gets a comma after every code, so each
                // code is fenced by commas: codes X then Y give ",X,Y,".
                var opCodeSeq = new StringBuilder(",", 255);
                // The entry is registered before the observation lookup, so an inspection without
                // observations still appears, with a sequence of just ",".
                data[inspection.INS_PK] = opCodeSeq;

                List<Data.EF.SECOBS> observationsList;
                if (!sectionObsGroups.TryGetValue(inspection.INS_PK, out observationsList))
                {
                    continue;
                }

                // Sort order decides the sequence, and distance breaks ties between observations
                // with equal sort orders.
                foreach (var obs in observationsList.OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance))
                {
                    opCodeSeq.Append(obs.OBS_OpCode).Append(",");
                }
            }

            sectionObsGroups = null;
            var manholeObsGroups = m_model.NodeObservations
                    .GroupBy(x => x.OBS_Inspection_FK)
                    .ToDictionary(x => x.Key, x => x.ToList());

            // Node inspections go into the same dictionary under the same rules as section
            // inspections.
            foreach (var inspection in m_model.NodeInspections)
            {
                var opCodeSeq = new StringBuilder(",", 255);
                data[inspection.INS_PK] = opCodeSeq;

                List<Data.EF.NODOBS> observationList;
                if (!manholeObsGroups.TryGetValue(inspection.INS_PK, out observationList))
                {
                    continue;
                }

                foreach (var obs in observationList.OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance))
                {
                    opCodeSeq.Append(obs.OBS_OpCode).Append(",");
                }
            }

            return data;
        }
    }
}
