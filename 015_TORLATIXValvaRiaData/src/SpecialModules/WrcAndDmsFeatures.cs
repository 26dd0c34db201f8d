/*
 * Copies the structural observations of an existing node or section inspection into a new
 * inspection when the target catalog is a DMS one, then normalises the new inspection's START and
 * END observations. The public CopyObservationsToNewInspectionDDMS overloads build a reflection
 * list of copyable OBS_ properties and pass it to CopyStructuralObservationsDDMS, which filters
 * the source observations and calls CopyPropertiesDDMS for each one; CheckStartAndEndObservations
 * then runs on the result. When the copy runs in the opposite direction, distances are mirrored
 * against the asset length, op codes are reversed and clock positions flipped. The class also
 * writes a fixed British National Grid WKT coordinate system into a project and answers two string
 * checks on catalog and naming settings.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Data.SpecialModules
{
    /// <summary>
    /// Static helpers with no instance state; the two lookup fields below are only read.
    /// </summary>
    public static class WrcAndDmsFeatures
    {
        #region DataMappings

        /// <summary>
        /// Maps structural op codes to their role: 0 marks a code that becomes START when copied in
        /// the same direction, and 1 one that becomes END; in the opposite direction the roles
        /// swap. Being a key here also makes an observation eligible for copying.
        /// </summary>
        private static Dictionary<string, int> _structuralOpCodes = new Dictionary<string, int>
        {
            { "CP", 0 },
            { "GY", 0 },
            { "IC", 0 },
            { "LH", 0 },
            { "BR", 0 },
            { "MH", 0 },
            { "OS", 0 },
            { "RE", 0 },
            { "SK", 0 },
            { "OC", 0 },

            { "CPF", 1 },
            { "GYF", 1 },
            { "ICF", 1 },
            { "LHF", 1 },
            { "BRF", 1 },
            { "MHF", 1 },
            { "OSF", 1 },
            { "REF", 1 },
            { "SKF", 1 },
            { "OCF", 1 },

            { "START", 0 },
            { "END", 1 },
        };

        /// <summary>
        /// Property names left out of the reflection copy; the filter compares them with the
        /// upper-invariant property name, so the casing of the declared property does not matter.
        /// </summary>
        private static string[] _obsExcludePropertiesDDMS = new string[]
        {
            "OBS_PK", "OBS_INSPECTION_FK", "OBS_REVERSEINSP"
        };

        #endregion

        #region BusinessMethods             

        /// <summary>
        /// Leaves the section inspection with one START and one END observation spanning the whole
        /// inspected length, fills their node keys and texts, and renumbers all observations from
        /// 1. The context is needed only to look up the section's from-node and to-node.
        /// </summary>
        private static void CheckStartAndEndObservations(SECINSP targetInspection, SECTION parentSection, IDdmsCatalogHelper catalogHelper,
            IObservationTextDataProvider observationDataProvider, ObjectCreator objectCreator, WCUSEREntities context)
        {
            // Among non-deleted START observations the one nearest the beginning is kept; any
            // further ones are removed from the inspection and detached through GetContext, so
            // they do not remain as duplicates.
            var starts = targetInspection.SECOBS.Where(obs => !obs.OBS_Deleted.HasValue && obs.OBS_OpCode == "START").OrderBy(obs => obs.OBS_Distance).ToList();
            SECOBS start = null;
            if (starts.Count > 0)
            {
                start = starts[0];
                starts.RemoveAt(0);
                if (starts.Count > 0)
                {
                    starts.ForEach(obs =>
                    {
                        targetInspection.SECOBS.Remove(obs);
                        obs.GetContext<WCUSEREntities>().Detach(obs);
                    });
                }
            }

            // For END the one with the smallest distance to go, i.e. nearest the end, is kept and
            // the rest are removed in the same way.
            var ends = targetInspection.SECOBS.Where(obs => !obs.OBS_Deleted.HasValue && obs.OBS_OpCode == "END").OrderBy(obs => obs.OBS_DistanceToGo).ToList();
            SECOBS end = null;
            if (ends.Count > 0)
            {
                end = ends[0];
                ends.RemoveAt(0);
                if (ends.Count > 0)
                {
                    ends.ForEach(obs =>
                    {
                        targetInspection.SECOBS.Remove(obs);
                        obs.GetContext<WCUSEREntities>().Detach(obs);
                    });
                }
            }
            // A missing START or END is created and added here, so both variables are non-null
            // from this point on.
            if (start == null)
            {
                start = objectCreator.NewObservation(targetInspection, true); //new InspectionObservation
                start.OBS_OpCode = "START";
                start.OBS_CodeTypeFlags = 2050L;
                targetInspection.SECOBS.Add(start);
            }
            if (end == null)
            {
                end = objectCreator.NewObservation(targetInspection, true); //new InspectionObservation
                end.OBS_OpCode = "END";
                end.OBS_CodeTypeFlags = 2116L;
                targetInspection.SECOBS.Add(end);
            }
            // Takes the largest distance over every observation in the collection, including
            // deleted ones and the start and end just handled; a null maximum becomes 0.
            decimal inspectedLength = targetInspection.SECOBS.Max(x => x.OBS_Distance) ?? 0m;
            // MinValue and MaxValue pin START first and END last for the renumbering at the end of
            // the method.
            start.OBS_SortOrder = int.MinValue;
            start.OBS_Distance = 0;
            // The span is the larger of the section length and the furthest observed distance: a
            // length of 40 with an observation at 43.5 gives 43.5. A null section length fails the
            // comparison, so the observed value is used.
            start.OBS_DistanceToGo = (parentSection.OBJ_Length >= inspectedLength) ? parentSection.OBJ_Length : inspectedLength;
            end.OBS_Distance = start.OBS_DistanceToGo;
            end.OBS_DistanceToGo = 0;
            end.OBS_SortOrder = int.MaxValue;
            // A section without a from-node or to-node reference gets no node for that end.
            var fromNode = parentSection.OBJ_FromNode_REF.HasValue ? context.NODE.FirstOrDefault(nod => nod.OBJ_PK == parentSection.OBJ_FromNode_REF.Value) : null;
            var toNode = parentSection.OBJ_ToNode_REF.HasValue ? context.NODE.FirstOrDefault(nod => nod.OBJ_PK == parentSection.OBJ_ToNode_REF.Value) : null;
            // invDir is true when inspection direction and flow direction are both upstream (or
            // unset) or both downstream; a mixed pair gives false.
            bool invDir = ((targetInspection.INS_InspectionDir == null || targetInspection.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Upstream) &&
                           (parentSection.OBJ_FlowDir == null || parentSection.OBJ_FlowDir == (int)InVAR.INS_InspectionDir.Upstream)) ||
                           (targetInspection.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Downstream && parentSection.OBJ_FlowDir == (int)InVAR.INS_InspectionDir.Downstream);
            // Q1 values that are already set are kept. With invDir true START takes the from-node
            // key and END the to-node key; otherwise they swap. A missing node leaves the value
            // null.
            if (string.IsNullOrWhiteSpace(start.OBS_Q1_Value))
            {
                start.OBS_Q1_Value = invDir ? fromNode?.OBJ_Key : toNode?.OBJ_Key;
            }
            if (string.IsNullOrWhiteSpace(end.OBS_Q1_Value))
            {
                end.OBS_Q1_Value = invDir ? toNode?.OBJ_Key : fromNode?.OBJ_Key;
            }
            // Texts are generated after distances and Q1 are set, so they reflect the final
            // values.
            start.OBS_Observation = catalogHelper.GenerateObservationText(start.OBS_OpCode, start, observationDataProvider);
            end.OBS_Observation = catalogHelper.GenerateObservationText(end.OBS_OpCode, end, observationDataProvider);
            // Because the start distance is 0, the inspected length equals the span computed
            // above.
            targetInspection.INS_InspectedLength = end.OBS_Distance - start.OBS_Distance;
            targetInspection.V_INS_Completed = true;

            // sort observation in chronological order and assign a local sort order number 
            int sortOrder = 1;
            // Ordering by the current sort order puts START first and END last while the other
            // observations keep their relative order; the numbers 1..n, deleted observations
            // included, replace the extreme values.
            targetInspection.SECOBS.OrderBy(x => x.OBS_SortOrder).ToList().ForEach(x => x.OBS_SortOrder = sortOrder++);
        }

        /// <summary>
        /// Node counterpart of the section method: the same START/END clean-up, working on depth
        /// instead of distance and bounded by the node's depth to invert, but without code type
        /// flags or node keys.
        /// </summary>
        private static void CheckStartAndEndObservations(NODINSP targetInspection, NODE parentNode, IDdmsCatalogHelper catalogHelper,
                    IObservationTextDataProvider observationDataProvider, ObjectCreator objectCreator)
        {
            var starts = targetInspection.NODOBS.Where(obs => !obs.OBS_Deleted.HasValue && obs.OBS_OpCode == "START").OrderBy(obs => obs.OBS_Distance).ToList();
            NODOBS start = null;
            if (starts.Count > 0)
            {
                start = starts[0];
                starts.RemoveAt(0);
                if (starts.Count > 0)
                {
                    starts.ForEach(obs =>
                    {
                        targetInspection.NODOBS.Remove(obs);
                        obs.GetContext<WCUSEREntities>().Detach(obs);
                    });
                }
            }

            // END is chosen by the smallest depth to go.
            var ends = targetInspection.NODOBS.Where(obs => !obs.OBS_Deleted.HasValue && obs.OBS_OpCode == "END").OrderBy(obs => obs.OBS_DepthToGo).ToList();
            NODOBS end = null;
            if (ends.Count > 0)
            {
                end = ends[0];
                ends.RemoveAt(0);
                if (ends.Count > 0)
                {
                    ends.ForEach(obs =>
                    {
                        targetInspection.NODOBS.Remove(obs);
                        obs.GetContext<WCUSEREntities>().Detach(obs);
                    });
                }
            }
            // Unlike the section variant, a newly created START or END gets no code type flags
            // here.
            if (start == null)
            {
                start = objectCreator.NewObservation(targetInspection, true); //new InspectionObservation
                start.OBS_OpCode = "START";
                targetInspection.NODOBS.Add(start);
            }
            if (end == null)
            {
                end = objectCreator.NewObservation(targetInspection, true); //new InspectionObservation
                end.OBS_OpCode = "END";
                targetInspection.NODOBS.Add(end);
            }
            // Largest depth over all observations in the collection, with null treated as 0.
            decimal inspectedLength = targetInspection.NODOBS.Max(x => x.OBS_Depth) ?? 0m;
            start.OBS_SortOrder = int.MinValue;
            start.OBS_Depth = 0;
            // A depth to invert of 2.5 with a deepest observation at 2.8 gives a span of 2.8; a
            // null depth to invert uses the observed depth.
            start.OBS_DepthToGo = (parentNode.OBJ_DepthToInvert >= inspectedLength) ? parentNode.OBJ_DepthToInvert : inspectedLength;
            end.OBS_Depth = start.OBS_DepthToGo;
            end.OBS_DepthToGo = 0;
            end.OBS_SortOrder = int.MaxValue;
            start.OBS_Observation = catalogHelper.GenerateObservationText(start.OBS_OpCode, start, observationDataProvider);
            end.OBS_Observation = catalogHelper.GenerateObservationText(end.OBS_OpCode, end, observationDataProvider);
            targetInspection.INS_InspectedLength = end.OBS_Depth - start.OBS_Depth;
            targetInspection.V_INS_Completed = true;

            // sort observation in chronological order and assign a local sort order number 
            int sortOrder = 1;
            targetInspection.NODOBS.OrderBy(x => x.OBS_SortOrder).ToList().ForEach(x => x.OBS_SortOrder = sortOrder++);
        }

        #region  WRC and DMS Observations

        /// <summary>
        /// Copies a node inspection's structural observations into the new inspection and
        /// normalises START/END. Nothing happens when the source is null, when catalogHelper is
        /// null (both catalog types then read null), or when the catalog is not a DMS one.
        /// </summary>
        public static void CopyObservationsToNewInspectionDDMS(NODINSP targetInspection, NODINSP sourceInspection, NODE parentNode, bool oppositeDirection, ObjectCreator objectCreator, IObservationTextDataProvider observationTextDataProvider, IDdmsCatalogHelper catalogHelper)
        {
            if (sourceInspection == null)
            {
                return;
            }
            //NOD Observation Entity depending on NODE / garantees that nodobsPropertiesDDMS only contains properties of type NODOBS
            var nodobsPropertiesDDMS = typeof(NODOBS).GetProperties().Where(
                item => item.Name.StartsWith("OBS_") && !_obsExcludePropertiesDDMS.Contains(item.Name.ToUpperInvariant()) && item.CanRead && item.CanWrite).ToList();
            //check configuration of new inspection and copy elements if needed
            if (WrcAndDmsFeatures.NewInspectionIsDmsCatalog(catalogHelper?.BaseType, catalogHelper?.CustomType))
            {
                // Copying must come first so that the START/END check sees the copied
                // observations.
                CopyStructuralObservationsDDMS(targetInspection, sourceInspection, parentNode, oppositeDirection, nodobsPropertiesDDMS, catalogHelper, objectCreator, observationTextDataProvider);
                CheckStartAndEndObservations(targetInspection, parentNode, catalogHelper, observationTextDataProvider, objectCreator);
            }
        }

        /// <summary>
        /// Section counterpart; the context is only passed on for the node lookups in
        /// CheckStartAndEndObservations.
        /// </summary>
        public static void CopyObservationsToNewInspectionDDMS(SECINSP targetInspection, SECINSP sourceInspection, SECTION parentSection, bool oppositeDirection, ObjectCreator objectCreator, IObservationTextDataProvider observationTextDataProvider, IDdmsCatalogHelper catalogHelper, WCUSEREntities context)
        {
            if (sourceInspection == null)
            {
                return;
            }
            //SEC Observation Entity depending on SECTION / garantees that secobsPropertiesDDMS only contains properties of type SECOBS
            var secobsPropertiesDDMS = typeof(SECOBS).GetProperties().Where(
                item => item.Name.StartsWith("OBS_") && !_obsExcludePropertiesDDMS.Contains(item.Name.ToUpperInvariant()) && item.CanRead && item.CanWrite).ToList();
            //check configuration of new inspection and copy elements if needed
            if (WrcAndDmsFeatures.NewInspectionIsDmsCatalog(catalogHelper?.BaseType, catalogHelper?.CustomType))
            {
                CopyStructuralObservationsDDMS(targetInspection, sourceInspection, parentSection, oppositeDirection, secobsPropertiesDDMS, catalogHelper, objectCreator, observationTextDataProvider);
                CheckStartAndEndObservations(targetInspection, parentSection, catalogHelper, observationTextDataProvider, objectCreator, context);
            }
        }

        /// <summary>
        /// CP & GY & IC & LH & BR & MH & OS & RE & SK & OC & CPF & GYF& ICF & LHF & BRF & MHF & OSF & REF & SKF & OCF
        /// </summary>
        private static void CopyStructuralObservationsDDMS(NODINSP targetInspection, NODINSP sourceInspection, NODE parentNode, bool oppositeDirection, List<PropertyInfo> nodobsPropertiesDDMS,
                                                           IDdmsCatalogHelper catalogHelper, ObjectCreator objectCreator, IObservationTextDataProvider observationTextDataProvider)
        {
            // Source observations qualify when they are not deleted and either their code
            // reference is among the catalog codes for flags 1046 or their op code is a structural
            // one.
            long codeTypeFlags = 1046L;
            var dmsCatalogCodeReferences = catalogHelper.GetCodeREFsWithCodeTypeFlags(codeTypeFlags);
            var toCopyObservations = sourceInspection.NODOBS.Where(obs => !obs.OBS_Deleted.HasValue);
            int sortOrder = 0;
            // Asset length for mirroring: the node's depth to invert, else the source inspection's
            // inspected length, else 0, which makes CopyPropertiesDDMS swap the values rather than
            // mirror them.
            decimal inputsLen = parentNode.OBJ_DepthToInvert ?? sourceInspection.INS_InspectedLength ?? 0;
            foreach (var observation in toCopyObservations)
            {
                if (dmsCatalogCodeReferences.Contains(observation.OBS_Code_REF) || _structuralOpCodes.ContainsKey(observation.OBS_OpCode))
                {
                    var newObservation = objectCreator.NewObservation(targetInspection, false);
                    // Distances are mirrored against inputsLen only when oppositeDirection is set.
                    CopyPropertiesDDMS(observation, newObservation, nodobsPropertiesDDMS, oppositeDirection, catalogHelper, inputsLen);
                    // Text is generated after the copy, so it uses the possibly reversed op code
                    // and values.
                    newObservation.OBS_Observation = catalogHelper.GenerateObservationText(newObservation.OBS_OpCode, newObservation, observationTextDataProvider);
                    // Timing fields are cleared and sort orders run 1..n in source enumeration
                    // order; CheckStartAndEndObservations renumbers them afterwards.
                    newObservation.OBS_TimeCtr = null; newObservation.OBS_TimeFrame = null; newObservation.OBS_TimeStamp = null;
                    newObservation.OBS_SortOrder = ++sortOrder;
                }
            }
        }

        /// <summary>
        /// CP & GY & IC & LH & BR & MH & OS & RE & SK & OC & CPF & GYF& ICF & LHF & BRF & MHF & OSF & REF & SKF & OCF
        /// </summary>
        private static void CopyStructuralObservationsDDMS(SECINSP targetInspection, SECINSP sourceInspection, SECTION parentSection, bool oppositeDirection, List<PropertyInfo> secobsPropertiesDDMS,
                                                           IDdmsCatalogHelper catalogHelper, ObjectCreator objectCreator, IObservationTextDataProvider observationTextDataProvider)
        {
            // Same filter and flow as the node variant, with the section length as the asset
            // length.
            long codeTypeFlags = 1046L;
            var dmsCatalogCodeReferences = catalogHelper.GetCodeREFsWithCodeTypeFlags(codeTypeFlags);
            var toCopyObservations = sourceInspection.SECOBS.Where(obs => !obs.OBS_Deleted.HasValue);
            int sortOrder = 0;
            decimal inputsLen = parentSection.OBJ_Length ?? sourceInspection.INS_InspectedLength ?? 0;
            foreach (var observation in toCopyObservations)
            {
                if (dmsCatalogCodeReferences.Contains(observation.OBS_Code_REF) || _structuralOpCodes.ContainsKey(observation.OBS_OpCode))
                {
                    var newObservation = objectCreator.NewObservation(targetInspection, false);
                    CopyPropertiesDDMS(observation, newObservation, secobsPropertiesDDMS, oppositeDirection, catalogHelper, inputsLen);
                    newObservation.OBS_Observation = catalogHelper.GenerateObservationText(newObservation.OBS_OpCode, newObservation, observationTextDataProvider);
                    newObservation.OBS_TimeCtr = null; newObservation.OBS_TimeFrame = null; newObservation.OBS_TimeStamp = null;
                    newObservation.OBS_SortOrder = ++sortOrder;
                    // Only section copies reset OBS_Control to 0.
                    newObservation.OBS_Control = 0;
                }
            }
        }

        /// <summary>
        /// Copies one observation's values into dest. The V_ distance pair is set explicitly and
        /// every other listed property by reflection, except those in propertiesWithCalculation,
        /// which the loop skips; OBS_Code_REF and OBS_CodeTypeFlags are instead written by
        /// SetOpCodeParameters when the op code is handled.
        /// </summary>
        private static void CopyPropertiesDDMS(IObservation src, IObservation dest, List<PropertyInfo> propertiesToCopy, bool oppositeDirection, IDdmsCatalogHelper catalogHelper, decimal assetLength)
        {
            // Names the loop must not copy as they stand.
            string[] propertiesWithCalculation = { "OBS_Code_REF", "OBS_CodeTypeFlags", "V_OBS_Distance", "V_OBS_DistanceToGo", "OBS_Depth", "OBS_DepthToGo", "OBS_Distance", "OBS_DistanceToGo" };
            // When reversing, the mirrored distance is computed: with an
            // asset length of 50 and a source distance of 12, the copy gets distance 38. When no
            // positive length is known, distance and distance-to-go are simply swapped.
            dest.V_OBS_Distance = !oppositeDirection ? src.V_OBS_Distance : assetLength <= 0 ? src.V_OBS_DistanceToGo : assetLength - src.V_OBS_Distance;
            // This uses the already mirrored value, so with length 50 and distance 38 the distance
            // to go becomes 12; both values then add up to the asset length.
            dest.V_OBS_DistanceToGo = !oppositeDirection ? src.V_OBS_DistanceToGo : assetLength <= 0 ? src.V_OBS_Distance : assetLength - dest.V_OBS_Distance;

            foreach (PropertyInfo item in propertiesToCopy)
            {
                if (!propertiesWithCalculation.Contains(item.Name))
                {
                    object value = item.GetValue(src, null);
                    // In the opposite direction null values are copied unchanged and skip all
                    // reversal, including SetOpCodeParameters.
                    if (oppositeDirection)
                    {
                        if (value != null)
                        {
                            if (item.Name == "OBS_OpCode")
                            {
                                string opCode = (string)value;
                                // A catalog reverse code wins; only without one is a structural
                                // code turned into its mirrored role, e.g. MH (0) becomes END and
                                // MHF (1) becomes START. Other codes without a reverse stay as
                                // they are.
                                var reverse = catalogHelper.GetReverseOpCode(opCode);
                                if (reverse != null)
                                {
                                    value = reverse;
                                }
                                else if (_structuralOpCodes.ContainsKey(opCode))
                                {
                                    value = _structuralOpCodes[opCode] == 0 ? "END" : "START";
                                }
                                // Code reference and flags follow the final op code.
                                SetOpCodeParameters(dest, value, propertiesToCopy, catalogHelper);
                            }
                            else if (item.Name == "OBS_ClockPos1" || item.Name == "OBS_ClockPos2")
                            {
                                // Clock positions are mirrored, e.g. 3 becomes 9; see FlipClock.
                                value = FlipClock((int)value);
                            }
                            else if (item.Name == "OBS_BendClkH")
                            {
                                value = FlipClock((decimal)value);
                            }
                        }
                    }
                    else
                    {
                        if (item.Name == "OBS_OpCode")
                        {
                            string opCode = (string)value;
                            // In the same direction structural codes collapse to their role, e.g.
                            // OS becomes START and OSF becomes END.
                            if (_structuralOpCodes.ContainsKey(opCode))
                            {
                                value = _structuralOpCodes[opCode] == 0 ? "START" : "END";
                            }
                            SetOpCodeParameters(dest, value, propertiesToCopy, catalogHelper);
                        }
                        else if (item.Name == "OBS_ClockPos1" || item.Name == "OBS_ClockPos2")
                        {
                            // A clock value of 0 is stored as 12; other values, including null,
                            // pass through.
                            value = value != null && (int)value == 0 ? 12 : value;
                        }
                        else if (item.Name == "OBS_BendClkH")
                        {
                            value = value != null && (decimal)value == 0.0M ? 12M : value;
                        }
                    }
                    // Writes the possibly changed value; for the op code this happens after
                    // SetOpCodeParameters.
                    item.SetValue(dest, value, null);
                }
            }
        }

        /// <summary>
        /// Mirrors an hour position as 12 minus clock, turning results of 0 or below into 12: 3
        /// gives 9, 12 gives 12, and 0 gives 12.
        /// </summary>
        private static int FlipClock(int clock)
        {
            int flipped = 12 - clock;
            return flipped <= 0 ? 12 : flipped;
        }

        /// <summary>
        /// Decimal form for bend hours: 2.5 gives 9.5 and 12.0 gives 12.
        /// </summary>
        private static decimal FlipClock(decimal clock)
        {
            decimal flipped = 12 - clock;
            return flipped <= 0 ? 12 : flipped;
        }

        /// <summary>
        /// Looks up the catalog key and type flags for the op code and writes them to dest through
        /// the property list, so nothing is written if a name is missing from the list. A null key
        /// leaves OBS_Code_REF untouched, whereas the flags are written whatever GetOpCodeTypeFlags
        /// returns.
        /// </summary>
        private static void SetOpCodeParameters(object dest, object srcValue, List<PropertyInfo> propertiesToCopy, IDdmsCatalogHelper catalogHelper)
        {
            var opCodeRef = catalogHelper.GetOpCodeKey((string)srcValue);
            if (opCodeRef != null)
            {
                var PropToSet = propertiesToCopy.Find(p => p.Name == "OBS_Code_REF");
                PropToSet?.SetValue(dest, opCodeRef.Value, null);
            }
            var opCodeTypeFlags = catalogHelper.GetOpCodeTypeFlags((string)srcValue);
            {
                var PropToSet = propertiesToCopy.Find(p => p.Name == "OBS_CodeTypeFlags");
                PropToSet?.SetValue(dest, opCodeTypeFlags, null);
            }
        }

        /// <summary>
        /// Sets the project's coordinate system to the British National Grid WKT, and does nothing
        /// for an empty template name or a null project. With checkTemplateName false it always
        /// applies; otherwise it applies only if some dmsTypes entry occurs in the template name
        /// per ContainsCaseLess, and a null list counts as no match.
        /// </summary>
        public static void SetDefaultProjectCoordinateSystem(string templateName, List<string> dmsTypes, PROJECT proj, bool checkTemplateName)
        {
            if (string.IsNullOrEmpty(templateName) || proj == null)
            {
                return;
            }
            if (!checkTemplateName || dmsTypes?.Exists(type => templateName.ContainsCaseLess(type)) == true)
            {
                proj.PRJ_SystemCoordinate =
									  "WKT:"
									+ "PROJCS[\"OSGB_1936_British_National_Grid\",GEOGCS[\"GCS_OSGB_1936\",DATUM[\"OSGB_1936\",SPHEROID[\"Airy_1830\",6377563.396,299.3249646],TOWGS84[446.448,-125.157,542.06,0.15,0.246999999999999,0.841999999999999,-20.489]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433]],"
													 + "PROJECTION[\"Transverse_Mercator\",AUTHORITY[\"EPSG\",\"9807\"]],"
													 + "PARAMETER[\"Central_Meridian\",-2],"              //longitude of origin, geographic longitude
													 + "PARAMETER[\"Latitude_Of_Origin\",49],"           //latitude of origin, geographic latitude, in degree
													 + "PARAMETER[\"False_Easting\",400000],"            // false_east in meter
													 + "PARAMETER[\"False_Northing\",-100000],"          //false_north_, in meter
													 + "PARAMETER[\"Scale_Factor\",0.9996012717],"
													 + "UNIT[\"Meter\",1,AUTHORITY[\"EPSG\",\"9001\"]],"
													 + "AUTHORITY[\"EPSG\",\"27700\"]]";
            }
        }

        /// <summary>
        /// Unconditional variant that writes the same WKT string to any non-null project.
        /// </summary>
        public static void SetDefaultProjectCoordinateSystem(PROJECT proj)
        {
            if (proj == null)
            {
                return;
            }
            proj.PRJ_SystemCoordinate =
									  "WKT:"
								+ "PROJCS[\"OSGB_1936_British_National_Grid\",GEOGCS[\"GCS_OSGB_1936\",DATUM[\"OSGB_1936\",SPHEROID[\"Airy_1830\",6377563.396,299.3249646],TOWGS84[446.448,-125.157,542.06,0.15,0.246999999999999,0.841999999999999,-20.489]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433]],"
												 + "PROJECTION[\"Transverse_Mercator\",AUTHORITY[\"EPSG\",\"9807\"]],"
												 + "PARAMETER[\"Central_Meridian\",-2],"              //longitude of origin, geographic longitude
												 + "PARAMETER[\"Latitude_Of_Origin\",49],"           //latitude of origin, geographic latitude, in degree
												 + "PARAMETER[\"False_Easting\",400000],"            // false_east in meter
												 + "PARAMETER[\"False_Northing\",-100000],"          //false_north_, in meter
												 + "PARAMETER[\"Scale_Factor\",0.9996012717],"
												 + "UNIT[\"Meter\",1,AUTHORITY[\"EPSG\",\"9001\"]],"
												 + "AUTHORITY[\"EPSG\",\"27700\"]]";
        }
        #endregion

		#region Other Methods

		/// <summary>
		/// True only for the exact, case-sensitive names DDMS or GDMS.
		/// </summary>
		public static bool AutoCreateConnections_DoSetObservationEntryData(string selectedAutonamingPattern) =>
			selectedAutonamingPattern == "DDMS" || selectedAutonamingPattern == "GDMS";

		/// <summary>
		/// Decides whether copying runs at all: custom type CD535 or base type GDMS; both null
		/// gives false.
		/// </summary>
		public static bool NewInspectionIsDmsCatalog(string catalogBaseType, string catalogCustomType) =>
			catalogCustomType == "CD535" || catalogBaseType == "GDMS";
		#endregion

		#endregion
	}
}
