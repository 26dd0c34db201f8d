/*
 * Turns inspection records from the export model into PACP and LACP inspection rows, custom-field
 * rows and media rows for the 4.4 standard. Related sections, nodes, jobs, operators and
 * participants are found by searching the shared model with FirstOrDefault. The two inspection
 * mappers set m_isImperial for the current inspection before any unit-sensitive rounding, so the
 * flag always reflects the last inspection mapped. Every exported identifier comes from the key
 * mapping, indexed by the record's CLR type and its primary key, so rows that refer to the same
 * inspection share one key.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Creators
{
    internal class PacpInspectionCreatorV4_4
    {
        private ValvariaModelExport m_model;
        /// <summary>
        /// Not set by the constructor; MapInspection and MapLacpInspection overwrite it on each
        /// call, and RoundDecimal2 calls and ChooseFormat read it afterwards.
        /// </summary>
        private bool m_isImperial;
        /// <summary>
        /// Translates a (type, primary key) pair into the exported identifier; custom-field and
        /// media rows rely on it to return the same id that the inspection row received.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;

        public PacpInspectionCreatorV4_4(ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_keyMapping = keyMapping;
        }

        public InspectionsV4_4 MapInspection(SECINSP inspection)
        {
            SECTION section = inspection.SECTION;
            NODE source = GetNode(section.OBJ_FromNode_REF);
            NODE nodeTarget = GetNode(section.OBJ_ToNode_REF);
            // The inspection's own flag wins; only when it is null does the section unit decide,
            // and anything other than exactly "m" (including a null unit) counts as imperial.
            // Example: INS_IsImperial null and OBJ_Unit "m" gives false, while OBJ_Unit "ft" or
            // null gives true.
            m_isImperial = inspection.INS_IsImperial ?? section.OBJ_Unit != "m";
            var entity = new InspectionsV4_4
            {
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                SurveyedBy = OperatorKey(inspection.INS_Operator_REF),
                CertificateNumber = OperatorNr(inspection.INS_Operator_REF),
                Customer = Customer(inspection.INS_Job_FK, inspection.INS_PK),
                Owner = section.OBJ_Ownership,
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = section.OBJ_CityKey,
                PipeSegmentReference = section.OBJ_Key,
                Date = inspection.INS_StartDate,
                Time = inspection.INS_StartTime,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality
            };
            // A missing or unresolved upstream node leaves all four upstream fields at their
            // defaults instead of failing.
            if (source != null)
            {
                entity.UpstreamMh = source.OBJ_Key;
                // Depth values are rounded according to the unit flag just computed, so this must
                // run after m_isImperial is set.
                entity.UpRimToInvert = source.OBJ_DepthToInvert.RoundDecimal2(m_isImperial);
                entity.UpGradeToInvert = source.OBJ_GradeToInvert.RoundDecimal2(m_isImperial);
                entity.UpRimToGrade = source.OBJ_RimToGrade.RoundDecimal2(m_isImperial);
            }
            if (nodeTarget != null)
            {
                entity.DownstreamMh = nodeTarget.OBJ_Key;
                entity.DownRimToInvert = nodeTarget.OBJ_DepthToInvert.RoundDecimal2(m_isImperial);
                entity.DownGradeToInvert = nodeTarget.OBJ_GradeToInvert.RoundDecimal2(m_isImperial);
                entity.DownRimToGrade = nodeTarget.OBJ_RimToGrade.RoundDecimal2(m_isImperial);
            }
            entity.SewerUse = section.OBJ_Usage.SewerUseToLabel();
            entity.Direction = inspection.INS_InspectionDir.DirectionLabel();
            entity.FlowControl = inspection.INS_Drainage.MapFlowControlToLabel();
            entity.Height = section.OBJ_Size1;
            entity.Width = section.OBJ_Size2;
            entity.Shape = section.OBJ_Shape.MapShapeToLabel();
            entity.Material = section.OBJ_Material.MaterialToLabel();
            entity.LiningMethod = ExportConverter.LiningTypeToLabel(section.OBJ_LiningType);
            entity.PipeJointLength = section.OBJ_PipeJointLength;
            // Both lengths pass a fixed true to RoundDecimal2, so they do not follow m_isImperial
            // the way the node depths do.
            entity.TotalLength = section.OBJ_Length.RoundDecimal2(true);
            entity.LengthSurveyed = inspection.INS_InspectedLength.RoundDecimal2(true);
            // Only the year is exported as four digits, for example a construction date in 1987
            // becomes "1987"; a missing date becomes an empty string rather than null.
            entity.YearLaid = section.OBJ_ConstructionDate?.ToString("yyyy") ?? string.Empty;
            entity.YearRenewed = section.OBJ_RenewDate?.ToString("yyyy") ?? string.Empty;
            entity.MediaLabel = inspection.INS_VideoRef;
            entity.Purpose = inspection.INS_Purpose.MapPurposeToLabel();
            entity.SewerCategory = section.OBJ_FinalCategory;
            entity.PreCleaning = inspection.INS_Cleaned.MapPreCleaning();
            entity.DateCleaned = inspection.INS_CleanedDate;
            entity.Weather = inspection.INS_Weather.MapWeatherToLabel();
            entity.LocationCode = section.OBJ_Situation.SituationToLabel();
            entity.AdditionalInfo = inspection.INS_Memo;
            entity.ReverseSetup = inspection.INS_ReverseSetup;
            entity.SheetNumber = inspection.INS_SheetNumber;
            entity.IsImperial = m_isImperial;
            entity.PressureValue = inspection.INS_Pressure;
            return entity;
        }


        public LacpInspectionsV4_4 MapLacpInspection(SECINSP inspection)
        {
            SECTION section = inspection.SECTION;
            NODE source = GetNode(section.OBJ_FromNode_REF);
            NODE nodeTarget = GetNode(section.OBJ_ToNode_REF);
            // The job supplies WorkOrder and Project further down; if no job has this key those
            // two fields stay unset.
            JOB job = m_model.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);
            m_isImperial = inspection.INS_IsImperial ?? section.OBJ_Unit != "m";
            SECTION mainSection = null;
            // A lateral section can point to the main section it belongs to; that section's key
            // becomes the pipe segment reference.
            if (section.OBJ_Section_REF.HasValue)
            {
                mainSection = m_model.Sections.FirstOrDefault(t => t.OBJ_PK == section.OBJ_Section_REF.Value);
            }

            // Falls back to the lateral's own OBJ_Number when there is no reference or the
            // referenced section is not in the model.
            var mainSectionNr = mainSection != null ? mainSection.OBJ_Key : section.OBJ_Number;

            var entity = new LacpInspectionsV4_4
            {
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                SurveyedBy = OperatorKey(inspection.INS_Operator_REF),
                CertificateNumber = OperatorNr(inspection.INS_Operator_REF),
                Owner = section.OBJ_Ownership,
                Customer = Customer(inspection.INS_Job_FK, inspection.INS_PK),
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = section.OBJ_CityKey,
                LateralSegmentReference = section.OBJ_Key,
                PipeSegmentReference = mainSectionNr,
                Date = inspection.INS_StartDate,
                Time = inspection.INS_StartTime,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality
            };
            // Unlike the PACP row, only the manhole keys are copied from the nodes; no depth
            // fields exist here.
            if (source != null)
            {
                entity.UpstreamMh = source.OBJ_Key;
            }
            if (nodeTarget != null)
            {
                entity.DownstreamMh = nodeTarget.OBJ_Key;
            }
            entity.SewerUse = section.OBJ_Usage.SewerUseToLabel();
            entity.Direction = inspection.INS_InspectionDir.DirectionLabel();
            entity.Size = section.OBJ_Size1;
            entity.Material = section.OBJ_Material.MaterialToLabel();
            entity.LiningMethod = ExportConverter.LiningTypeToLabel(section.OBJ_LiningType);
            // The surveyed length is copied as stored, without the rounding applied in
            // MapInspection.
            entity.LengthSurveyed = inspection.INS_InspectedLength;
            entity.YearLaid = section.OBJ_ConstructionDate?.ToString("yyyy") ?? string.Empty;
            entity.MediaLabel = inspection.INS_VideoRef;
            entity.Purpose = inspection.INS_Purpose.MapPurposeToLabel();
            entity.PreCleaning = inspection.INS_Cleaned.MapPreCleaning();
            entity.DateCleaned = inspection.INS_CleanedDate;
            entity.Weather = inspection.INS_Weather.MapWeatherToLabel();
            entity.LocationCode = section.OBJ_Situation.SituationToLabel();
            entity.AdditionalInfo = inspection.INS_Memo;
            entity.ReverseSetup = inspection.INS_ReverseSetup;
            entity.SheetNumber = inspection.INS_SheetNumber;
            entity.IsImperial = m_isImperial;
            entity.PressureValue = inspection.INS_Pressure;
            entity.CleanOut = section.OBJ_CleanOut;
            entity.CleanOutRimInvert = section.OBJ_CleanOutRimInvert;
            entity.PropertyLine = section.OBJ_PropertyLine;
            entity.TapLocation = section.OBJ_TapLocation;
            if (job != null)
            {
                entity.WorkOrder = job.JOB_Number;
                entity.Project = job.JOB_Description;
            }
            return entity;
        }

        public virtual PacpCustomField MapPacpCustomField(SECINSP inspection)
        {
            // CustomId and InspectionId receive the same mapped key, giving exactly one
            // custom-field row per inspection, linked by that key.
            return new PacpCustomField
            {
                CustomId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                CustomFieldOne = inspection.INS_Spare1,
                CustomFieldTwo = inspection.INS_Spare2,
                CustomFieldThree = inspection.INS_Spare3,
                CustomFieldFour = inspection.INS_Spare4,
                CustomFieldFive = inspection.INS_Spare5,
                CustomFieldSix = inspection.INS_Spare6,
                CustomFieldSeven = inspection.INS_Spare7,
                CustomFieldEight = inspection.INS_Spare8,
                CustomFieldNine = inspection.INS_Spare9,
                CustomFieldTen = inspection.INS_Spare10
            };

        }
        public virtual LacpCustomField MapLacpCustomField(SECINSP inspection)
        {
            return new LacpCustomField
            {
                CustomId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                CustomFieldOne = inspection.INS_Spare1,
                CustomFieldTwo = inspection.INS_Spare2,
                CustomFieldThree = inspection.INS_Spare3,
                CustomFieldFour = inspection.INS_Spare4,
                CustomFieldFive = inspection.INS_Spare5,
                CustomFieldSix = inspection.INS_Spare6,
                CustomFieldSeven = inspection.INS_Spare7,
                CustomFieldEight = inspection.INS_Spare8,
                CustomFieldNine = inspection.INS_Spare9,
                CustomFieldTen = inspection.INS_Spare10
            };

        }

        public virtual PacpMediaInspections MapInspectionMedia(DOCU doc)
        {
            return new PacpMediaInspections
            {
                InspectionId = m_keyMapping[typeof(SECINSP), doc.DOC_Record_REF ?? Guid.Empty],
                MediaId = m_keyMapping[doc.GetType(), doc.DOC_PK],
                VideoName = doc.DOC_FileName,
                VideoLocation = "InspectionMedia"
            };
        }
        public virtual LacpMediaInspections MapLacpInspectionMedia(DOCU doc)
        {
            return new LacpMediaInspections
            {
                InspectionId = m_keyMapping[typeof(SECINSP), doc.DOC_Record_REF ?? Guid.Empty],
                MediaId = m_keyMapping[doc.GetType(), doc.DOC_PK],
                VideoName = doc.DOC_FileName,
                VideoLocation = "InspectionMedia"
            };
        }

        public NODE GetNode(Guid? nodeId)
        {
            // Returns null for a null id without searching; otherwise the first node with that
            // primary key, or null if none matches.
            return nodeId == null ? null : m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeId.Value);
        }

        /// <summary>
        /// Client name lookup in two stages: first a job participant link of type "CLI" for the
        /// inspection's job, then an inspection participant link of type "CLI" keyed by the
        /// inspection's primary key. The first participant found wins, and its name is cut to 30
        /// characters; when neither stage finds a participant the result is an empty string.
        /// </summary>
        private string Customer(Guid? jobFk, Guid insPk)
        {
            var jobPx = m_model.Jobpxs.FirstOrDefault(f => f.JPX_Job_FK == jobFk && f.JPX_Type == "CLI");
            if (jobPx != null)
            {
                // A job link without a participant reference, or one whose participant is missing,
                // falls through to the inspection-level lookup instead of returning empty.
                if (jobPx.JPX_Participant_REF != null)
                {
                    var participant = m_model.Participants.FirstOrDefault(f => f.P_PK == jobPx.JPX_Participant_REF);
                    if (participant != null)
                    {
                        return participant.P_Name1.SubstringSafe(0, 30);
                    }
                }
            }
            var secPx = m_model.Secpx.FirstOrDefault(f => f.OPX_Record_REF == insPk && f.OPX_Type == "CLI");
            if (secPx != null)
            {
                var participant = m_model.Participants.FirstOrDefault(f => f.P_PK == secPx.OPX_Participant_REF);
                if (participant != null)
                {
                    return participant.P_Name1.SubstringSafe(0, 30);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Yields an empty string both when the inspection has no operator reference and when the
        /// referenced operator is absent from the model.
        /// </summary>
        private string OperatorKey(Guid? insOperatorRef)
        {
            if (!insOperatorRef.HasValue)
            {
                return string.Empty;
            }

            OPERATOR op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
            {
                return string.Empty;
            }

            return op.OP_Key;
        }
        /// <summary>
        /// Unlike OperatorKey, a missing reference or missing operator yields the literal "000-000"
        /// rather than an empty string.
        /// </summary>
        private string OperatorNr(Guid? insOperatorRef)
        {
            if (!insOperatorRef.HasValue)
            {
                return "000-000";
            }

            OPERATOR op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
            {
                return "000-000";
            }
            return op.OP_CertificateNo;
        }

        /// <summary>
        /// Formats by the current unit flag: metric pads to at least two integer digits and
        /// imperial does not, so 5 gives "05" in metric and "5" in imperial; null gives an empty
        /// string.
        /// </summary>
        private string ChooseFormat(decimal? val)
        {
            if (val == null)
            {
                return string.Empty;
            }
            return !m_isImperial ? string.Format("{0:00}", val) : string.Format("{0:0}", val);
        }
    }
}
