/*
 * Rates sections, laterals or nodes against a scoring standard. Evaluate first calls
 * PrepareStandard, which picks the object type, catalog and profile from the class's matrices and
 * builds a new Evaluator bound to them. It then calls PrepareSectionData (or PrepareNodeData),
 * which turns each qualifying ScoringData into an ObjectRecord holding DefectRecords and pushes it
 * into that evaluator. Finally it calls Rate and collects the results. The m_ fields are shared
 * between these steps: PrepareStandard sets the standard, type, flags and evaluator that the data
 * preparation reads, and PrepareSectionData reuses per-object fields that it resets on each pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using static TORLATIX.Core.Translation;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Scoring
    {
        /// <summary>
        /// Returns the results for one standard, or null when forStandard is null or empty, when
        /// PrepareStandard fails, or when the object type is neither SEC, LAT nor NOD. This
        /// overload stores fullCatalogName first, because PrepareStandard uses m_fullCatalogName to
        /// look up the catalog header it may add as a valid standard.
        /// </summary>
        public List<ScoringResult> Evaluate(
            IEnumerable<ScoringData> parent,
            string forStandard,
            string forStandardAlias,
            string fullCatalogName)
        {
            if (!string.IsNullOrEmpty(forStandard))
            {
                // Matrix keys are upper case, so input such as " en13508_vsa sec" still matches
                // after trimming and upper-casing.
                forStandard = forStandard.Trim().ToUpperInvariant();
                m_fullCatalogName = fullCatalogName;
                // PrepareStandard must run before the data step: it replaces m_evaluator, binds it
                // to catalog and profile, and sets m_objectType, which picks the branch below.
                if (PrepareStandard(forStandard, forStandardAlias, parent))
                {
                    if (m_evaluator != null)
                    {
                        switch (m_objectType)
                        {
                            case "SEC":
                            case "LAT":
                                {
                                    // Pushes one ObjectRecord per qualifying object into
                                    // m_evaluator and sets m_maxCount, which the progress range
                                    // below reuses. That method runs its own progress pass, so the
                                    // bar restarts here for the rating pass.
                                    PrepareSectionData(parent);
                                    ShowProgressText(Msg(
                                        CLASS_NAME,
                                        "txtEvalSection",
                                        "Evaluating Section/Lateral Data..."));
                                    StartProgress(m_maxCount);
                                    // Score and Grade are read and discarded. The returned list
                                    // comes from GetSectionScoringResult, not from rec.
                                    var rec = m_evaluator.Rate();
                                    _ = rec.Score;
                                    _ = rec.Grade;
                                    EndProgress();
                                    return GetSectionScoringResult();
                                }
                            case "NOD":
                                {
                                    // Nodes take the same steps as sections, but use the node
                                    // preparation and the node result builder.
                                    PrepareNodeData(parent);
                                    ShowProgressText(Msg(
                                        CLASS_NAME,
                                        "txtEvalNode",
                                        "Evaluating Node Data..."));
                                    StartProgress(m_maxCount);
                                    var rec = m_evaluator.Rate();
                                    _ = rec.Score;
                                    _ = rec.Grade;
                                    EndProgress();
                                    return GetNodeScoringResult();
                                }
                        }
                    }
                }
            }

            // Reached when nothing could be evaluated. Callers must expect null here rather than
            // an empty list.
            return null;
        }

        /// <summary>
        /// Works like the overload above, except that it leaves m_fullCatalogName as it was last
        /// set and shows progress text under the UDb message keys.
        /// </summary>
        public List<ScoringResult> Evaluate(
            IEnumerable<ScoringData> parent,
            string forStandard,
            string forStandardAlias)
        {
            if (!string.IsNullOrEmpty(forStandard))
            {
                forStandard = forStandard.Trim().ToUpperInvariant();

                if (PrepareStandard(forStandard, forStandardAlias, parent))
                {
                    if (m_evaluator != null)
                    {
                        switch (m_objectType)
                        {
                            case "SEC":
                            case "LAT":
                                {
                                    PrepareSectionData(parent);
                                    ShowProgressText(Msg(
                                        CLASS_NAME,
                                        "txtEvalSectionUDb",
                                        "Evaluating Section/Lateral Data..."));
                                    StartProgress(m_maxCount);
                                    var rec = m_evaluator.Rate();
                                    _ = rec.Score;
                                    _ = rec.Grade;
                                    EndProgress();
                                    return GetSectionScoringResult();
                                }
                            case "NOD":
                                {
                                    PrepareNodeData(parent);
                                    ShowProgressText(Msg(
                                        CLASS_NAME,
                                        "txtEvalNodeUDb",
                                        "Evaluating Node Data..."));
                                    StartProgress(m_maxCount);
                                    var rec = m_evaluator.Rate();
                                    _ = rec.Score;
                                    _ = rec.Grade;
                                    EndProgress();
                                    return GetNodeScoringResult();
                                }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves everything the evaluation needs from the standard key. It returns true only
        /// after a new Evaluator has been bound. Every failure except a missing catalog id logs an
        /// error line and returns false.
        /// </summary>
        private bool PrepareStandard(string forStandard, string forStandardAlias, IEnumerable<ScoringData> parent)
        {
            ShowProgressText("Preparing Standard [" + forStandard + "], Alias [" + forStandardAlias + "]...");
            WriteLogging("Scoring Standard [" + forStandard + "], Alias [" + forStandardAlias + "]...");
            // A key holds the standard name, then one separator character, then a three-letter
            // object type. For example, "EN13508_DWA-M149 SEC" gives the standard
            // "EN13508_DWA-M149" and the fallback type "SEC". Keys shorter than four characters
            // would not fit this layout.
            if (ScoringMatrix.ContainsKey(forStandard))
            {
                m_scoringStandard = forStandard
                    .Substring(0, forStandard.Length - 4)
                    .Trim()
                    .ToUpperInvariant();

                // The first object's asset type wins over the key suffix. The suffix is used only
                // when parent is empty or that type is null or empty.
                m_objectType = parent.Select(x => x.Asset.Type)
                    .FirstOrDefault();
                if (string.IsNullOrEmpty(m_objectType))
                {
                    m_objectType = forStandard.Substring(forStandard.Length - 3).Trim().ToUpperInvariant();
                }

                // Folds related asset types into the three supported ones, so SUR, DEP and GUL
                // assets are treated as sections, and REG and CON as nodes.
                switch (m_objectType)
                {
                    case "SUR":
                    case "DEP":
                    case "GUL":
                        m_objectType = "SEC";
                        break;
                    case "REG":
                    case "CON":
                        m_objectType = "NOD";
                        break;
                }

                // Only SEC, LAT and NOD get past this point. Any other type, including an unmapped
                // asset type, aborts with a logged error.
                switch (m_objectType)
                {
                    default:
                        WriteLogging("$ERROR: Wrong object type [" + m_objectType + "]! Abort scoring.");
                        WriteLogging("**************************************************************\n");
                        return false;
                    case "SEC":
                    case "LAT":
                    case "NOD":
                        {
                            // Copies the matrix entry into a new list, so the aliases and catalog
                            // header added below do not change ScoringMatrix itself.
                            m_validStandards = ScoringMatrix[forStandard].ToList();
                            string guid = null;
                            // The catalog id is the Value of the first standard whose Text matches
                            // the stripped standard name, ignoring case. A match with a null Value
                            // yields an empty string, which the profile check below rejects.
                            foreach (var standard in m_validStandards)
                            {
                                if (m_scoringStandard.Equals(standard.Text, StringComparison.OrdinalIgnoreCase))
                                {
                                    guid = standard.Value?.ToString() ?? "";
                                    break;
                                }
                            }

                            // An alias entry under the key "standard+alias" replaces any id found
                            // above. It also adds the alias as a valid standard with that id.
                            if (m_scoringAliasses.ContainsKey(forStandard + "+" + forStandardAlias))
                            {
                                guid = m_scoringAliasses[forStandard + "+" + forStandardAlias];
                                m_validStandards.Add(new ScoringStandard(new string[1] { forStandardAlias }, guid ?? "", 0));
                            }

                            // With neither a name match nor an alias, this returns false without
                            // writing an error line.
                            if (guid == null)
                            {
                                return false;
                            }

                            string profileName = null;
                            if (ProfileMatrix.ContainsKey(guid))
                            {
                                profileName = ProfileMatrix[guid];
                            }

                            WriteLogging("Scoring Profile [" + profileName + "]...");
                            WriteLogging("");
                            // An empty id, or an id with no ProfileMatrix entry, ends in the error
                            // branch below.
                            if (!string.IsNullOrEmpty(guid) && !string.IsNullOrEmpty(profileName))
                            {
                                // The two flag characters mean, in order, defect density and
                                // defect length. Without a DefectMatrix entry both stay off. Any
                                // entry needs at least two characters for the substrings below.
                                string defectFlags = "00";
                                if (DefectMatrix.ContainsKey(guid))
                                {
                                    defectFlags = DefectMatrix[guid];
                                }

                                m_calcDefectDensity = CoreLib.ToBool(defectFlags.Substring(0, 1));
                                m_calcDefectLength = CoreLib.ToBool(defectFlags.Substring(1, 1));
                                WriteLogging("Calculate Defect Density [" + m_calcDefectDensity + "]");
                                WriteLogging("Calculate Defect Length [" + m_calcDefectLength + "]");
                                WriteLogging("");
                                // The returned catalog is discarded. This call comes before the
                                // CatalogHeaders lookups that follow.
                                CatalogProvider.GetWCCatalog(new Guid(guid));
                                CatalogHeader catalogHeader = CatalogProvider.CatalogHeaders.FirstOrDefault(x =>
                                    x.FullName == m_fullCatalogName);
                                // If the header named by m_fullCatalogName is not yet a valid
                                // standard, its Id is added under forStandard. IsObjectDataValid
                                // then accepts inspections whose catalog reference is that header.
                                if (catalogHeader != null && !IsStandardValid(catalogHeader.Id, m_validStandards))
                                {
                                    m_validStandards.Add(new ScoringStandard(new string[1] { forStandard }, catalogHeader.Id.ToString() ?? "", 0));
                                }

                                WCCatalog catalog = null;
                                // The catalog is loaded only if a header with the resolved id
                                // exists. Its first supported identifier becomes m_scoringCatalog,
                                // which supplies the style flags and the template key.
                                if (CatalogProvider.CatalogHeaders.Any(x => x.Id == new Guid(guid)))
                                {
                                    catalog = CatalogProvider.GetWCCatalog(new Guid(guid));
                                    m_scoringCatalog = catalog.SupportedIdentifiers.FirstOrDefault();
                                }
                                else
                                {
                                    m_scoringCatalog = null;
                                }

                                if (m_scoringCatalog == null)
                                {
                                    WriteLogging("$ERROR: Missing scoring catalog or catalog not loaded [" + m_scoringStandard + "]! Abort scoring.");
                                    WriteLogging("***********************************************************************************************\n");
                                    return false;
                                }

                                // Profile names are matched to each profile's Format, ignoring
                                // case. The first match is used.
                                m_scoringProfile = catalog.Profiles.Where(r =>
                                        r.Format.Equals(profileName, StringComparison.OrdinalIgnoreCase))
                                    .FirstOrDefault();
                                if (m_scoringProfile == null)
                                {
                                    WriteLogging("$ERROR: Missing scoring profile or profile not loaded [" + profileName + "]! Abort scoring.");
                                    WriteLogging("*****************************************************************************************\n");
                                    return false;
                                }

                                // Builds the upper-case braced form of the id, for example
                                // "{0A1B...}", because Guid.ToString() gives lower case without
                                // braces. Without a matching template entry, UnderlayingTemplate
                                // keeps its earlier value.
                                var adaptedGuid = "{" + (m_scoringCatalog.Id.ToString() ?? "").ToUpperInvariant() + "}";
                                if (m_templateMatrix.ContainsKey(adaptedGuid))
                                {
                                    UnderlayingTemplate = new Guid(m_templateMatrix[adaptedGuid]);
                                }

                                m_styleFlags = new CatalogStyleFlags(m_scoringCatalog.Style);
                                // Only catalogs whose style says they have ratings get an
                                // evaluator. Otherwise the error is logged and the method falls
                                // through to return false.
                                if (m_styleFlags._23_HasRatings)
                                {
                                    // The three handlers are attached before Bind and before any
                                    // data is pushed, so they are in place for every calculation
                                    // event the evaluator raises.
                                    m_evaluator = new Evaluator();
                                    m_evaluator.DefectCalculated += Evaluator_DefectCalculated;
                                    m_evaluator.ObjectCalculated += Evaluator_ObjectCalculated;
                                    m_evaluator.SystemCalculated += Evaluator_SystemCalculated;
                                    m_evaluator.Bind(catalog, m_scoringProfile, 0L);
                                    return true;
                                }

                                WriteLogging("$ERROR: Catalog has no scoring abilities! Abort scoring.");
                                WriteLogging("******************************************************\n");
                            }
                            else
                            {
                                WriteLogging("$ERROR: No profile matrix or scoring profile found.");
                                WriteLogging("******************************************************\n");
                            }

                            break;
                        }
                }
            }
            else
            {
                WriteLogging("$ERROR: No scoring matrix or scoring catalog found.");
                WriteLogging("******************************************************\n");
            }

            return false;
        }

        /// <summary>
        /// Converts one observation into a DefectRecord. Nodes use Depth as the position and keep
        /// PartType. Sections use Distance and pass a null part type.
        /// </summary>
        private DefectRecord PrepareDefectData(ScoringData obj, ScoringDefectData obs, bool isNode)
        {
            // CD_Code1 is split after its first character. "A1" gives prefix "A" and suffix "1".
            // "A" gives "A" and null. A null or empty code gives null for both.
            string cdPrefix = ((obs.CD_Code1?.Length ?? 0) > 0) ? obs.CD_Code1.Substring(0, 1) : null;
            string cdSuffix = ((obs.CD_Code1?.Length ?? 0) > 1) ? obs.CD_Code1.Substring(1) : null;
            DefectRecord defectRecord = new DefectRecord(obs.PK, CoreLib.ToDecimal(isNode ? obs.Depth : ((object)obs.Distance), 4, 0m), obs.OpCode, obs.ClockPos1, obs.ClockPos2, cdPrefix, cdSuffix, obs.Q1_Value, obs.Q2_Value, obs.Q3_Value, obs.O1_Value, obs.O2_Value, obs.O3_Value, obs.AtJoint, isNode ? obs.PartType : null, obs.Memo, obs.SortOrder);
            // The asset material is appended behind an "@@@MAT:" marker, so every defect record
            // carries it, even one whose own memo is empty.
            defectRecord.Memo += "@@@MAT:" + obj.Asset.Material;
            defectRecord.Char1 = obs.Char1;
            defectRecord.Char2 = obs.Char2;
            // A flags value that cannot be converted becomes 0. Diameter falls back to 0 the same
            // way.
            defectRecord.TypeFlags = CoreLib.ToLong(obs.CodeTypeFlags, 0L);
            defectRecord.Diameter = CoreLib.ToDecimal(obj.Asset.Size1, 4, 0m);
            defectRecord.Severity = obs.RateValue;
            defectRecord.IsCDStart = obs.IsCDStart;
            defectRecord.IsCDChange = obs.IsCDChange;
            defectRecord.IsCDEnd = obs.IsCDEnd;
            // A material change is passed on both as text and as the numeric ConstructionType that
            // GetConstructionType derives from it. The caption it also returns is discarded.
            if (!string.IsNullOrEmpty(obs.MaterialChange))
            {
                defectRecord.MaterialChange = obs.MaterialChange;
                GetConstructionType(obs.MaterialChange, out ConstructionType constructionType, out string _);
                defectRecord.ConstructionTypeChange = (int)constructionType;
            }

            return defectRecord;
        }

        /// <summary>
        /// Builds and pushes one ObjectRecord per qualifying section or lateral. It fills the
        /// shared per-object fields from the asset according to the active scoring standard.
        /// </summary>
        private void PrepareSectionData(IEnumerable<ScoringData> objects)
        {
            // A null collection returns before any progress starts, leaving m_maxCount unchanged.
            if (objects == null)
            {
                return;
            }

            // Count() enumerates the collection once here and again in the loop. Its value also
            // sizes the rating progress in Evaluate.
            StartProgress(m_maxCount = objects.Count());
            // Sections are limited to m_sectionFilter and laterals to m_lateralFilter. Any other
            // type passes a null filter, which lets every asset through.
            HashSet<Guid> objectPks = m_objectType == "SEC"
                ? m_sectionFilter
                : (m_objectType == "LAT" ? m_lateralFilter : null);

            foreach (ScoringData obj in objects)
            {
                ShowProgress();
                // Objects without defects are skipped even when IsObjectDataValid accepts them
                // through parts or entries, so only objects with at least one defect reach the
                // evaluator.
                if (!IsObjectDataValid(obj, objectPks) || !(obj.Defects?.Count > 0))
                {
                    continue;
                }

                // Sets m_construction and m_caption from the asset material before the shared
                // fields are reset.
                GetConstructionType(obj.Asset.Material, out m_construction, out m_caption);
                // These fields are shared with earlier objects. Resetting them stops one section's
                // values from leaking into the next. A standard that does not set a field passes
                // "not applicable!" through.
                m_drainage = m_wasteWater = m_protection = m_soilType = m_groundWater =
                    m_hydraulicCoeff = m_waterCoeff = m_builtCoeff = m_overlapCoeff =
                    m_material = m_shape = "not applicable!";
                m_statePoints = 0;
                m_usage = m_dataState = null;

                // An abandoned inspection never counts as completed, even if its Completed flag is
                // set.
                bool inspectionCompleted = obj.Inspection.Completed && !obj.Inspection.Abandoned;
                decimal lengthValue = CoreLib.ToDecimal(obj.Asset.Length, 4, 0m);
                decimal inspectedLength = CoreLib.ToDecimal(obj.Inspection.InspectedLength, 4, 0m);
                long controlFlag = CoreLib.ToLong(obj.Inspection.Control, 0L);
                decimal drainCoeff = CoreLib.ToDecimal(obj.Inspection.StatDrainCoeff, 4, 0m);
                // Material, shape and usage are set before the switch, so an error in it leaves
                // them set for every standard.
                m_material = obj.Asset.Material;
                m_shape = obj.Asset.Shape;
                m_usage = obj.Asset.Usage;
                try
                {
                    // Each group of standards fills a different subset of the shared fields. A
                    // standard not listed here keeps only the reset values plus material, shape
                    // and usage.
                    switch (m_scoringStandard)
                    {
                        case "EN13508_DWA-M149":
                        case "EN13508_VSA-2019":
                        case "EN13508_SLOVENIA":
                        case "EN13508_DWA-M149-2013":
                        case "EN13508_VSA":
                        case "EN13508_CROATIA":
                        case "EN13508_HRV-CROATIA":
                        case "EN13508_QUICKVIEW":
                        case "EN13508_DWA-M149-NRW":
                        case "EN13508_NEN13508-2-2020":
                            // Each condition is looked up with a key made from a fixed prefix and
                            // the asset value, and a second key with the same prefix is given as
                            // the default.
                            m_soilType = GetCondition("RS2 " + obj.Asset.SoilType, "RS2 G1");
                            m_groundWater = GetCondition("RD3 " + obj.Asset.GroundWater, "RD3 A");
                            m_hydraulicCoeff = GetCondition("RD2 " + obj.Asset.RetainIncidence, "RD2 J");
                            m_overlapCoeff = GetCondition("RS1 " + obj.Asset.Surface, "RS1 >4.0m");
                            // The year built picks one of two condition entries. A construction
                            // year of 1965 selects "<=1965", 1966 selects ">1965", and a missing
                            // date also selects ">1965".
                            if (obj.Asset.ConstructionDate.HasValue && obj.Asset.ConstructionDate.Value.Year <= 1965)
                            {
                                m_builtCoeff = m_conditions["RD1 <=1965"];
                            }
                            else
                            {
                                m_builtCoeff = m_conditions["RD1 >1965"];
                            }

                            break;
                        case "EN13508_HUNGARY":
                        case "EN13508_UKRAINE":
                        case "EN13508_ISYBAU-2006":
                        case "EN13508_ISYBAU-2013":
                        case "EN13508_ISYBAU-2017":
                            // Missing asset values are replaced with fixed code defaults. Drainage
                            // alone becomes an empty string.
                            m_drainage = obj.Asset.Drainage ?? "";
                            m_wasteWater = obj.Asset.WasteWaterType ?? "9";
                            m_protection = obj.Asset.ProtectionArea ?? "7";
                            m_soilType = obj.Asset.SoilType ?? "4";
                            m_groundWater = obj.Asset.GroundWater ?? "3";
                            break;
                        case "DIN31051_ATV-M143":
                            {
                                m_drainage = obj.Asset.Usage;
                                string protectionArea = obj.Asset.ProtectionArea ?? "";
                                // Only the five listed protection areas are kept. Anything else,
                                // including a missing area, becomes "B".
                                if (protectionArea.In("IIIa", "IIIb", "Z", "E", "I"))
                                {
                                    m_protection = protectionArea;
                                }
                                else
                                {
                                    m_protection = "B";
                                }

                                m_hydraulicCoeff = obj.Inspection.StatHydraulicCoeff.ToString() ?? "";
                                m_waterCoeff = obj.Inspection.StatWaterCoeff.ToString() ?? "";
                                // Without a value, state points stay at the 0 set during the
                                // reset.
                                if (obj.Inspection.StatStatePoints.HasValue)
                                {
                                    m_statePoints = obj.Inspection.StatStatePoints.Value;
                                }

                                break;
                            }
                        case "DIN31051_ISYBAU-2001":
                        case "DIN31051_ISYBAU-96":
                        case "CUSTOM_WELLATOR":
                            // Waste water types null, "0", "1", "5", "6" and "7" become "0", and
                            // "2" and "3" become "3". Any other value, such as "4", is passed
                            // through unchanged.
                            switch (obj.Asset.WasteWaterType)
                            {
                                case null:
                                case "0":
                                case "1":
                                case "5":
                                case "6":
                                case "7":
                                    m_wasteWater = "0";
                                    break;
                                case "2":
                                case "3":
                                    m_wasteWater = "3";
                                    break;
                                default:
                                    m_wasteWater = obj.Asset.WasteWaterType;
                                    break;
                            }

                            m_protection = obj.Asset.ProtectionArea ?? "0";
                            m_soilType = obj.Asset.SoilType ?? "0";
                            m_groundWater = obj.Asset.GroundWater ?? "0";
                            break;
                        case "WRC_MSCC-5-INDIA":
                        case "WRC_MSCC-4-ISRAEL":
                        case "EN13508_ENGLISH-2021":
                        case "WRC_MSCC-3":
                        case "WRC_MSCC-4":
                        case "WRC_MSCC-5":
                        case "DDMS_CD535":
                        case "WRC_MSCC-3-PUB":
                        case "WRC_MSCC-4-PUB":
                        case "WRC_MSCC-5-PUB":
                        case "WRC_MSCC-4-DOMESTIC-DRAIN-CODES":
                        case "WRC_MSCC-5-DOMESTIC-DRAIN-CODES":
                        case "WRC_MSCC-3-HK":
                        case "WRC_MSCC-4-HK":
                        case "WRC_MSCC-5-HK":
                            m_protection = obj.Asset.LiningType;
                            m_dataState = obj.Asset.DataState;
                            m_waterCoeff = obj.Inspection.StatWaterCoeff.ToString() ?? "";
                            // For an incomplete or abandoned inspection with a recorded inspected
                            // length, that length replaces the asset length as the rated length.
                            // For example, a 50 m asset inspected to 32.5 m is rated over 32.5.
                            if (!inspectionCompleted && obj.Inspection.InspectedLength.HasValue)
                            {
                                lengthValue = CoreLib.ToDecimal(obj.Inspection.InspectedLength, 4, 0m);
                            }

                            break;
                        case "WSA_05-2006":
                        case "WSA_05-2008":
                        case "WSA_05-2008-QUU":
                        case "CUSTOM_BCC":
                        case "WSA_2013":
                            {
                                // The year coefficient is "2" by default and follows the age in
                                // calendar years. Age 50 or more gives "3", 10 to 49 gives "2",
                                // and 2 to 9 gives "1". Under 2, a future date, or no date at all
                                // keeps "2".
                                m_builtCoeff = "2";
                                if (obj.Asset.ConstructionDate.HasValue)
                                {
                                    int age = DateTime.Today.Year - obj.Asset.ConstructionDate.Value.Year;
                                    if (age >= 50)
                                    {
                                        m_builtCoeff = "3";
                                    }
                                    else if (age >= 10)
                                    {
                                        m_builtCoeff = "2";
                                    }
                                    else if (age >= 2)
                                    {
                                        m_builtCoeff = "1";
                                    }
                                }

                                break;
                            }
                        // This standard carries the pipe count in the drainage field.
                        case "JSWA_CUSTOM":
                            m_drainage = obj.Asset.PipeCount.ToString() ?? "";
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure ends only the standard-specific step. Fields set before it keep
                    // their values, the rest stay "not applicable!", and the object is still
                    // logged and pushed.
                    WriteLogging("$ERROR: Section [" + obj.Asset.Key + "] could not be prepared: " + ex.Message);
                }

                WriteLogging("Section: [" + obj.Asset.Key + "]");
                WriteLogging("");
                WriteLogging("Section length    = " + obj.Asset.Length);
                WriteLogging("Section dia.      = " + obj.Asset.Size1);
                WriteLogging("Construction      = " + m_construction);
                WriteLogging("Pipe material     = " + m_caption + " (" + m_material + ")");
                WriteLogging("Pipe length       = " + obj.Asset.PipeLength);
                // For the ATV-M143 standard, drainage was taken from usage, so the raw value
                // logged is Usage rather than Drainage.
                WriteLogging("Drainage          = " + m_drainage + " (" + ((m_scoringStandard == "DIN31051_ATV-M143") ? obj.Asset.Usage : obj.Asset.Drainage) + ")");
                WriteLogging("Waste Water       = " + m_wasteWater + " (" + obj.Asset.WasteWaterType + ")");
                WriteLogging("Protection (Area) = " + m_protection + " (" + obj.Asset.ProtectionArea + ")");
                WriteLogging("Soil Type         = " + m_soilType + " (" + obj.Asset.SoilType + ")");
                WriteLogging("Ground Water      = " + m_groundWater + " (" + obj.Asset.GroundWater + ")");
                WriteLogging("Hydraulic coeff.  = " + m_hydraulicCoeff + " (" + obj.Asset.RetainIncidence + ")");
                WriteLogging("Water coeff.      = " + m_waterCoeff + " (" + obj.Inspection.StatWaterCoeff + ")");
                WriteLogging("Year built coeff. = " + m_builtCoeff + " (" + obj.Asset.ConstructionDate + ")");
                WriteLogging("Overlap coeff.    = " + m_overlapCoeff + " (" + obj.Asset.Surface + ")");
                WriteLogging("");

                // Both the asset length and lengthValue are passed. lengthValue may be the
                // inspected length chosen above.
                ObjectRecord objRec = new ObjectRecord(obj.Inspection.PK, obj.Asset.Length, obj.Asset.Size1, lengthValue, obj.Asset.SortOrder, m_drainage, m_wasteWater, m_protection, m_soilType, m_groundWater, m_calcDefectDensity, m_calcDefectLength, m_hydraulicCoeff, m_waterCoeff, m_construction, m_builtCoeff, m_overlapCoeff);
                objRec.IsImperial = obj.Inspection.IsImperial;
                objRec.ObjectName = obj.Asset.Key;
                objRec.ObjectType = obj.Asset.Type;
                objRec.InspectionCompleted = inspectionCompleted;
                objRec.StatePoints = m_statePoints;
                objRec.Material = m_material;
                objRec.Shape = m_shape;
                objRec.ObjectUsage = m_usage;
                objRec.ObjectCoF = obj.Asset.CoF;
                objRec.DataState = m_dataState;
                objRec.InspectedLength = inspectedLength;
                objRec.ControlFlag = controlFlag;
                objRec.DrainCoeff = drainCoeff;
                // Defects are pushed into the record in collection order, all as section defects,
                // before the record itself goes to the evaluator.
                obj.Defects.ForEach(obs => objRec.Push(PrepareDefectData(obj, obs, false)));
                m_evaluator.Push(objRec);
            }

            EndProgress();
        }

        /// <summary>
        /// Decides whether an object may be scored. The checks run in order: the control bit, the
        /// asset filter, the catalog reference, and finally the presence of parts, entries or
        /// defects.
        /// </summary>
        private bool IsObjectDataValid(ScoringData scoringData, HashSet<Guid> filterPks)
        {
            // Under DDMS_CD535-style catalogs, an inspection whose Control value has bit 1024 set
            // is excluded. Unconvertible Control values count as 0.
            if (m_styleFlags._29_DDMS_CD535Type && (CoreLib.ToLong(scoringData.Inspection.Control, 0L) & 1024L) != 0L)
            {
                return false;
            }

            if (filterPks != null && !filterPks.Contains(scoringData.Asset.PK))
            {
                return false;
            }

            // A missing catalog reference is checked as Guid.Empty against the valid standards. A
            // rejected reference is logged before returning false.
            Guid catalogRef = scoringData.Inspection.Catalog_REF ?? Guid.Empty;
            if (!IsStandardValid(catalogRef, m_validStandards))
            {
                WriteLogging("Asset uses a non valid scoring standard!");
                return false;
            }

            // For these two catalog references, parts or entries alone are enough to qualify.
            if (catalogRef == new Guid("{A703B57E-D33A-413D-9FAD-120DADCE9182}")
                || catalogRef == new Guid("{C5325732-1DE4-4789-85F7-8E1E287140A9}"))
            {
                if (scoringData.Parts?.Count > 0 || scoringData.Entries?.Count > 0)
                {
                    return true;
                }
            }

            // Every other object qualifies only with at least one defect. A null defect list
            // counts as none.
            return scoringData.Defects?.Count > 0;
        }
    }
}
