/*
 * Runs processing that needs no per-frame state. Per frame, it only hands the frame to a
 * water-level filter built from the connector. Per scan, it sets the pipe length to the largest
 * distance among the results, then numbers the continuous defects. The numbering walks the results
 * in order. Each start gets the next running number, and later change and end entries with the
 * same start id reuse that number. Prefixes and internal codes come from the current catalog
 * through MetaCatalogGateway.
 */
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Filter;
using TORLATIX.ValvaRia.AI.SDK.MetaCatalog;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.SDK.Monitoring;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.AI.SDK.Processors
{
    /// <summary>
    /// Class with context-independent results processing
    /// </summary>
    public class PostProcessor
    {
        private WaterLevelFilter _waterLevelFilter;
        private AIConnector _connector;

        public PostProcessor(AIConnector connector)
        {
            _connector = connector;
            _waterLevelFilter = new WaterLevelFilter(_connector);
        }

        public void Process(FrameContext frameCtx)
        {
            _waterLevelFilter.Process(frameCtx);
        }

        public void Process(ScanResultContext scanCtx)
        {
            // Max throws InvalidOperationException when Results is empty, and every result must
            // have Attributes set.
            scanCtx.PipeLength = scanCtx.Results.Max(r => r.Attributes.Distance);

            // Runs after the pipe length is set; the numbering does not use it.
            GenerateContinuousFlag(scanCtx);
        }

        private void GenerateContinuousFlag(ScanResultContext scanCtx)
        {
            // One counter for the whole scan, so the first start gets 1 and the third gets 3,
            // whatever the defect types are.
            int contNumbering = 0;

            //initialize continuous order per id
            Dictionary<Guid, int> continuousOrder = new Dictionary<Guid, int>();

            // The foreach casts each result to FrameResult.
            foreach (FrameResult frameResult in scanCtx.Results)
            {
                // Entries without a CONTINUOUS_TYPE parameter are skipped; entries with one must
                // also have CONTINUOUS_START_ID, or the indexer throws KeyNotFoundException.
                if (frameResult.Attributes.Parameters != null &&
                    frameResult.Attributes.Parameters.ContainsKey(PARAMETER_TYPE.CONTINUOUS_TYPE))
                {
                    IParameter param = frameResult.Attributes.Parameters[PARAMETER_TYPE.CONTINUOUS_START_ID];
                    // The stored value must be a Guid string, or Guid.Parse throws.
                    Guid contId = Guid.Parse((dynamic)param.Value());
                    
                    // A value that is not a string, or any other text, matches no case, and the
                    // entry gets no codes.
                    switch (frameResult.Attributes.Parameters[PARAMETER_TYPE.CONTINUOUS_TYPE].Value() as string)
                    {
                        case "start":
                            contNumbering++;
                            // A second start with the same id throws ArgumentException here.
                            continuousOrder.Add(contId, contNumbering);
                            ContinuousParam continuousParam = MetaCatalogGateway.GetContinuousParam(_connector.CurrentConfig.CatalogName, ContinuousParam.ContinuousType.START);
                            // Pads the number to two digits: prefix "X" and number 3 give "X03",
                            // and 100 gives "X100".
                            frameResult.Attributes.ContinuousCode = String.Format("{0}{1:00}", continuousParam.Prefix, contNumbering);
                            frameResult.Attributes.ContinuousInternalCode = continuousParam.Internal;
                            break;
                        case "end":
                            // An end whose start comes later in the list, or is missing, gets no
                            // codes, so results must be in scan order.
                            if(continuousOrder.ContainsKey(contId))
                            {
                                ContinuousParam continuousEndParam = MetaCatalogGateway.GetContinuousParam(_connector.CurrentConfig.CatalogName, ContinuousParam.ContinuousType.END);
                                frameResult.Attributes.ContinuousCode = String.Format("{0}{1:00}", continuousEndParam.Prefix, continuousOrder[contId]);
                                frameResult.Attributes.ContinuousInternalCode = continuousEndParam.Internal;
                            }
                            break;
                        case "change":
                            if (continuousOrder.ContainsKey(contId))
                            {
                                // A change reuses the number of its start but takes the prefix and
                                // internal code of the CHANGE stage.
                                ContinuousParam continuousEndParam = MetaCatalogGateway.GetContinuousParam(_connector.CurrentConfig.CatalogName, ContinuousParam.ContinuousType.CHANGE);
                                frameResult.Attributes.ContinuousCode = String.Format("{0}{1:00}", continuousEndParam.Prefix, continuousOrder[contId]);
                                frameResult.Attributes.ContinuousInternalCode = continuousEndParam.Internal;
                            }
                            break;
                    }
                    // Set for every entry that has a continuous type, even when no codes were
                    // assigned.
                    frameResult.Attributes.Continuous = true;
                }
            }
        }
    }
}
