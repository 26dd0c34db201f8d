/*
 * Builds the Wellator output model from the filtered ValvaRia export model held on the exchange
 * context. The handler stores the context and its export model in fields on entry, then walks main
 * sections, their inspections and those inspections' observations, and for each inspection also
 * the laterals attached to that section with their own inspections and observations. The finished
 * model is written back to the context for the next handler in the chain. Node, participant and
 * observation lookups all search collections of that one export model, so HandleRequestInternal
 * must set the fields before any helper runs.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers
{
    /// <summary>
    /// Chain-of-responsibility step that turns the filtered export model from the context into a
    /// WellatorStandardModel and stores it back on the context; one output section is produced per
    /// non-deleted inspection, not per pipe section.
    /// </summary>
    internal class WellatorModelCreatingHandler : DataExchangeHandler
    {
        #region Constants

        private const string DIRECTION_AGAINST_THE_FLOW = "G";
        private const string DIRECTION_WITH_THE_FLOW = "M";

        private const string INSPECTION_COMPLETED = "N";
        private const string INSPECTION_ABANDONED = "A";

        private const string PICTURE_QUALITY_GOOD = "N";
        private const string PICTURE_QUALITY_BAD = "S";
        private const string VIDEO_COUNTER_IDENTIFIER = "S";

        private const int VALVARIA_INSPECTION_DIRECTION_AGAINST_THE_FLOW = 2;
        private const int VALVARIA_INSPECTION_DIRECTION_WITH_THE_FLOW = 1;

        private const string SECTION_TYPE = "SEC";
        private const string LATERAL_TYPE = "LAT";
        private const string VALVARIA_PARTICIPANT_CONTRACTOR = "CON";
        #endregion

        private const string opCodeAd = "AD"; //Anfangsdokumentation
        private const string opCodeEd = "ED"; //Enddodokumentation

        /// <summary>
        /// Both fields are overwritten on every request and read by every helper, so helpers always
        /// see the context of the latest call.
        /// </summary>
        private DataExchangeContext m_context;
        private ValvariaModelExport m_model;

        /// <summary>
        /// Op codes for which CreateObservation builds an ObservationWellator with "A" instead of
        /// "S"; List.Contains matches them by exact, case-sensitive string equality.
        /// </summary>
        private readonly List<string> m_lateralObservations = new List<string>
        {
            "F-U", "FIL", "FIO", "FIR", "FNL", "FNO", "FNR", "FVL", "FVO", "FVR",
            "E-U", "EIL", "EIO", "EIR", "ENL", "ENO", "ENR", "EVL", "EVO", "EVR",
            "SIL", "SIO", "SIR", "SNL", "SNO", "SNR", "SVL", "SVO", "SVR"
        };

        public WellatorModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Entry point of the chain step: the fields must be assigned before CreateModel, because
        /// every lookup helper reads m_model and m_context.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            CreateModel();
        }

        private void CreateModel()
        {
            var wellatorModel = new WellatorStandardModel { Sections = new List<SectionWellator>() };
            // Counts main sections, not inspections, and is incremented before the inspection
            // loop. Example: section A with two live inspections and section B with one gives
            // output numbers 1, 1, 2; a section with no live inspection still uses up a number.
            var sectionContNumber = 0;
            // Only objects whose type upper-cases to "SEC" and that carry no deletion mark are
            // main sections; laterals are reached only through CreateLaterals.
            foreach (var section in m_model.FilteredSections.Where(x => x.OBJ_Type.ToUpperInvariant().Equals(SECTION_TYPE) && x.OBJ_Deleted == null))
            {
                sectionContNumber++;
                foreach (var inspection in section.SECINSP.Where(x => x.INS_Deleted == null))
                {
                    var wellatorSection = CreateSection(section, inspection, sectionContNumber);
                    FillWithObservations(wellatorSection, section, inspection, sectionContNumber);
                    // The lateral list is rebuilt for each inspection of the section, so every
                    // output section of the same pipe carries the full set of laterals, each
                    // tagged with the parent's continuous number.
                    wellatorSection.Laterals = CreateLaterals(section, sectionContNumber);
                    wellatorModel.Sections.Add(wellatorSection);
                }
            }
            m_context.SetStandardModel(wellatorModel);
        }

        private void FillWithObservations(SectionWellator sectionWellator, SECTION section, SECINSP inspection, int sectionContNumber)
        {
            // Skips deleted observations, the AD and ED op codes, and observations with
            // continuous-defect code 2 equal to "1"; those start rows are not emitted on their own
            // but can still be found by GetStartObservation when their matching end row is
            // processed.
            foreach (var observation in inspection.SECOBS.Where(x => x.OBS_Deleted == null && !x.OBS_OpCode.In(opCodeAd, opCodeEd)  && x.OBS_CD_Code2 != "1"))
            {
                var observationWellator = CreateObservation(section, inspection, observation, sectionContNumber);
                sectionWellator.Observations.Add(observationWellator);
            }
        }
        /// <summary>
        /// Same filter as the section overload, applied to an inspection of a lateral and adding to
        /// the lateral's observation list.
        /// </summary>
        private void FillWithObservations(LateralWellator lateralWellator, SECTION section, SECINSP inspection, int sectionContNumber)
        {
            foreach (var observation in inspection.SECOBS.Where(x => x.OBS_Deleted == null && !x.OBS_OpCode.In(opCodeAd, opCodeEd) && x.OBS_CD_Code2 != "1")) 
            {
                var observationWellator = CreateObservation(section, inspection, observation, sectionContNumber);
                lateralWellator.Observations.Add(observationWellator);
            }
        }

        private ObservationWellator CreateObservation(SECTION section,SECINSP inspection, SECOBS observation, int sectionContNumber)
        {
            var observationWellator = m_lateralObservations.Contains(observation.OBS_OpCode) ? 
                new ObservationWellator("A") : new ObservationWellator("S");

            // Non-null only for continuous-defect end rows; it then supplies the start distance
            // and fallback scores below.
            var startObservation = GetStartObservation(observation);

            observationWellator.SectionName = BuildSectionName(section, inspection);
            observationWellator.ObservationStartDistance = observation.OBS_Distance ?? 0;
            // For a continuous defect the distances are swapped into a range. Example: start row
            // at 12.5 and end row at 30.0 give start 12.5 and end 30.0; when GetStartObservation
            // falls back to the row itself, both distances equal its own distance.
            if (startObservation != null)
            {
                observationWellator.ObservationEndDistance = observationWellator.ObservationStartDistance;
                observationWellator.ObservationStartDistance = startObservation.OBS_Distance ?? 0;
            }
            // The op code is split into single characters with "-" turned into a space. Example:
            // "F-U" gives MainObsCode "F", MainObsCode2 " " and MainObsCode3 "U".
            observationWellator.MainObsCode = observation.OBS_OpCode.SubstringSafe(0, 1).Replace("-", " ");
            observationWellator.MainObsCode2 = observation.OBS_OpCode.SubstringSafe(1, 1).Replace("-", " ");
            observationWellator.MainObsCode3 = observation.OBS_OpCode.SubstringSafe(2, 1).Replace("-", " ");
            observationWellator.Empty1 = observation.OBS_OpCode.SubstringSafe(3, 1).Replace("-", " ");
            // Text quantities are parsed with ParseOrDefault, so a missing or malformed value is
            // written as 0 rather than failing the export.
            observationWellator.Quantification1 = ParseOrDefault(observation.OBS_Q1_Value);
            observationWellator.Quantification1Unit = GetUnitSymbol(observation);
            observationWellator.Scoring = observation.OBS_GradeH.ToString();
            observationWellator.Empty2 = null;
            observationWellator.CassetteId = GetCasseteId(inspection, sectionContNumber);
            observationWellator.VideoCounter = MediaFilesHelper.GetVideoCounter(observation);
            observationWellator.MeasurementDone = null;
            observationWellator.PictureAvailable = MediaFilesHelper.IsPictureAvailable(observation) ? "D" : "";
            observationWellator.MeasurementSystem = inspection.INS_EvalType;

            observationWellator.Remark1 = observation.OBS_Memo;
            observationWellator.Empty3 = null;
            observationWellator.Empty4 = null;
            observationWellator.Empty5 = null;
            observationWellator.Editor = inspection.INS_Observer;
            observationWellator.EditDate = inspection.INS_EvalDate;
            observationWellator.CorrectionName = null;
            observationWellator.CorrectionDate = null;
            observationWellator.VideoCounterType = inspection.INS_VideoType;
            observationWellator.VideoCounterId = VIDEO_COUNTER_IDENTIFIER;
            observationWellator.DamageCatalogVersion = "011";
            observationWellator.InspectionDirection = GetInspectionDirection(inspection.INS_InspectionDir);
            observationWellator.PanStation = null;
            observationWellator.PanPosition = null;
            observationWellator.PanRotationAngle = null;
            observationWellator.PanPerspective = null;
            observationWellator.PanOpeningAngle = null;
            observationWellator.Char1 = observation.OBS_Char1;
            observationWellator.Char2 = observation.OBS_Char2;
            observationWellator.Quantification2 = ParseOrDefault(observation.OBS_Q2_Value);
            observationWellator.QuantificationUnit2 = observation.OBS_U2_Value;
            observationWellator.ClockPosition1 = observation.OBS_ClockPos1.ToString();
            observationWellator.ClockPosition2 = observation.OBS_ClockPos2.ToString();
            observationWellator.AtJoint = observation.OBS_AtJoint.GetValueOrDefault() ? "A" : "";
            observationWellator.Remark2 = null;
            observationWellator.ScoreB = observation.OBS_GradeH.ToNullableString();
            observationWellator.ScoreD = observation.OBS_ScoreO.ToNullableString();

            // ScoreB and ScoreD are taken from the start row only where the end row's own grade
            // yields null; a grade present on the end row is kept.
            if (startObservation != null)
            {
                observationWellator.ScoreB = observationWellator.ScoreB ?? startObservation.OBS_GradeH.ToNullableString();
                observationWellator.ScoreD = observationWellator.ScoreD ?? startObservation.OBS_ScoreO.ToNullableString();
            }

            return observationWellator;
        }

        /// <summary>
        /// Returns null unless code 2 is "9" (an end row). With code 1 null or one character long
        /// the row is its own start. Otherwise the part of code 1 after its first character is
        /// matched: for "B7" the first observation of the same inspection in the model's
        /// observation list with code 2 "1" and code 1 ending in "7", such as "A7", is the start;
        /// with no match the row itself is returned.
        /// </summary>
        private SECOBS GetStartObservation(SECOBS observation)
        {
            if (observation.OBS_CD_Code2 != "9")
                return null;
            if (observation.OBS_CD_Code1 == null || observation.OBS_CD_Code1.Length <= 1)
                return observation;
            var cdCode = observation.OBS_CD_Code1.Substring(1);
            var startObservation = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK == observation.OBS_Inspection_FK && x.OBS_CD_Code2 == "1" && x.OBS_CD_Code1 != null && x.OBS_CD_Code1.EndsWith(cdCode));
            return startObservation ?? observation;
        }

        /// <summary>
        /// Maps the first quantity unit to a one-letter code; any other or null unit gives null.
        /// </summary>
        private static String GetUnitSymbol(SECOBS observation)
        {
            switch (observation.OBS_U1_Value)
            {
                case "cm":
                    return "C";
                case "mm":
                    return "M";
                case "%":
                    return "P";
                case "cm2":
                    return "Q";
                case "Stck":
                    return "S";
                default:
                    return null;
            }
        }

        private bool IsContinousDefect(SECOBS observation)
        {
            return !string.IsNullOrWhiteSpace(observation.OBS_CD_Code1) ||
                   !string.IsNullOrWhiteSpace(observation.OBS_CD_Code2);
        }

        /// <summary>
        /// Parses with invariant culture and thousands separators disallowed, returning 0 on
        /// failure. Examples: "1.5" gives 1.5, while "1,5", "1,000", null and "" all give 0.
        /// </summary>
        private decimal ParseOrDefault(string value)
        {
            decimal d;
            return !decimal.TryParse(value, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d) ? 0.0m : d;
        }

        /// <summary>
        /// Concatenates the from-node and to-node keys, each passed through
        /// ToStringWithSpecificSize with width 8, fill '.' and left alignment, so the name is built
        /// from two fixed-width parts.
        /// </summary>
        private string BuildSectionName(SECTION section, SECINSP inspection)
        {
            var fromKey = GetNodeKey(section.OBJ_FromNode_REF);
            var toKey = GetNodeKey(section.OBJ_ToNode_REF);
            return fromKey.ToStringWithSpecificSize(8, '.', CommonExtensions.Align.Left) + toKey.ToStringWithSpecificSize(8, '.', CommonExtensions.Align.Left);
        }

        private string GetNodeKey(Guid? nodePk)
        {
            var node = FindNode(nodePk);
            return node?.OBJ_Key;
        }

        private NODE FindNode(Guid? nodePk)
        {
            // A missing node reference returns null without searching; GetNodeKey then passes a
            // null key on to the name formatting.
            if (!nodePk.HasValue)
                return null;
            return m_model.Nodes.FirstOrDefault(n => n.OBJ_PK == nodePk);
        }

        private SectionWellator CreateSection(SECTION section, SECINSP inspection, int sectionContNumber)
        {
            var wellatorSection = new SectionWellator();
            // Shares the section counter from CreateModel, so several inspections of one section
            // carry the same number.
            wellatorSection.ContinuousNumber = sectionContNumber;

            wellatorSection.SectionName = BuildSectionName(section, inspection);
            wellatorSection.SectionType = section.OBJ_Usage;
            wellatorSection.InspectionDirection = GetInspectionDirection(inspection.INS_InspectionDir);
            wellatorSection.Material = section.OBJ_Material;
            wellatorSection.Shape = section.OBJ_Shape.ToInteger();
            wellatorSection.Diameter = section.OBJ_Size1.ToInteger();
            wellatorSection.Width = section.OBJ_Size2.ToInteger();
            wellatorSection.InspectionLength = inspection.INS_InspectedLength;

            wellatorSection.ObjectClass = null;
            wellatorSection.Empty1 = null;
            // Maps the abandoned flag to the INSPECTION_ABANDONED code, anything else to
            // INSPECTION_COMPLETED.
            wellatorSection.CompletedOrAbandoned = inspection.V_INS_Abandoned ? INSPECTION_ABANDONED : INSPECTION_COMPLETED;
            wellatorSection.PictureQuality = PICTURE_QUALITY_GOOD;
            wellatorSection.InspectionMethod = inspection.INS_Method;
            // Built from the same helper as the observations' and laterals' cassette ids, so all
            // rows of one section carry matching values.
            wellatorSection.CassetteId1 = GetCasseteId(inspection, sectionContNumber);
            wellatorSection.VideoCounter1 = "  000000";
            wellatorSection.CassetteId2 = null;
            wellatorSection.VideoCounter2 = null;
            wellatorSection.Editor1 = inspection.INS_Observer;
            wellatorSection.EditDate1 = inspection.INS_EvalDate;
            wellatorSection.CorrectionName = null;
            wellatorSection.CorrectionDate = null;
            wellatorSection.InventoryPlanLength = null;
            wellatorSection.CassetteId3 = null;
            wellatorSection.VideoCounter3 = null;
            wellatorSection.Editor2 = null;
            wellatorSection.EditDate2 = null;
            wellatorSection.VideoCounterType1 = inspection.INS_VideoType;
            wellatorSection.VideoCounterIdentifier1 = VIDEO_COUNTER_IDENTIFIER;
            wellatorSection.VideoCounterType2 = null;
            wellatorSection.VideoCounterIdentifier2 = null;
            wellatorSection.VideoCounterType3 = null;
            wellatorSection.VideoCounterIdentifier3 = null;
            wellatorSection.InspectionLength = inspection.INS_InspectedLength;
            wellatorSection.InfoFieldCorrection = null;
            wellatorSection.ProcessingKenner = null;
            wellatorSection.InfoFieldCorrection = null;
            wellatorSection.Action = inspection.INS_RapportType;
            wellatorSection.Empty2 = null;
            wellatorSection.Empty3 = null;

            // Coordinates come from node geometry via GetNodePoint; when a node or its WKT is
            // missing, the upstream or downstream fields are simply left unset.
            Point3D? fromPoint = GetNodePoint(section.OBJ_FromNode_REF);
            if (fromPoint.HasValue)
            {
                wellatorSection.UpstreamPointX = fromPoint.Value.X.ToLong();
                wellatorSection.UpstreamPointY = fromPoint.Value.Y.ToLong();
            }

            Point3D? toPoint = GetNodePoint(section.OBJ_ToNode_REF);
            if (toPoint.HasValue)
            {
                wellatorSection.DownstreamPointX = toPoint.Value.X.ToLong();
                wellatorSection.DownstreamPointY = toPoint.Value.Y.ToLong();
            }

            wellatorSection.Street = section.OBJ_Street;
            wellatorSection.RecordingType1 = MediaFilesHelper.GetRecordType(inspection);
            wellatorSection.VideoFileName1 = MediaFilesHelper.GetVideoFileName(inspection);
            wellatorSection.RecordingType2 = null;
            wellatorSection.VideoFileName2 = null;
            wellatorSection.RecordingType3 = null;
            wellatorSection.VideoFileName3 = null;
            // A section number that is not an integer gives a null GIS id.
            wellatorSection.GisId = GetGisId(section.OBJ_Number);
            wellatorSection.DocId1 = null;
            wellatorSection.DocId2 = null;
            wellatorSection.DocId3 = null;
            wellatorSection.RehabilitationNeedsNumber = null;
            // Only the date part is kept here; the time of day is carried separately in
            // InspectionStartTime.
            if (inspection.INS_StartDate != null)
                wellatorSection.InspectionStartDate = inspection.INS_StartDate.Value.Date;
            wellatorSection.InspectionStartTime = inspection.INS_StartTime;
            wellatorSection.InfoFieldEditor = inspection.INS_ProcessingMemo;
            // The file name is only computed when the Wellator export config asks for several
            // files, otherwise it stays unset.
            if (m_context.GetConfig<DataExchangeExportConfigWellator>().ExportToMultipleFiles)
            {
                wellatorSection.ExportFileName = GetExportFileName(inspection);
            }

            return wellatorSection;
        }

        /// <summary>
        /// Name is the contractor's first name letter (or a space), the start date as ddMMyy, then
        /// "H", trimmed. Example: contractor name starting with "K" gives "K" + ddMMyy + "H"; with
        /// no contractor the leading space is trimmed away, and a null start date formats as empty,
        /// giving "KH".
        /// </summary>
        private string GetExportFileName(SECINSP inspection)
        {
            Char contractorLetter = ' ';
            PARTICIPANT contractor = GetContractor(inspection);
            if (contractor != null &&  !string.IsNullOrEmpty(contractor.P_Name1))
                contractorLetter = contractor.P_Name1[0];

            return $"{contractorLetter}{inspection.INS_StartDate:ddMMyy}H".Trim();
        }

        /// <summary>
        /// Laterals are objects of the full model's section list whose type upper-cases to "LAT",
        /// whose parent reference equals this section's key and that are not deleted; each live
        /// inspection of a lateral becomes one LateralWellator.
        /// </summary>
        private List<LateralWellator> CreateLaterals(SECTION section, int sectionContNumber)
        {
            var laterals = new List<LateralWellator>();
            foreach (var lateral in m_model.Sections.Where(x =>
                x.OBJ_Type.ToUpperInvariant().Equals(LATERAL_TYPE) && x.OBJ_Section_REF == section.OBJ_PK &&
                x.OBJ_Deleted == null))
            {
                foreach (var inspection in lateral.SECINSP.Where(x => x.INS_Deleted == null))
                {
                    var lateralWellator = CreateLateral(lateral, inspection, sectionContNumber);
                    laterals.Add(lateralWellator);
                }
            }
            return laterals;
        }
        private LateralWellator CreateLateral(SECTION section, SECINSP inspection, int sectionContNumber)
        {
            var lateralWellator = new LateralWellator();
            // The lateral gets the parent's continuous number, while its cassette id, direction
            // and video type come from the lateral's own inspection.
            lateralWellator.ContinuousNumber = sectionContNumber;
            lateralWellator.SectionName = BuildSectionName(section, inspection);

            lateralWellator.ConnectionToMain = section.OBJ_Distance;
            lateralWellator.Shape = section.OBJ_Shape;
            lateralWellator.Occupancy = null;
            lateralWellator.ClockPosition = section.OBJ_ClockPos.ToString();
            lateralWellator.CassetteId = GetCasseteId(inspection, sectionContNumber);
            lateralWellator.VideoCounter = "  000000";
            lateralWellator.LateralNumber = section.OBJ_Number.ToInteger();
            lateralWellator.Editor = null;
            lateralWellator.EditorDate = null;
            lateralWellator.CorrectionName = null;
            lateralWellator.CorrectionDate = null;
            lateralWellator.VideoCounterType = inspection.INS_VideoType;
            lateralWellator.SystemCheck = null;
            lateralWellator.DamageCatalog = "011";
            lateralWellator.InspectionDirection = GetInspectionDirection(inspection.INS_InspectionDir);
            lateralWellator.PanStation = null;
            lateralWellator.PanPosition = null;
            lateralWellator.PanAngleOfRotation = null;
            lateralWellator.PanPerspective = null;
            lateralWellator.PanOpeningAngle = null;

            // Attaches the lateral inspection's observations with the same filter and mapping as
            // for main sections.
            FillWithObservations(lateralWellator, section, inspection, sectionContNumber);
            return lateralWellator;
        }

        /// <summary>
        /// Returns the number as a long only when the whole string parses as an integer, otherwise
        /// null.
        /// </summary>
        private long? GetGisId(string objNumber)
        {
            long number;
            return long.TryParse(objNumber, out number) ? number : (long?)null;
        }

        private Point3D? GetNodePoint(Guid? nodeRef)
        {
            // Returns null when the node or its WKT is missing or no centroid can be computed.
            // Otherwise the point is the shape's centroid with Z taken from the first shape point,
            // or 0 when there are no points.
            var node = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == nodeRef);
            if (node == null || string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT))
                return null;
            var shapeWkt = ShapeWKT.Parse(node.OBJ_Shape_WKT);
            var point = shapeWkt?.GetCentroid();
            if (point.HasValue)
            {
                var p = point.Value;
                p.Z = shapeWkt?.Points?.FirstOrDefault().Z ?? 0;
                return p;
            }

            return null;
        }

        private string GetOperatorNumber(Guid? insOperatorRef)
        {
            // Returns the certificate number of the matching operator, or an empty string when no
            // operator has that key.
            string number = string.Empty;
            var resultOperator = m_model.Operators.FirstOrDefault(x => x.OP_PK == insOperatorRef);
            if (resultOperator != null)
            {
                return resultOperator.OP_CertificateNo;
            }
            return number;
        }

        /// <summary>
        /// Format is the contractor name with all white space removed and sized to 3, a "/", the
        /// observer sized to 3, then the section counter. Example: counter 4 ends the id with "4".
        /// Without a contractor the id is an empty string.
        /// </summary>
        private string GetCasseteId(SECINSP inspection, int sectionContNumber)
        {
            PARTICIPANT contractor = GetContractor(inspection);
            if (contractor != null)
            {
                return
                    $"{contractor.P_Name1.RemoveAllWhiteSpaces().ToStringWithSpecificSize(3)}/{inspection.INS_Observer.ToStringWithSpecificSize(3)}{sectionContNumber}";
            }

            return string.Empty;
        }
        /// <summary>
        /// Takes the first job participant link of type "CON" and returns the participant with that
        /// key whose own type is also "CON"; null when the inspection has no job, no such link or
        /// no matching participant.
        /// </summary>
        private PARTICIPANT GetContractor(SECINSP inspection)
        {
            if (inspection.JOB != null)
            {
                if (inspection.JOB.JOBPX.FirstOrDefault(x => x.JPX_Type == VALVARIA_PARTICIPANT_CONTRACTOR) != null)
                {
                    JOBPX jobpx = inspection.JOB.JOBPX.FirstOrDefault(x => x.JPX_Type == VALVARIA_PARTICIPANT_CONTRACTOR);
                    return m_model.Participants.FirstOrDefault(p => p.P_PK == jobpx.JPX_Participant_REF && p.P_Type == VALVARIA_PARTICIPANT_CONTRACTOR);
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up equipment by key; a null reference returns null without searching.
        /// </summary>
        private EQUIPMENT GetCamera(Guid? cameraRef)
        {
            if (cameraRef != null)
            {
                return m_model.Equipments.FirstOrDefault(x => x.EQ_PK == cameraRef);
            }
            return null;
        }

        /// <summary>
        /// Maps the ValvaRia direction to a Wellator code: 1 gives DIRECTION_WITH_THE_FLOW, 2 gives
        /// DIRECTION_AGAINST_THE_FLOW; null or any other value also falls back to
        /// DIRECTION_WITH_THE_FLOW.
        /// </summary>
        private string GetInspectionDirection(int? direction)
        {
            if (direction != null)
            {
                switch (direction)
                {
                    case VALVARIA_INSPECTION_DIRECTION_WITH_THE_FLOW:
                        return DIRECTION_WITH_THE_FLOW;
                    case VALVARIA_INSPECTION_DIRECTION_AGAINST_THE_FLOW:
                        return DIRECTION_AGAINST_THE_FLOW;
                }
            }
            return DIRECTION_WITH_THE_FLOW;
        }
    }
}
