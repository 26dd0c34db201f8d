/*
 * Turns inspection condition records into observation rows for sections and nodes in the shared
 * import model, and for some node observations also adds a node entry. CreateSecOrLatObservation
 * builds an operation code from the record's code parts and reuses any section observation with
 * the same inspection, distance and code. Otherwise it fills a new observation, adds values chosen
 * by code prefix, adds lateral references from SectionCreator, and sets bend values last.
 * CreateNodeObservation always adds a new node observation and derives the remaining depth from
 * the node. For codes starting with "DCG" it then builds a node entry from the finished
 * observation. Both paths share the damage-code and time-code helpers.
 */
using System;
using System.Linq;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class ObservationCreator
    {
        private readonly DataExchangeContext m_context;
        /// <summary>
        /// Taken once from the context; every lookup and every Add in this class goes through its
        /// collections, so rows added by earlier calls in the same import are found by later
        /// lookups.
        /// </summary>
        private readonly ValvariaModelImport m_valvariaModel;

        /// <summary>
        /// Used only for section observations whose code starts with "BCA", to resolve the lateral
        /// section they refer to.
        /// </summary>
        private SectionCreator m_sectionCreator;

        public ObservationCreator(DataExchangeContext context)
        {
            m_context = context;
            m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();

            m_sectionCreator = new SectionCreator(context);
        }

        /// <summary>
        /// Runs only for the codes in _bendCodes. In the clock hour the fourth letter picks the
        /// side (A around 9, B around 3, Y at 12 or 6) and the fifth shifts it (A toward 12, B
        /// toward 6, Y leaves it), so "BCCAA" gives 10.5 and "BCCBB" gives 4.5.
        /// </summary>
        private void SetJointAngleAndBendClkH(SECOBS obs, RZustandType rZustandType)
        {
            // The null-coalescing keeps Contains from being given a null code; any other code
            // leaves the observation untouched.
            if (!_bendCodes.Contains(obs.OBS_OpCode ?? string.Empty)) return;
            obs.OBS_JointAngle = rZustandType.Quantifizierung1Numerisch;
            // Q1 is rewritten as the angle with no decimals, e.g. an angle of 22.6 becomes "23",
            // replacing any text or numeric Q1 value set earlier.
            obs.OBS_Q1_Value = $"{obs.OBS_JointAngle:0}";

            if (obs.OBS_OpCode == "BCCAA")
            {
                obs.OBS_BendClkH = 10.5M;
            }
            else if (obs.OBS_OpCode == "BCCAB")
            {
                obs.OBS_BendClkH = 7.5M;
            }
            else if (obs.OBS_OpCode == "BCCAY")
            {
                obs.OBS_BendClkH = 9M;
            }
            else if (obs.OBS_OpCode == "BCCBA")
            {
                obs.OBS_BendClkH = 1.5M;
            }
            else if (obs.OBS_OpCode == "BCCBB")
            {
                obs.OBS_BendClkH = 4.5M;
            }
            else if (obs.OBS_OpCode == "BCCBY")
            {
                obs.OBS_BendClkH = 3M;
            }
            else if (obs.OBS_OpCode == "BCCYA")
            {
                obs.OBS_BendClkH = 12M;
            }
            else if (obs.OBS_OpCode == "BCCYB")
            {
                obs.OBS_BendClkH = 6M;
            }
        }
        /// <summary>
        /// Returns the first existing section observation of this inspection with the same distance
        /// and code, unchanged, so a repeated record adds no duplicate. Otherwise it builds,
        /// registers and returns a new observation whose key comes from the record. isStrangProject
        /// is only passed on to SectionCreator.
        /// </summary>
        internal SECOBS CreateSecOrLatObservation(InspizierteAbwassertechnischeAnlageType anlage, RZustandType rZustandType, SECINSP inspection, bool isStrangProject)
        {
            // String concatenation treats null parts as empty, so the code is never null, e.g.
            // "BCA" + "A" + null + null gives "BCAA"; this is also why StartsWith can be called on
            // it directly below.
            var rZustandOpCode = rZustandType.InspektionsKode + rZustandType.Charakterisierung1 + rZustandType.Charakterisierung2 + rZustandType.GrundAbbruch;
            var searchResults = m_valvariaModel.SectionObservations.Where(x => x.OBS_Inspection_FK.Equals(inspection.INS_PK) && x.OBS_Distance.Equals(rZustandType.Station) && x.OBS_OpCode.Equals(rZustandOpCode)).ToList();

            // A match is returned as is; none of the later steps run for it.
            if (searchResults.Any()) return searchResults.FirstOrDefault();

            SECOBS newObs = new SECOBS()
            {
                OBS_PK = rZustandType.ObservationPk,
                OBS_Inspection_FK = inspection.INS_PK,
                OBS_Distance = rZustandType.Station,
                OBS_OpCode = rZustandOpCode,
                OBS_VideoCtr = rZustandType.Videozaehler.ToValueWhenSpecified(rZustandType.VideozaehlerSpecified),
                OBS_TimeFrame = rZustandType.Frame.ToValueWhenSpecified(rZustandType.FrameSpecified),
                OBS_TimeCtr = ConvertToTimeCtr(rZustandType.Timecode),
                OBS_ClockPos1 = rZustandType.PositionVon.ToInteger(),
                OBS_ClockPos2 = rZustandType.PositionBis.ToInteger(),
                OBS_Char1 = rZustandType.Charakterisierung1,
                OBS_Char2 = rZustandType.Charakterisierung2,
                OBS_Q1_Value = !string.IsNullOrEmpty(rZustandType.Quantifizierung1Text) ? rZustandType.Quantifizierung1Text : rZustandType.Quantifizierung1Numerisch.ToSpecifiedString(rZustandType.Quantifizierung1NumerischSpecified),
                OBS_Q2_Value = !string.IsNullOrEmpty(rZustandType.Quantifizierung2Text) ? rZustandType.Quantifizierung2Text : rZustandType.Quantifizierung2Numerisch.ToSpecifiedString(rZustandType.Quantifizierung2NumerischSpecified),
                OBS_AtJoint = rZustandType.VerbindungSpecified ? rZustandType.Verbindung.ToBoolean() : (bool?)null,
                OBS_Demand = rZustandType.BezeichnungSanierung,
                OBS_Memo = rZustandType.Kommentar,
                OBS_O3_Value = rZustandType.QZustandSanierung
            };

            // The damage code takes one character of Streckenschaden and up to two of
            // StreckenschadenLfdNr, left-padded with zeros: "A" with "3" gives "A03", "A" with
            // "12" gives "A12", "A" with no number gives "A". Nothing is set when the first part
            // is empty.
            var code1Code = rZustandType.Streckenschaden.SubstringSafe(0, 1);
            var code1Number = rZustandType.StreckenschadenLfdNr.SubstringSafe(0, 2);
            if (!string.IsNullOrEmpty(code1Code))
            {
                newObs.OBS_CD_Code1 = code1Code + (code1Number != string.Empty ? code1Number.PadLeft(2, '0') : string.Empty);
                newObs.OBS_CD_Code2 = GetCode2(code1Code);
            }

            if (newObs.OBS_OpCode.StartsWith("BCA"))
            {
                newObs.OBS_MaterialChange = rZustandType.BCAMaterial;
                var lateralSection = m_sectionCreator.CreateLateralSectionRef(anlage, rZustandType, isStrangProject);
                // Lateral references are set only when the resolved section is not the inspected
                // section itself; the section's from node becomes the connected node and its to
                // node the entry.
                if (lateralSection != null && lateralSection.OBJ_PK != inspection.INS_Section_FK)
                {
                    newObs.OBS_LateralSection_REF = lateralSection.OBJ_PK;
                    newObs.OBS_ConnectedNode_REF = lateralSection.OBJ_FromNode_REF;
                    newObs.OBS_Entry_REF = lateralSection.OBJ_ToNode_REF;
                }
            }

            // Each prefix check below overwrites one field with a prefix-specific value, and "BDE"
            // replaces the Char1 set in the initializer. None of these prefixes is the start of
            // another, so at most one applies.
            if (newObs.OBS_OpCode.StartWithSafe("BDB"))
            {
                newObs.OBS_O1_Value = rZustandType.BDBZustandLeitung;
            }

            if (newObs.OBS_OpCode.StartWithSafe("BDE"))
            {
                newObs.OBS_Char1 = rZustandType.BDEZulaufDrainage;
            }

            if (newObs.OBS_OpCode.StartWithSafe("BAK"))
            {
                newObs.OBS_O1_Value = rZustandType.BAKZustandSanierung;
            }

            if (newObs.OBS_OpCode.StartWithSafe("BAL"))
            {
                newObs.OBS_O1_Value = rZustandType.BALZustandSanierung;
            }

            if (newObs.OBS_OpCode.StartWithSafe("BCBZ"))
            {
                newObs.OBS_O1_Value = rZustandType.RVerfahrenSanierung;

            }

            // Called last so the bend angle overrides the Q1 value set above.
            SetJointAngleAndBendClkH(newObs, rZustandType);

            // Once added, the row is found by the duplicate lookup of later calls.
            m_valvariaModel.SectionObservations.Add(newObs);

            return newObs;
        }

        /// <summary>
        /// Unlike the section path, no existing row is looked up, so each call adds a new node
        /// observation; its code is built from three parts only.
        /// </summary>
        internal NODOBS CreateNodeObservation(InspizierteAbwassertechnischeAnlageType anlage, KZustandType kZustandType, NODE node, NODINSP inspection)
        {
            var newObs = new NODOBS()
            {
                OBS_PK = kZustandType.ObservationPk,
                OBS_Inspection_FK = inspection.INS_PK,
                OBS_Depth = kZustandType.VertikaleLage.ToValueWhenSpecified(kZustandType.VertikaleLageSpecified),
                OBS_OpCode = kZustandType.InspektionsKode + kZustandType.Charakterisierung1 + kZustandType.Charakterisierung2,
                OBS_VideoCtr = kZustandType.Videozaehler.ToValueWhenSpecified(kZustandType.VideozaehlerSpecified),
                OBS_TimeFrame = kZustandType.Frame.ToValueWhenSpecified(kZustandType.FrameSpecified),
                OBS_TimeCtr = ConvertToTimeCtr(kZustandType.Timecode),
                OBS_ClockPos1 = kZustandType.PositionVon.ToInteger(),
                OBS_ClockPos2 = kZustandType.PositionBis.ToInteger(),
                OBS_Char1 = kZustandType.Charakterisierung1,
                OBS_Char2 = kZustandType.Charakterisierung2,
                OBS_Q1_Value = !string.IsNullOrEmpty(kZustandType.Quantifizierung1Text) ? kZustandType.Quantifizierung1Text : kZustandType.Quantifizierung1Numerisch.ToSpecifiedString(kZustandType.Quantifizierung1NumerischSpecified),
                OBS_Q2_Value = !string.IsNullOrEmpty(kZustandType.Quantifizierung2Text) ? kZustandType.Quantifizierung2Text : kZustandType.Quantifizierung2Numerisch.ToSpecifiedString(kZustandType.Quantifizierung2NumerischSpecified),
                OBS_O3_Value = kZustandType.QZustandSanierung,
            };

            // Remaining depth is the node's invert depth minus the observation depth, e.g. 3.20 -
            // 1.15 = 2.05; it stays null when either is missing.
            if (newObs.OBS_Depth.HasValue && node.OBJ_DepthToInvert.HasValue)
            {
                newObs.OBS_DepthToGo = node.OBJ_DepthToInvert.Value - newObs.OBS_Depth.Value;
            }

            // For "DDB" a non-blank Streckenschaden is appended to the code, e.g. "DDB" + "A"
            // gives "DDBA". It is then cleared on the caller's record together with its number, so
            // the damage-code block below sets no code.
            if (newObs.OBS_OpCode?.Equals("DDB") ?? false)
            {
                if (!string.IsNullOrWhiteSpace(kZustandType.Streckenschaden))
                {
                    newObs.OBS_OpCode = newObs.OBS_OpCode + kZustandType.Streckenschaden;
                    kZustandType.Streckenschaden = null;
                    kZustandType.StreckenschadenLfdNr = null;
                }
            }

            var code1Code = kZustandType.Streckenschaden.SubstringSafe(0, 1);
            var code1Number = kZustandType.StreckenschadenLfdNr.SubstringSafe(0, 2);
            if (!string.IsNullOrEmpty(code1Code))
            {
                newObs.OBS_CD_Code1 = code1Code + (code1Number != string.Empty ? code1Number.PadLeft(2, '0') : string.Empty);
                newObs.OBS_CD_Code2 = GetCode2(code1Code);
            }

            // Set without checking VerbindungSpecified, unlike the section path.
            newObs.OBS_AtJoint = kZustandType.Verbindung.ToBoolean();
            newObs.OBS_Memo = kZustandType.Kommentar; 
            newObs.OBS_PartType = kZustandType.Schachtbereich;

            if (newObs.OBS_OpCode.StartWithSafe("DAKZ"))
            {
                newObs.OBS_O1_Value = kZustandType.DAKZustandSanierung;
            }

            if (newObs.OBS_OpCode.StartWithSafe("DALZ"))
            {
                newObs.OBS_O1_Value = kZustandType.DALZustandSanierung;
            }

            // For codes starting with "SK" the BezeichnungSanierung value goes into O1; for every
            // other code it goes into Demand.
            if (newObs.OBS_OpCode.StartWithSafe("SK"))
            {
                newObs.OBS_O1_Value = kZustandType.BezeichnungSanierung;
            }
            else
            {
                newObs.OBS_Demand = kZustandType.BezeichnungSanierung;
            }

            // Must stay after all assignments above, because the node entry copies Q1, Q2, clock
            // position, memo and depths from the finished observation.
            if (newObs.OBS_OpCode.StartWithSafe("DCG"))
            {
               CreateNodeEntryFromObservation(node, inspection, newObs);
            }

            m_valvariaModel.NodeObservations.Add(newObs);

            return newObs;
        }

        /// <summary>
        /// Adds one node entry per call to the observation's node, keyed by a new GUID; a code
        /// ending in "B" gives type "OUL", any other gives "INL".
        /// </summary>
        private void CreateNodeEntryFromObservation(NODE parentNode, NODINSP insp, NODOBS obs)
        {
            var isInlet = !obs.OBS_OpCode.EndsWith("B");
            // Sort order is one past the number of entries the model already holds for this node,
            // e.g. two existing entries give 3.
            var newEntry = new NODENTRY
            {
                NOE_PK = Guid.NewGuid(),
                NOE_Node_FK = parentNode.OBJ_PK,
                NOE_Type = isInlet ? "INL" : "OUL",
                NOE_SortOrder = m_valvariaModel.NodeEntries.Count(t => t.NOE_Node_FK == parentNode.OBJ_PK) + 1
            };

            // Sizes are parsed from the Q1 and Q2 text with the current culture; text that doesn't
            // parse leaves the size unset.
            if (decimal.TryParse(obs.OBS_Q1_Value, out decimal value1))
                newEntry.NOE_Size1 = value1;
            if (decimal.TryParse(obs.OBS_Q2_Value, out decimal value2))
                newEntry.NOE_Size2 = value2;

            newEntry.NOE_Drop = GetNodeEntryDrop(parentNode, insp, obs);
            newEntry.NOE_ClockPosition = obs.OBS_ClockPos1;
            newEntry.NOE_Memo = obs.OBS_Memo;
            m_valvariaModel.NodeEntries.Add(newEntry);
        }

        private decimal? GetNodeEntryDrop(NODE parentNode, NODINSP insp, NODOBS obs)
        {
            // An axial reference of "1" swaps which inspection direction counts as the
            // remaining-depth case.
            var flip = insp.INS_AxialRef == "1";

            // && binds tighter than ||, so this reads as (direction 1 without flip) or (direction
            // 2 with flip); then the remaining depth is used, falling back to invert depth minus
            // depth.
            if (insp.INS_InspectionDir == 1 && !flip
                || insp.INS_InspectionDir == 2 && flip)
            {
                return obs.OBS_DepthToGo
                    ?? ((parentNode.OBJ_DepthToInvert != null && obs.OBS_Depth != null) ? parentNode.OBJ_DepthToInvert - obs.OBS_Depth : null);
            }

            // Every other combination, including directions other than 1 and 2, returns the raw
            // observation depth.
            return obs.OBS_Depth;
        }
        /// <summary>
        /// Maps the damage letter to the second code: "A" gives "1", "B" or "E" give "9", "G" or
        /// "R" give "3"; any other value, null included, gives an empty string.
        /// </summary>
        private string GetCode2(string code)
        {
            switch (code)
            {
                case "A":
                    return "1";
                case "B":
                case "E":
                    return "9";
                case "G":
                case "R":
                    return "3";
            }
            return "";
        }

        /// <summary>
        /// Static and shared by all instances; only read here.
        /// </summary>
        private static string[] _bendCodes = new[] { "BCCAA", "BCCAB", "BCCAY", "BCCBA", "BCCBB", "BCCBY", "BCCYA", "BCCYB" };
        /// <summary>
        /// Inserts separators from the rightmost position first so earlier indexes stay valid. For
        /// example "01234512" becomes "012345.12", then "0123:45.12", then "01:23:45.12", and
        /// "0123" becomes "01:23". Null comes back as null, and two or fewer characters come back
        /// unchanged.
        /// </summary>
        private static string ConvertToTimeCtr(string timeCode)
        {
            if (timeCode == null)
                return null;

            if (timeCode.Length > 6)
                timeCode = timeCode.Insert(6, ".");
            if (timeCode.Length > 4)
                timeCode = timeCode.Insert(4, ":");
            if (timeCode.Length > 2)
                timeCode = timeCode.Insert(2, ":");

            return timeCode;
        }
    }
}
