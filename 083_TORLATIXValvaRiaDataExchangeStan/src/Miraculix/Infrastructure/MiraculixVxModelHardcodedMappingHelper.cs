/*
 * Applies fixed rules to sections, nodes, inspections and observations, reading raw fields from
 * MiraculixObjectData by lowercase element names. The four public Map methods are the entry
 * points, and each calls private helpers that write entity properties directly, overwriting values
 * set by earlier mapping. An instance is tied to one template id, which decides whether node type
 * codes are converted and which inspection-direction list is loaded. That list is fetched from
 * InternalListValuesService on first use and kept for the life of the instance. Units are copied
 * only after the Q values are written, so the call order in MapObservation matters.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal class MiraculixVxModelHardcodedMappingHelper
    {
        private const string FLOW_CONTROL = "pcdflowcontrol";
        private const string FLOW = "pcdflow";
        private const string DIRECTION = "piddirection";
        private const string CODE = "podcode";

        private const string QUANTIFICATION_1 = "podquantification1";
        private const string QUANTIFICATION_2 = "podquantification2";
        private const string QUANTIFICATION_3 = "podquantification3";
        private const string CODE_MWL = "mwl";

        private const string CONTINOUS_DEFECT = "podcontinuousdefect";
        private const string JOINT = "podatjoint";

        private const string UNIT = "unit";
        private readonly InternalListValuesService m_service = new InternalListValuesService();
        private readonly Guid m_template;
        /// <summary>
        /// Null until the first inspection is mapped; after that the same dictionary is reused for
        /// every later inspection handled by this instance.
        /// </summary>
        private Dictionary<string, string> m_InspDirInternalList;

        /// <summary>
        /// Compared with m_template in MapNode; node type codes are converted only when the two
        /// match.
        /// </summary>
        private static Guid m_isybau2013template = Guid.Parse("5a536be0-7918-4de9-aaeb-a2afc3301415");

        public MiraculixVxModelHardcodedMappingHelper(Guid template)
        {
            m_template = template;
        }

        #region Section related

        public void MapSection(MiraculixObjectData miraculixSection, SECTION section)
        {
            // Direction is a require field, although ValvaRia can calculate it due to info in miraculix 
            // we have to store it
            section.OBJ_FlowDir = 1;

            // When the shape equals "c", the second size is cleared; sections with other shapes
            // keep OBJ_Size2 as mapped.
            if (section.OBJ_Shape.EqualsCaseLess("c"))
            {
                section.OBJ_Size2 = null;
            }
        }

        #endregion Section related

        #region Node related

        public void MapNode(NODE node, string sectionRefField, MiraculixObjectData miraculixSection)
        {
            // The flood area is set for every node, whatever the template.
            MapNodeFloodArea(node);

            if (m_template == m_isybau2013template)
            {
                // NodeType "0" becomes type NOD and "1" becomes CON; any other value leaves
                // OBJ_Type as it was.
                switch (node.OBJ_NodeType)
                {
                    case "0":
                        {
                            node.OBJ_Type = "NOD";
                            break;
                        }
                    case "1":
                        {
                            node.OBJ_Type = "CON";
                            break;
                        }
                }
            }
        }

        #endregion Node related

        #region Inspection related

        public void MapInspection(MiraculixObjectData miraculixInspection, SECINSP inspection)
        {
            MapInspectionDirection(miraculixInspection, inspection);
        }

        #endregion Inspection related

        #region Observation related

        public void MapObservation(MiraculixObjectData miraculixObservation, SECOBS observation)
        {
            // MapObservationQUnits tests the Q values that MapObservationQValues has just written,
            // so these two calls must stay in this order. Code1 and Code2 are both derived from
            // the same continuous-defect field.
            MapObservationQValues(miraculixObservation, observation);
            MapObservationQUnits(miraculixObservation, observation);
            MapObservationCode1(miraculixObservation, observation);
            MapObservationCode2(miraculixObservation, observation);
            MapObservationAtJoint(miraculixObservation, observation);
        }

        private static void MapObservationAtJoint(MiraculixObjectData miraculixObservation, SECOBS observation)
        {
            // Accepts the German and English yes/no words and 0/1, compared after lowercasing and
            // trimming.
            var joint = miraculixObservation.GetValue(JOINT);

            if (joint == null)
            {
                observation.OBS_AtJoint = null;
                return;
            }

            switch (joint.ToString().ToLowerInvariant().Trim())
            {
                case "nein":
                case "false":
                case "0":
                    observation.OBS_AtJoint = false;
                    break;

                case "ja":
                case "true":
                case "1":
                    observation.OBS_AtJoint = true;
                    break;

                default:
                    // Unrecognised text leaves OBS_AtJoint unchanged, whereas a missing field
                    // clears it.
                    return;
            }
        }

        private void MapObservationCode1(MiraculixObjectData miraculixObservation, SECOBS observation)
        {
            var continousDefect = miraculixObservation.GetValue(CONTINOUS_DEFECT);

            if (continousDefect == null)
            {
                observation.OBS_CD_Code1 = null;
                return;
            }

            // Single letters or the digits 1 to 3 map to S, F or C. A two-character value starting
            // with one of these letters gets its number padded to two digits, so "s5" becomes
            // "S05". A three-character value such as "c12" is only upper-cased. Any other value
            // leaves OBS_CD_Code1 unchanged.
            var value = continousDefect.ToString().Trim().ToLower();
            switch (value)
            {
                case "s":
                case "1":
                    observation.OBS_CD_Code1 = "S";
                    break;

                case "f":
                case "2":
                    observation.OBS_CD_Code1 = "F";
                    break;

                case "c":
                case "3":
                    observation.OBS_CD_Code1 = "C";
                    break;

                default:
                    if (value.StartsWith("s") || value.StartsWith("f") || value.StartsWith("c"))
                    {
                        if (value.Length == 2)
                        {
                            observation.OBS_CD_Code1 = string.Format("{0}{1:00}", value[0], Convert.ToInt32(value.Substring(1))).ToUpper();
                            break;
                        }

                        if (value.Length == 3)
                        {
                            observation.OBS_CD_Code1 = value.ToUpper();
                            break;
                        }
                    }

                    break;
            }
        }

        private void MapObservationCode2(MiraculixObjectData miraculixObservation, SECOBS observation)
        {
            var continousDefect = miraculixObservation.GetValue(CONTINOUS_DEFECT);

            if (continousDefect == null)
            {
                observation.OBS_CD_Code2 = null;
                return;
            }

            // Only the first character counts: "s05" or "1" gives "1", "f" or "2" gives "9", "c"
            // or "3" gives "3", and any other first character gives "0".
            var value = continousDefect.ToString().Trim().ToLower(CultureInfo.InvariantCulture);

            // Whitespace-only input trims to empty and leaves OBS_CD_Code2 unchanged.
            if (value.Length == 0)
            {
                return;
            }

            switch (value[0])
            {
                case '1':
                case 's':
                    observation.OBS_CD_Code2 = "1";
                    break;

                case '2':
                case 'f':
                    observation.OBS_CD_Code2 = "9";
                    break;

                case '3':
                case 'c':
                    observation.OBS_CD_Code2 = "3";
                    break;

                default:
                    observation.OBS_CD_Code2 = "0";
                    break;
            }
        }

        private static void MapObservationQValues(MiraculixObjectData miraculixObservation, SECOBS observation)
        {
            var code = miraculixObservation.GetValue(CODE);
            var q1Value = miraculixObservation.GetValue(QUANTIFICATION_1);

            // With no code, the first quantification goes to Q1 and Q3 is cleared. With code mwl
            // it goes to Q3 and Q1 stays as it was. With any other code it goes to Q1 and Q3 stays
            // as it was.
            if (code == null)
            {
                observation.OBS_Q1_Value = q1Value?.ToString();
                observation.OBS_Q3_Value = null;
            }
            else if (code.ToString().ToLowerInvariant().Trim().Equals(CODE_MWL))
            {
                observation.OBS_Q3_Value = q1Value?.ToString();
            }
            else
            {
                observation.OBS_Q1_Value = q1Value?.ToString();
            }
        }

        private static void MapObservationQUnits(MiraculixObjectData miraculixObservation, SECOBS observation)
        {
            // Each unit is copied only when its Q value is set and the matching quantification
            // field carries a unit attribute; otherwise the existing unit stays. OBS_Q2_Value is
            // not written by this class, so whether U2 is copied depends on earlier mapping.
            if (observation.OBS_Q1_Value != null)
            {
                var q1Value = miraculixObservation.GetObjectValue(QUANTIFICATION_1);

                if (q1Value != null)
                {
                    if (q1Value.Attributes.ContainsKey(UNIT))
                    {
                        observation.OBS_U1_Value = q1Value.Attributes[UNIT];
                    }
                }
            }

            if (observation.OBS_Q2_Value != null)
            {
                var q2Value = miraculixObservation.GetObjectValue(QUANTIFICATION_2);

                if (q2Value != null)
                {
                    if (q2Value.Attributes.ContainsKey(UNIT))
                    {
                        observation.OBS_U2_Value = q2Value.Attributes[UNIT];
                    }
                }
            }

            if (observation.OBS_Q3_Value != null)
            {
                var q3Value = miraculixObservation.GetObjectValue(QUANTIFICATION_3);

                if (q3Value != null)
                {
                    if (q3Value.Attributes.ContainsKey(UNIT))
                    {
                        observation.OBS_U3_Value = q3Value.Attributes[UNIT];
                    }
                }
            }
        }

        #endregion Observation related

        #region Inspection Direction

        private void MapInspectionDirection(MiraculixObjectData miraculixInspection, SECINSP inspection)
        {
            // Loaded once per instance; every later inspection reuses the cached list.
            if (m_InspDirInternalList == null)
            {
                m_InspDirInternalList = m_service.GetInspectionDirectionInternalList(m_template);
            }

            var direction = miraculixInspection.GetValue(DIRECTION);

            if (direction != null)
            {
                AssignDirectionFromInternalList(direction.ToString(), inspection);

                // The fallback runs only when the list gave no number and the inspection had no
                // direction beforehand: "A" in either case gives 2, and every other value gives 1.
                if (!inspection.INS_InspectionDir.HasValue)
                {
                    // If no internal list mapping, use direct value
                    inspection.INS_InspectionDir = direction.ToString().ToUpperInvariant() == "A" ? 2 : 1;
                }
            }
            else
            {
                // no direction is stammdaten-owner. We trust ValvaRia it the inspection is forward in this case
                inspection.INS_InspectionDir = 1;
            }
        }

        /// <summary>
        /// Looks up the raw direction text in the cached list and assigns the result only when it
        /// parses as an integer. A missing key or a value that does not parse leaves
        /// INS_InspectionDir untouched.
        /// </summary>
        private void AssignDirectionFromInternalList(string direction, SECINSP inspection)
        {
            // only when we actually have a list
            // which can be not the case when template does not contain that list (eg. ISY 2013)
            if (m_InspDirInternalList.Count == 0)
            {
                return;
            }
            if (m_InspDirInternalList.TryGetValue(direction, out var directionValue))
            {
                if (Int32.TryParse(directionValue, out int accessibleResult))
                {
                    inspection.INS_InspectionDir = accessibleResult;
                }
            }
        }

        #endregion Inspection Direction

        #region Flood area related

        private void MapNodeFloodArea(NODE node)
        {
            // Keine Ueberflutungsfläche in miraculix, Default wert ist 0.
            node.OBJ_FloodArea = "0";
        }

        #endregion Flood area related
    }
}
