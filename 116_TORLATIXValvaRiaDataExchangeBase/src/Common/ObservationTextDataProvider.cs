/*
 * Finds the key of the node that a lateral section starts from, for an observation that references
 * that section.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    /// <summary>
    /// Action left connection node. Lateral section map with FromNode reference with connector node
    /// </summary>
    internal class ObservationTextDataProvider : IObservationTextDataProvider
    {
        private readonly ValvariaModelImport _model;

        public ObservationTextDataProvider(ValvariaModelImport model)
        {
            _model = model;
        }

        public string GetConnectorNodeKey(object obs)
        {
            if (!(obs is SECOBS secObs) || !secObs.OBS_LateralSection_REF.HasValue)
            {
                return string.Empty;
            }

            // Sections are joined to nodes on the section's from-node reference, and the node key
            // is cast to Guid? so both join keys have the same type. The section matching the
            // observation's reference yields its node's key; no match or a null key gives an empty
            // string.
            return _model.Sections.Join(_model.Nodes,
                    lateral => lateral.OBJ_FromNode_REF, node => (Guid?)node.OBJ_PK, (lateral, node) => 
                        new { lateral, node }
                    ).Where(f => f.lateral.OBJ_PK == secObs.OBS_LateralSection_REF)
                .Select(f => f.node.OBJ_Key)
                .FirstOrDefault() ?? string.Empty;
        }
    }
}
