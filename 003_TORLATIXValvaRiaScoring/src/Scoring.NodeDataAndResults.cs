/*
 * Turns node scoring input into ObjectRecord entries for the evaluator, then collects one scoring
 * result per record. PrepareNodeData walks each ScoringData item that passes the node filter. For
 * each item it resets a set of shared m_ fields, fills them according to the active scoring
 * standard, logs them, and copies them into a new ObjectRecord together with its prepared defects.
 * For two fixed catalog ids it also reads manhole part and entry data into a MACPComponent. The
 * records are pushed onto m_evaluator, which GetSectionScoringResult and GetNodeScoringResult
 * later iterate, so preparation must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Scoring.DDMS.Classes;

namespace TORLATIX.ValvaRia.Scoring
{
	public partial class Scoring
	{
        #region NODE Scoring values preparations

        /// <summary>
        /// A null sequence does nothing, with no progress started. Items that fail
        /// IsObjectDataValid against m_nodeFilter are skipped and produce no record, so the
        /// evaluator may hold fewer records than m_maxCount.
        /// </summary>
        void PrepareNodeData(IEnumerable<ScoringData> objects)
        {
            if (objects != null)
            {
                // Count() enumerates the sequence once before the loop enumerates it again. The
                // total is kept in m_maxCount as well as being handed to the progress display.
                StartProgress(m_maxCount = objects.Count());
                foreach (ScoringData obj in objects)
                {
                    ObjectRecord objRec;

                    // Progress advances for every item, including ones the filter rejects, so the
                    // bar reaches m_maxCount.
                    ShowProgress();
                    if (IsObjectDataValid(obj, m_nodeFilter))
                    {
                        // m_construction and m_caption come from the material here and are not
                        // touched by the standard switch below.
                        GetConstructionType(obj.Asset.Material, out m_construction, out m_caption);
                        // The m_ fields are shared across iterations and are reset to the
                        // placeholder for each object. Without this reset, values from the
                        // previous node would leak into this one wherever the chosen standard does
                        // not set them. m_builtCoeff and m_overlapCoeff are not assigned anywhere
                        // else in this method, so they keep the placeholder.
                        m_drainage = m_wasteWater = m_protection = m_soilType = "not applicable!";
                        m_groundWater = m_hydraulicCoeff = m_waterCoeff = m_builtCoeff = m_overlapCoeff = m_material = m_shape = "not applicable!";
                        m_statePoints = 0;
                        // These four fields use null rather than the placeholder. They are
                        // overwritten before the switch.
                        m_inflowRunOff = m_usage = m_dataState = m_situation = null;
                        // The same expression is recomputed for InspectionCompleted on the record
                        // below.
                        bool completed = obj.Inspection.Completed && !obj.Inspection.Abandoned;
                        // inspectedValue starts as the depth to invert, rounded to 4 decimals.
                        // Only the WRC/MSCC group may replace it, with the inspected length.
                        decimal inspectedValue = obj.Asset.DepthToInvert.ToDecimal(4);
                        decimal inspectedLength = obj.Inspection.InspectedLength.ToDecimal(4);
                        long control = obj.Inspection.Control.ToLong();
                        decimal drainCoeff = obj.Inspection.StatDrainCoeff.ToDecimal(4);
                        // These are set before the switch for every standard, so an error in it
                        // leaves them set.
                        m_material = obj.Asset.Material;
                        m_shape = obj.Asset.Shape;
                        m_usage = obj.Asset.Usage;
                        m_situation = obj.Asset.Situation;
                        m_inflowRunOff = obj.Inspection.RunOff;

                        try
                        {
                            // Standards not listed in any case leave every placeholder in place.
                            // An unmatched m_scoringStandard still yields a record.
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
                                    // The lookup code is built from a prefix plus the raw asset
                                    // value, for example SoilType "G2" gives "RS2 G2". The second
                                    // argument is the fallback code passed to GetCondition.
                                    m_soilType = GetCondition("RS2 " + obj.Asset.SoilType, "RS2 G1");
                                    m_groundWater = GetCondition("RD3 " + obj.Asset.GroundWater, "RD3 A");
                                    m_hydraulicCoeff = GetCondition("RD2 " + obj.Asset.RetainIncidence, "RD2 J");
                                    break;

                                case "EN13508_HUNGARY":
                                case "EN13508_UKRAINE":
                                case "EN13508_ISYBAU-2006":
                                case "EN13508_ISYBAU-2013":
                                case "EN13508_ISYBAU-2017":
                                    // Drainage becomes an empty string rather than the placeholder
                                    // when missing. The four lines below substitute fixed default
                                    // codes when the asset value is null.
                                    m_drainage = (obj.Asset.Drainage ?? "");
                                    m_wasteWater = obj.Asset.WasteWaterType != null ? obj.Asset.WasteWaterType : "9";
                                    m_protection = obj.Asset.ProtectionArea != null ? obj.Asset.ProtectionArea : "7";
                                    m_soilType = obj.Asset.SoilType != null ? obj.Asset.SoilType : "4";
                                    m_groundWater = obj.Asset.GroundWater != null ? obj.Asset.GroundWater : "3";
                                    break;

                                case "DIN31051_ATV-M143":
                                    m_drainage = obj.Asset.Usage;
                                    var protectionArea = obj.Asset.ProtectionArea ?? "";
                                    // Only the five listed protection areas are kept. Anything
                                    // else becomes "B", and a null area becomes "" first and so
                                    // also ends up as "B".
                                    m_protection = protectionArea.In(new[] { "IIIa", "IIIb", "Z", "E", "I" }) ? protectionArea : "B";
                                    m_hydraulicCoeff = obj.Inspection.StatHydraulicCoeff.ToString() ?? "";
                                    m_waterCoeff = obj.Inspection.StatWaterCoeff.ToString() ?? "";
                                    int? statePoints = obj.Inspection.StatStatePoints;
                                    // Without a value, m_statePoints stays at the 0 set during the
                                    // reset.
                                    if (statePoints.HasValue)
                                        m_statePoints = (int)obj.Inspection.StatStatePoints;
                                    break;

                                case "DIN31051_ISYBAU-2001":
                                case "DIN31051_ISYBAU-96":
                                case "CUSTOM_WELLATOR":
                                    // Waste water codes are remapped: "0", "1", "5", "6" and "7"
                                    // become "0"; "2" and "3" become "3"; any other code passes
                                    // through unchanged. Traced: "6" gives "0", "2" gives "3", "4"
                                    // gives "4", and null gives "0".
                                    m_wasteWater = obj.Asset.WasteWaterType != null ?
                                        obj.Asset.WasteWaterType == "0" ||
                                        obj.Asset.WasteWaterType == "1" ||
                                        obj.Asset.WasteWaterType == "5" ||
                                        obj.Asset.WasteWaterType == "6" ||
                                        obj.Asset.WasteWaterType == "7" ? "0" :
                                        obj.Asset.WasteWaterType == "2" ||
                                        obj.Asset.WasteWaterType == "3" ? "3" : obj.Asset.WasteWaterType : "0";
                                    m_protection = obj.Asset.ProtectionArea != null ? obj.Asset.ProtectionArea : "0";
                                    m_soilType = obj.Asset.SoilType != null ? obj.Asset.SoilType : "0";
                                    m_groundWater = obj.Asset.GroundWater != null ? obj.Asset.GroundWater : "0";
                                    break;

                                case "WRC_MSCC-5-INDIA":
                                case "WRC_MSCC-4-ISRAEL":
                                case "EN13508_ENGLISH-2021":
                                case "WRC_MSCC-3":
                                case "WRC_MSCC-4":
                                case "WRC_MSCC-5":
                                case "DDMS_CD535":
                                case "WRC_MSCC-4-DOMESTIC-DRAIN-CODES":
                                case "WRC_MSCC-5-DOMESTIC-DRAIN-CODES":
                                    // For this group the protection slot carries the asset's
                                    // lining type instead of a protection area.
                                    m_protection = obj.Asset.LiningType;
                                    m_dataState = obj.Asset.DataState;
                                    // For unfinished inspections the measured inspected length,
                                    // when present, replaces the depth as the record's inspected
                                    // value. For example, an abandoned survey with a length of
                                    // 12.5 records 12.5.
                                    if (!completed)
                                    {
                                        if (obj.Inspection.InspectedLength != null)
                                            inspectedValue = obj.Inspection.InspectedLength.ToDecimal(4);
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // After an error the object is still logged and recorded, carrying
                            // whatever the switch had set before the exception plus the reset
                            // placeholders.
                            WriteLogging("$ERROR: Node [" + obj.Asset.Key + "] could not be prepared: " + ex.Message);
                        }

                        // Each logged line shows the mapped value and, in parentheses, the raw
                        // source value, so a mapping or default can be checked against its input.
                        WriteLogging("Node: [" + obj.Asset.Key + "]");
                        WriteLogging("");
                        WriteLogging("Node depth        = " + obj.Asset.DepthToInvert);
                        WriteLogging("Node diameter     = " + obj.Asset.Size1);
                        WriteLogging("Construction      = " + m_construction.ToString());
                        WriteLogging("Node material     = " + m_caption + " (" + m_material + ")");
                        // The raw value shown for drainage follows the source used above: Usage
                        // for ATV-M143, Drainage for every other standard.
                        WriteLogging("Drainage          = " + m_drainage + " (" + (m_scoringStandard == "DIN31051_ATV-M143" ? obj.Asset?.Usage : obj.Asset?.Drainage) + ")");
                        WriteLogging("Waste Water       = " + m_wasteWater + " (" + obj.Asset?.WasteWaterType + ")");
                        WriteLogging("Protection Area   = " + m_protection + " (" + obj.Asset?.ProtectionArea + ")");
                        WriteLogging("Soil Type         = " + m_soilType + " (" + obj.Asset?.SoilType + ")");
                        WriteLogging("Ground Water      = " + m_groundWater + " (" + obj.Asset?.GroundWater + ")");
                        WriteLogging("Hydraulic coeff.  = " + m_hydraulicCoeff + " (" + obj.Asset?.RetainIncidence + ")");
                        WriteLogging("Water coeff.      = " + m_waterCoeff + " (" + obj.Inspection?.StatWaterCoeff + ")");
                        WriteLogging("Year built coeff. = " + m_builtCoeff + " (" + obj.Asset?.ConstructionDate + ")");
                        WriteLogging("Overlap coeff.    = " + m_overlapCoeff + " (" + obj.Asset?.Surface + ")");
                        WriteLogging("");

                        // m_calcDefectDensity and m_calcDefectLength are not set in this method.
                        // Their current values go into every record built here.
                        objRec = new ObjectRecord(
                                obj.Inspection.PK,
                                obj.Asset.DepthToInvert,
                                obj.Asset.Size1,
                                inspectedValue,
                                obj.Asset.SortOrder,
                                m_drainage,
                                m_wasteWater,
                                m_protection,
                                m_soilType,
                                m_groundWater,
                                m_calcDefectDensity,
                                m_calcDefectLength,
                                m_hydraulicCoeff,
                                m_waterCoeff,
                                m_construction,
                                m_builtCoeff,
                                m_overlapCoeff)
                            {
                                ObjectName = obj.Asset.Key,
                                ObjectType = obj.Asset.Type,
                                InspectionCompleted = obj.Inspection.Completed && !obj.Inspection.Abandoned
                            };
                        objRec.StatePoints = m_statePoints;
                        objRec.Material = m_material;
                        objRec.Shape = m_shape;
                        objRec.ObjectUsage = m_usage;
                        objRec.ObjectCoF = obj.Asset.CoF;
                        objRec.DataState = m_dataState;
                        objRec.Situation = m_situation;
                        objRec.InflowRunOff = m_inflowRunOff;
                        // inspectedLength always holds the raw inspected length, while
                        // inspectedValue above may hold the depth instead.
                        objRec.InspectedLength = inspectedLength;
                        objRec.ControlFlag = control;
                        objRec.DrainCoeff = drainCoeff;
                        // Every defect is prepared with the third argument true and pushed onto
                        // this record in list order, before the record itself reaches the
                        // evaluator.
                        obj.Defects.ForEach(obs => objRec.Push(PrepareDefectData(obj, obs, true)));

                        Guid? catalog_REF = obj.Inspection.Catalog_REF;
                        // A missing catalog reference becomes Guid.Empty, which matches neither id
                        // below, so no component is built.
                        Guid scoringCatalog = catalog_REF != null ? (Guid)catalog_REF : Guid.Empty;
                        // Only inspections in these two catalogs get a MACPComponent. All other
                        // records leave component unset.
                        if (scoringCatalog == new Guid("{A703B57E-D33A-413D-9FAD-120DADCE9182}") || scoringCatalog == new Guid("{C5325732-1DE4-4789-85F7-8E1E287140A9}"))
                        {
                            objRec.component = new MACPComponent();
                            // A null or empty parts list leaves the component with its default
                            // values. For each part type, only the first matching part is read.
                            if (obj.Parts?.Count > 0)
                            {
                                long cond;
                                var ds = obj.Parts.FirstOrDefault(t => t.Type == "COV");
                                if (ds != null)
                                {
                                    // ConvertToInt is given 0 as its second argument.
                                    objRec.component.HoleNumber = (int)ConvertToInt(ds.Number, 0);
                                    objRec.component.FrameFit = ds.FrameFit;
                                    // Each condition value is a packed integer, and every mask
                                    // selects its own bit range. The cover condition takes bits 17
                                    // to 24 (0 to 255), the insert 25 to 30, the adjusting ring 31
                                    // to 36, the frame 37 to 42 (each 0 to 63), and the seal 43 to
                                    // 47 (0 to 31). The ranges do not overlap.
                                    cond = (ds.Condition.ToLong() & 0x01FE0000) >> 17;
                                    objRec.component.CoverCondition = (int)cond;
                                }

                                var fr = obj.Parts.FirstOrDefault(t => t.Type == "FRA");
                                if (fr != null)
                                {
                                    cond = (fr.Condition.ToLong() & 0x7E000000000) >> 37;
                                    objRec.component.FrameCondition = (int)cond;

                                    // Height and sealing are copied as stored, without unpacking.
                                    objRec.component.FrameOffsetDist = fr.Height;
                                    objRec.component.FrameSealInflow = fr.Sealing;

                                    cond = (fr.Condition.ToLong() & 0xF80000000000) >> 43;
                                    objRec.component.SealCondition = (int)cond;
                                }

                                var to = obj.Parts.FirstOrDefault(t => t.Type == "TOP");
                                if (to != null)
                                {
                                    cond = (to.Condition.ToLong() & 0x1F80000000) >> 31;
                                    objRec.component.AdjRingCondition = (int)cond;
                                }

                                var sh = obj.Parts.FirstOrDefault(t => t.Type == "SHA");
                                if (sh != null)
                                {
                                    objRec.component.ChimneyInflow = sh.InsertType;
                                }

                                var ins = obj.Parts.FirstOrDefault(t => t.Type == "INS");
                                if (ins != null)
                                {
                                    cond = (ins.Condition.ToLong() & 0x7e000000) >> 25;
                                    objRec.component.CoverInsertCondition = (int)cond;
                                }
                            }

                            // With null or empty entries, neither pipe condition is set.
                            if (obj.Entries?.Count > 0)
                            {
                                // Only the first outlet entry is used. Inlets, by contrast, are
                                // all collected in list order.
                                var oul = obj.Entries.FirstOrDefault(t => t.Type == "OUL");
                                if (oul != null)
                                    objRec.component.PipeConditionOutlet = oul.PipeCondition;

                                // When no entry has type "INL", the result is an empty array
                                // rather than null.
                                objRec.component.PipeConditionInlets = obj.Entries.Where(t => t.Type == "INL").Select(t => t.PipeCondition).ToArray();
                            }

                        }

                        // Records enter the evaluator in input order, and the result methods below
                        // iterate them in that order.
                        m_evaluator.Push(objRec);
                    }
                }

                EndProgress();
            }
        }

		#endregion NODE Scoring values preparations

		#region SECTION Scoring

        /// <summary>
        /// Builds one section result per record in m_evaluator, so PrepareNodeData or an equivalent
        /// must have filled the evaluator first. A null evaluator or object list returns an empty
        /// list.
        /// </summary>
        private List<ScoringResult> GetSectionScoringResult()
        {
            List<ScoringResult> result = new List<ScoringResult>();

            try
            {
                if (m_evaluator != null && m_evaluator.Objects != null)
                {
                    StartProgress(m_evaluator.Objects.Count);

                    // One reference time is taken before the loop, so every result in this run is
                    // computed against the same moment.
                    DateTime refTime = DateTime.Now;
                    foreach (ObjectRecord objRec in m_evaluator.Objects)
                    {
                        // The overload with the same name does the actual scoring. This method
                        // only supplies the shared catalog, profile, template, standard and style
                        // settings for each record.
                        ScoringResult res = GetSectionScoringResult(m_scoringCatalog.Id, m_scoringProfile.Id, UnderlayingTemplate, m_scoringStandard, m_styleFlags, objRec, refTime);
                        result.Add(res);
                        ShowProgress();
                    }

                    EndProgress();
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        #endregion SECTION Scoring

        #region NODE Scoring

        /// <summary>
        /// Works like the section variant but calls the node overload. Results come back one per
        /// evaluator record, in evaluator order.
        /// </summary>
        private List<ScoringResult> GetNodeScoringResult()
        {
            List<ScoringResult> result = new List<ScoringResult>();
            try
            {
                if (m_evaluator != null && m_evaluator.Objects != null)
                {
                    StartProgress(m_evaluator.Objects.Count);
                    // As in the section variant, every record is scored against this one
                    // timestamp.
                    DateTime refTime = DateTime.Now;

                    foreach (ObjectRecord objRec in m_evaluator.Objects)
                    {
                        ScoringResult res = GetNodeScoringResult(m_scoringCatalog.Id, m_scoringProfile.Id, UnderlayingTemplate, m_scoringStandard, m_styleFlags, objRec, refTime);

                        result.Add(res);

                        ShowProgress();
                    }

                    EndProgress();
                }
            }
            catch (Exception)
            {
            }

            return result;

        }

        #endregion NODE Scoring

        #region CATALOG SCORING

        /// <summary>
        /// Returns true for any arguments, so every standard counts as valid.
        /// </summary>
        private bool IsStandardValid(Guid standard, List<ScoringStandard> validStandards)
        {
            return true;
        }

        #endregion CATALOG SCORING
    }
}
