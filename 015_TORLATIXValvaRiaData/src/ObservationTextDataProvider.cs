/*
 * Looks up, for a section observation that refers to a lateral section, the key of that lateral's
 * from-node, querying through the context given to the constructor.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using ValvaRia.Core.Models;

namespace TORLATIX.ValvaRia.Data
{
    public class ObservationTextDataProvider : IObservationTextDataProvider
    {
        private WCUSEREntities _model;

        public ObservationTextDataProvider(WCUSEREntities model)
        {
            _model = model;
        }

        /// <summary>
        /// Returns an empty string for anything other than a SECOBS or when there is no lateral
        /// reference. It returns null when no section or node matches, because the join on
        /// OBJ_FromNode_REF yields no rows.
        /// </summary>
        public string GetConnectorNodeKey(object obs)
        {
            if (!(obs is SECOBS secObs))
            {
                return string.Empty;
            }

            if (!secObs.OBS_LateralSection_REF.HasValue)
            {
                return string.Empty;
            }

            return _model.SECTION
                .Join(_model.NODE, lateral => lateral.OBJ_FromNode_REF, node => node.OBJ_PK, (lateral, node) => new { lateral, node })
                .Where(x => x.lateral.OBJ_PK == secObs.OBS_LateralSection_REF)
                .Select(x => x.node.OBJ_Key)
                .FirstOrDefault();
        }
    }
}
