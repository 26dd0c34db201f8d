/*
 * Two groups of helpers live side by side. The static methods match an imported inspection to a
 * section of a ValvariaModelImport and work out its direction. They compare the inspection's from
 * and to point names with the section's node keys, always using EqualsCaseLess. The instance
 * methods turn primary keys from a ValvariaModelExport into keys. They build lookup dictionaries
 * lazily on first use and keep them for the helper's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Helpers
{
    internal class InterlisCommonMethods
    {
        #region Statics

        #region Section Direction

        /// <summary>
        /// Returns 1 for a downstream inspection and 2 for an upstream one. An explicit flag on the
        /// inspection wins. Otherwise, node keys decide: an inspection from S1 to S2 on a section
        /// from node S1 to node S2 gives 1, S2 to S1 gives 2, and any other pair gives null.
        /// </summary>
        internal static int? GetInspectionDirection(Guid sectionPk, InspectionDataBase inspectionData, ValvariaModelImport model)
        {
            var isDownstreamInspection = inspectionData.GetIsDownstreamInspection();

            if (isDownstreamInspection == true)
            {
                return 1;
            }

            if (isDownstreamInspection == false)
            {
                return 2;
            }

            var vonKnoten = inspectionData.VonPunktBezeichnung ?? string.Empty;
            var bisKnoten = inspectionData.BisPunktBezeichnung ?? string.Empty;

            // If the section is missing, its node references are null, no node matches, and both
            // keys fall back to empty strings.
            var section = model.Sections.FirstOrDefault(t => t.OBJ_PK == sectionPk);

            var foundSectionFromNodeKey = model.Nodes.FirstOrDefault(t => t.OBJ_PK == section?.OBJ_FromNode_REF)?.OBJ_Key ?? string.Empty;
            var foundSectionToNodeKey = model.Nodes.FirstOrDefault(t => t.OBJ_PK == section?.OBJ_ToNode_REF)?.OBJ_Key ?? string.Empty;

            if (vonKnoten.EqualsCaseLess(foundSectionFromNodeKey) && bisKnoten.EqualsCaseLess(foundSectionToNodeKey))
            {
                return 1;
            }

            if (vonKnoten.EqualsCaseLess(foundSectionToNodeKey) && bisKnoten.EqualsCaseLess(foundSectionFromNodeKey))
            {
                return 2;
            }

            return null;
        }

        #endregion
        #region Section Matching

        /// <summary>
        /// Tries a sewer ID match first and then a key-plus-nodes match. On failure it returns
        /// false and leaves sectionPk as Guid.Empty.
        /// </summary>
        internal static bool TryFindSection(InspectionDataBase sectionData, ValvariaModelImport model, out Guid sectionPk)
        {
            sectionPk = Guid.Empty;

            var downstreamInspection = sectionData.GetIsDownstreamInspection();

            // A direct match of the structure reference against OBJ_SewerID ends the search
            // without looking at node names.
            if (sectionData.AbwasserbauwerkRef?.Value != null)
            {
                var matchedSection = model.Sections.FirstOrDefault(t => t.OBJ_SewerID?.EqualsCaseLess(sectionData.AbwasserbauwerkRef.Value) == true);

                if (matchedSection != null)
                {
                    sectionPk = matchedSection.OBJ_PK;
                    return true;
                }
            }

            var vonKnoten = sectionData.VonPunktBezeichnung ?? string.Empty;
            var bisKnoten = sectionData.BisPunktBezeichnung ?? string.Empty;

            // Several sections can share a key, so the node names choose among them. The first
            // candidate in model order that fits wins.
            var sectionsByKey = model.Sections.Where(t => t.OBJ_Key?.EqualsCaseLess(sectionData.Key) == true).ToArray();

            for (var index = 0; index < sectionsByKey.Length; index++)
            {
                var existingSection = sectionsByKey[index];
                // A section without a from or to node reference gets an empty key for that end, as
                // does a reference to a node that is not in the model.
                var existingSectionFromNodeKey = existingSection.OBJ_FromNode_REF.HasValue ? model.Nodes.FirstOrDefault(t => t.OBJ_PK == existingSection.OBJ_FromNode_REF.Value)?.OBJ_Key ?? string.Empty : string.Empty;
                var existingSectionToNodeKey = existingSection.OBJ_ToNode_REF.HasValue ? model.Nodes.FirstOrDefault(t => t.OBJ_PK == existingSection.OBJ_ToNode_REF.Value)?.OBJ_Key ?? string.Empty : string.Empty;

                // A known direction demands the matching order: downstream needs von on the from
                // node, and upstream needs the reversed pairing. If the direction is unknown,
                // either order is accepted.
                if (downstreamInspection == true)
                {
                    if (vonKnoten.EqualsCaseLess(existingSectionFromNodeKey) == true && bisKnoten.EqualsCaseLess(existingSectionToNodeKey) == true)
                    {
                        sectionPk = existingSection.OBJ_PK;
                        return true;
                    }
                }
                else if (downstreamInspection == false)
                {
                    if (vonKnoten.EqualsCaseLess(existingSectionToNodeKey) == true && bisKnoten.EqualsCaseLess(existingSectionFromNodeKey) == true)
                    {
                        sectionPk = existingSection.OBJ_PK;
                        return true;
                    }
                }
                else if ((vonKnoten.EqualsCaseLess(existingSectionFromNodeKey) == true && bisKnoten.EqualsCaseLess(existingSectionToNodeKey) == true) ||
                    (vonKnoten.EqualsCaseLess(existingSectionToNodeKey) == true && bisKnoten.EqualsCaseLess(existingSectionFromNodeKey) == true))
                {
                    sectionPk = existingSection.OBJ_PK;
                    return true;
                }
            }

            return false;
        }

        #endregion

        #endregion

        /// <summary>
        /// The export model is kept for the lazy lookups below, so the helper reflects the model's
        /// node, operator and equipment lists as they were at first use.
        /// </summary>
        public InterlisCommonMethods(ValvariaModelExport model)
        {
            _modelExport = model;
        }


        #region Node and defines
        /// <summary>
        /// Each dictionary stays null until its getter is first called. After that, later changes
        /// to the model lists are not seen.
        /// </summary>
        private Dictionary<Guid, string> _operatorKeyById;
        private Dictionary<Guid, string> _nodeKeyById;
        private Dictionary<Guid, string> _equipmentKeyById;

        private readonly ValvariaModelExport _modelExport;

        /// <summary>
        /// A null key and an unknown key both give an empty string, never null from this method
        /// itself.
        /// </summary>
        internal string GetNodeKeyById(Guid? nodePk)
        {
            if (nodePk == null)
            {
                return string.Empty;
            }

            // ToDictionary throws if two nodes share an OBJ_PK.
            _nodeKeyById ??= _modelExport.Nodes.ToDictionary(f => f.OBJ_PK, f => f.OBJ_Key);

            return !_nodeKeyById.TryGetValue(nodePk.Value, out var value) ? string.Empty : value;
        }

        internal string GetOpertorKeyById(Guid? operatorPk)
        {
            if (operatorPk == null)
            {
                return string.Empty;
            }

            // Built from OP_PK to OP_Key in the same lazy way as the node lookup.
            _operatorKeyById ??= _modelExport.Operators.ToDictionary(f => f.OP_PK, f => f.OP_Key);

            return !_operatorKeyById.TryGetValue(operatorPk.Value, out var value) ? string.Empty : value;
        }

        internal string GetEquipmentKeyById(Guid? eqPk)
        {
            if (eqPk == null)
            {
                return string.Empty;
            }

            // Built from EQ_PK to EQ_Key in the same lazy way as the node lookup.
            _equipmentKeyById ??= _modelExport.Equipments.ToDictionary(f => f.EQ_PK, f => f.EQ_Key);

            return !_equipmentKeyById.TryGetValue(eqPk.Value, out var value) ? string.Empty : value;
        }

        #endregion

    }
}
