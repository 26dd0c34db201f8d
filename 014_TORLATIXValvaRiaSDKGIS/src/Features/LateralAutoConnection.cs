/*
 * Links a connection observation to a lateral pipe, writing the links onto the lateral and the
 * observation, and reports whether a link was made. For a lateral, the parent becomes the section
 * of the observation's inspection; for a "CON" node, the link is made only when exactly one
 * lateral touches the node.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.Template;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    internal class LateralAutoConnection
    {
        private GisData _gisData;
        public LateralAutoConnection(GisData gisData)
        {
            _gisData = gisData;
        }
        public bool TryConnect(IGisObject gisObject, Observation observation)
        {
            //only for connections we execute this code
            if (observation == null || !observation.IsConnection)
            {
                return false;
            }
            //if gisObj lat we connect it to its section
            if (gisObject is Section section && section.IsLateralType)
            {
                // Expects the observation's inspection to exist: a missing one yields null here
                // and SectionId then throws.
                var inspection = (SectionInspection)_gisData.GetGisObject(observation.InspectionId, EntityType.SectionInspection);
                var lateralSection =
                    (Section)_gisData.GetGisObject(inspection.SectionId, EntityType.Section);
                section.ParentSection = lateralSection;
                section.SectionReference = lateralSection.Id;
                observation.LateralReference = section.Id;
                return true;
            }

            //CON node logic to attech observation to LAT continues
            if (gisObject is Node node && node.Type == "CON")
            {
                // A node without an id is resolved through its key to the stored node's id.
                var nodeId = node.Id == Guid.Empty
                    ? _gisData.GetGisObject(node.Key, EntityType.Node).Id
                    : node.Id;

                var nodeSections = _gisData.GetNodeSections(nodeId)
                    .Where(sec => sec.IsLateralType);
                // With zero or several laterals at the node the link would be ambiguous, so false
                // is returned and nothing changes.
                if (nodeSections.Count() == 1)
                {
                    observation.LateralReference = nodeSections.ElementAt(0).Id;
                    return true;
                }
            }
            return false;
        }
    }
}
