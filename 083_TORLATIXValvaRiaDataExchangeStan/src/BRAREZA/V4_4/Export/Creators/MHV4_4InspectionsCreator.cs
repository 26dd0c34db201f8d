/*
 * Turns each node inspection in the export model into one MacpInspectionsV4_4 record and adds it
 * to the standard model's Inspections list. Build walks ValvariaModelExport.NodeInspections in
 * order and numbers the records from 1. It fills each record from the inspection, its job, its
 * operator, the job's "CLI" participant, the inspected node and up to one node part of each type
 * code. It then hands the new InspectionId to the conditions, connections and custom-fields
 * creators. The imperial flag is worked out once per inspection and used by every later step that
 * takes one.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators
{
    public class MhV4_4InspectionsCreator
    {
        /// <summary>
        /// Source data: all lookups (jobs, operators, participants, nodes, node parts) are linear
        /// FirstOrDefault searches over this model.
        /// </summary>
        private readonly ValvariaModelExport m_model;
        /// <summary>
        /// Target model: Build appends to its Inspections list, and the same instance is passed to
        /// the three sub-creators.
        /// </summary>
        private readonly MacpV4_4 m_standardModel;
        private readonly MhV4_4ConditionsCreator m_conditionsCreator;
        private readonly MhV4_4ConnectionsCreator m_ConnectionsCreator;
        private readonly MhV4_4CustomFieldsCreator m_CustomFieldsCreator;

        /// <summary>
        /// The sub-creators are built here from the same model and standard model instances, so
        /// they read the same source data and receive the same target as this creator; only the
        /// conditions creator also receives the context.
        /// </summary>
        public MhV4_4InspectionsCreator(ValvariaModelExport mModel, MacpV4_4 mStandardModel, DataExchangeContext context)
        {
            m_model = mModel;
            m_standardModel = mStandardModel;
            m_conditionsCreator = new MhV4_4ConditionsCreator(m_model, m_standardModel, context);
            m_ConnectionsCreator = new MhV4_4ConnectionsCreator(m_model, m_standardModel);
            m_CustomFieldsCreator = new MhV4_4CustomFieldsCreator(m_model, mStandardModel);
        }

        /// <summary>
        /// Ids come from a local counter that restarts at 1 on every call, so calling Build twice
        /// on the same standard model yields records with repeated InspectionIds.
        /// </summary>
        public void Build()
        {
            var id = 1;
            foreach (NODINSP nodeInspection in m_model.NodeInspections)
            {
                var mhInspection = new MacpInspectionsV4_4();
                // Post-increment: the first inspection gets 1 and the counter moves to 2, so three
                // inspections get 1, 2 and 3.
                mhInspection.InspectionId = id++;

                // GetOperator returns null both when the inspection has no operator reference and
                // when no operator matches it; SurveyedBy and CertificateNumber then stay at their
                // defaults.
                var op = GetOperator(nodeInspection.INS_Operator_REF);
                if (op != null)
                {
                    mhInspection.SurveyedBy = op.OP_Key;
                    mhInspection.CertificateNumber = op.OP_CertificateNo;
                }

                // A missing or unmatched job gives null, and the null-conditional reads below then
                // leave WorkOrder, Project and Customer null rather than throwing.
                var job = m_model.Jobs.FirstOrDefault(x => x.JOB_PK == nodeInspection.INS_Job_FK);
                // Computed once here and reused for IsImperial, node mapping and the connections
                // and conditions creators, so every part of one inspection uses the same unit
                // choice.
                var isImerial = CheckIsImerial(nodeInspection);

                mhInspection.WorkOrder = job?.JOB_Number;
                mhInspection.Project = job?.JOB_Description;
                mhInspection.Customer = GetParticipant(job);
                mhInspection.SheetNumber = nodeInspection.INS_SheetNumber;
                mhInspection.Date = nodeInspection.INS_StartDate;
                mhInspection.Time = nodeInspection.INS_StartTime;
                mhInspection.MediaLabel = nodeInspection.INS_VideoRef;
                mhInspection.Purpose = ExportConverter.MapNodePurposeToLabel(nodeInspection.INS_Purpose);
                mhInspection.Weather = ExportConverter.MapWeatherToLabel(nodeInspection.INS_Weather);
                mhInspection.AdditionalInfo = nodeInspection.INS_Memo;

                mhInspection.PotentialFomRunoff = ExportConverter.MapRunOffToLabel(nodeInspection.INS_RunOff);
                mhInspection.InspectionStatus =
                    ExportConverter.MapProcessingStateToLabel(nodeInspection.INS_ProcessingState);
                // The comparison is ordinal and case-sensitive: only exactly "Y" gives true, while
                // null, "N" or "y" give false.
                mhInspection.EvidenceSurcharge = nodeInspection.INS_EvidenceSurcharge == "Y";
                // Must be set before the MapValuesFrom* calls below, because the part mappers read
                // mhInspection.IsImperial instead of taking the flag as a parameter.
                mhInspection.IsImperial = isImerial;
                mhInspection.PreCleaning =
                    ExportConverter.MapPreCleaning(nodeInspection.INS_CleanedMethod);
                mhInspection.DateCleaned = nodeInspection.INS_CleanedDate;

                // Each mapper looks up its own record by INS_Node_FK and returns without change
                // when none exists, so their order matters only where two write the same field.
                MapValuesFromNode(nodeInspection, mhInspection, isImerial);
                MapValuesFromCov(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromSha(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromTop(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromTap(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromCha(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromBen(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromChn(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromAcc(nodeInspection.INS_Node_FK, mhInspection);

                // The record is added before the sub-creators run; each of them receives the
                // inspection's InspectionId, and two of them also receive the imperial flag.
                m_standardModel.Inspections.Add(mhInspection);
                m_conditionsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId, isImerial);
                m_ConnectionsCreator.Build(mhInspection.InspectionId, nodeInspection.INS_Node_FK, isImerial);
                m_CustomFieldsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId);
            }
        }

        /// <summary>
        /// Like the other part mappers, this takes the first part in NodeParts whose node key and
        /// NOP_Type match; any later duplicates of the same type on that node are ignored.
        /// </summary>
        private void MapValuesFromAcc(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "ACC");
            if (part == null)
                return;

            mhInspection.StepNumber = part.NOP_Steps;
            mhInspection.StepMaterial = ExportConverter.StepMaterialToLabel(part.NOP_StepsMaterial);
        }

        private void MapValuesFromBen(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "BEN");
            if (part == null)
                return;

            // Bench values come only from the "BEN" part; with no such part the three bench fields
            // keep their defaults.
            mhInspection.BenchPresent = ExportConverter.MapBenchPresentToLabel(part.NOP_BenchPresent);
            mhInspection.BenchMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.BenchLining = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining);
        }

        private void MapValuesFromCha(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHA");
            if (part == null)
                return;

            mhInspection.WallDiam = part.NOP_Size1;
            mhInspection.WallBySize = part.NOP_Size2;
            mhInspection.WallMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            // Reads the flag from the record, which Build has already set from CheckIsImerial.
            mhInspection.WallDepth = ExportConverter.RoundDecimal2(part.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.WallLiningInterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining);
            mhInspection.WallLiningExterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining2);
        }

        private void MapValuesFromChn(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHN");
            if (part == null)
                return;

            // Same exact "Y" test as EvidenceSurcharge: any other value, including null, exports
            // false.
            mhInspection.ChannelInstalled = part.NOP_ChannelInstalled == "Y";
            mhInspection.ChannelMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.ChannelType = ExportConverter.MapChannelTypeToLabel(part.NOP_InsertType);
            mhInspection.ChannelExposure = ExportConverter.MapChannelExposure(part.NOP_Exposures);
        }

        /// <summary>
        /// Unlike the other part mappers, the missing-part case writes a value: CoverInsertType
        /// becomes "N" and all other cover and frame fields stay at their defaults.
        /// </summary>
        private void MapValuesFromCov(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "COV");
            if (part == null)
            {
                mhInspection.CoverInsertType = "N";
                return;
            }

            mhInspection.CoverShape = ExportConverter.MapCoverShapeToLabel(part.NOP_Shape);
            // Length and width both come from the cover part's two size fields and take the
            // record's imperial flag.
            mhInspection.CoverSize = ExportConverter.RoundDecimal(part.NOP_Size1, mhInspection.IsImperial);
            mhInspection.CoverSizeWidth = ExportConverter.RoundDecimal(part.NOP_Size2, mhInspection.IsImperial);
            mhInspection.CoverMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.CoverTypeSolid = part.V_NOP_CoverTypeSolid;
            mhInspection.CoverTypeVented = part.V_NOP_CoverTypeVented;
            mhInspection.CoverTypeGasketed = part.V_NOP_CoverTypeGasketed;
            mhInspection.CoverTypeBolted = part.V_NOP_CoverTypeBolted;
            mhInspection.CoverTypeInnerCover = part.V_NOP_CoverTypeInnerCover;
            mhInspection.CoverTypeLocking = part.V_NOP_CoverTypeLocking;
            mhInspection.CoverConditionSound = part.V_NOP_CoverConditionSound;
            mhInspection.CoverConditionBroken = part.V_NOP_CoverConditionBroken;
            mhInspection.CoverConditionCorroded = part.V_NOP_CoverConditionCorroded;
            mhInspection.CoverConditionCracked = part.V_NOP_CoverConditionCracked;
            mhInspection.CoverConditionBoltsMissing = part.V_NOP_CoverConditionBoltsMissing;
            mhInspection.CoverConditionMissing = part.V_NOP_CoverConditionMissing;
            mhInspection.FrameConditionSound = part.V_NOP_FrameConditionSound;
            mhInspection.FrameConditionCracked = part.V_NOP_FrameConditionCracked;
            mhInspection.FrameConditionBroken = part.V_NOP_FrameConditionBroken;
            mhInspection.FrameConditionMissing = part.V_NOP_FrameConditionMissing;
            mhInspection.FrameConditionCorroded = part.V_NOP_FrameConditionCorroded;
            mhInspection.FrameConditionCoated = part.V_NOP_FrameConditionCoated;
            mhInspection.SealConditionSound = part.V_NOP_SealConditionSound;
            mhInspection.SealConditionCracked = part.V_NOP_SealConditionCracked;
            mhInspection.SealConditionLoose = part.V_NOP_SealConditionLoose;
            mhInspection.SealConditionOffset = part.V_NOP_SealConditionOffset;
            mhInspection.HoleNumber = part.NOP_Number;
            mhInspection.CoverBearingSurfaceDia = ExportConverter.RoundDecimal2(part.NOP_BearingDia, mhInspection.IsImperial);
            mhInspection.CoverBearingSurfaceDiaWidth = ExportConverter.RoundDecimal2(part.NOP_BearingWidth, mhInspection.IsImperial);
            mhInspection.CoverFrameFit = ExportConverter.MapFrameFitToLabel(part.NOP_FrameFit);
            // With a part present, the insert type is mapped from NOP_InsertType, so the "N"
            // default above applies only when there is no "COV" part.
            mhInspection.CoverInsertType = ExportConverter.MapCoverInsertTypeToLabel(part.NOP_InsertType);
            mhInspection.FrameMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material2);
            // Frame bearing width, bearing depth, clear opening and frame depth all pass through
            // ToImperialFormat with the record's flag, while FrameOffsetDistance is copied
            // unconverted.
            mhInspection.FrameBearingSurfaceWidth = ExportConverter.ToImperialFormat(part.NOP_Entry, mhInspection.IsImperial);
            mhInspection.FrameBearingSurfaceDepth = ExportConverter.ToImperialFormat(part.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.FrameClearOpenDiam = ExportConverter.ToImperialFormat(part.NOP_HoleDia, mhInspection.IsImperial);
            mhInspection.FrameOffsetDistance = part.NOP_Height;
            mhInspection.HoleDiameter = ExportConverter.MapHoleDiameterToLabel(part.NOP_HoleSize);
            mhInspection.FrameSealInflow = ExportConverter.MapSealingToLabel(part.NOP_Sealing);
            mhInspection.FrameDepth = ExportConverter.ToImperialFormat(part.NOP_InvertLevel, mhInspection.IsImperial);
        }

        private void MapValuesFromSha(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "SHA");
            if (part == null)
                return;

            mhInspection.ChimneyMaterial1 = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.ChimneyMaterial2 = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material2);
            mhInspection.ChimneyInI = ExportConverter.MapChimneyIniToLabel(part.NOP_InsertType);
            mhInspection.ChimneyClearOpening = part.NOP_Exit;
            // Formatted directly rather than through ExportConverter: 3.456 becomes "3.46" and 0.5
            // becomes "0.50" (the decimal separator follows the current culture), and a missing
            // depth gives an empty string instead of null.
            mhInspection.ChimneyDepth = part.NOP_DepthTo.HasValue ? part.NOP_DepthTo.Value.ToString("#0.00") : string.Empty;
            mhInspection.ChimneyLiningInterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining);
            mhInspection.ChimneyLiningExterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining2);
            mhInspection.InsertConditionSound = part.V_NOP_InsertConditionSound;
            mhInspection.InsertConditionPoorlyFitting = part.V_NOP_InsertConditionPoorlyFitting;
            mhInspection.InsertConditionCracked = part.V_NOP_InsertConditionCracked;
            mhInspection.InsertConditionLeaking = part.V_NOP_InsertConditionLeaking;
            mhInspection.InsertConditionInsertFell = part.V_NOP_InsertConditionInsertFell;
        }

        /// <summary>
        /// Cone values come from the "TAP" part, with type read from NOP_InsertType and depth
        /// passed through ToImperialFormat.
        /// </summary>
        private void MapValuesFromTap(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TAP");
            if (part == null)
                return;

            mhInspection.ConeType = ExportConverter.MapConeTypeToLabel(part.NOP_InsertType);
            mhInspection.ConeMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.ConeDepth = ExportConverter.ToImperialFormat(part.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.ConeLiningInterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining);
            mhInspection.ConeLiningExterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining2);
        }

        /// <summary>
        /// Adjustment ring values come from the "TOP" part; ring type uses NOP_PartType, and height
        /// uses NOP_Height converted with the record's flag.
        /// </summary>
        private void MapValuesFromTop(Guid insNodeFk, MacpInspectionsV4_4 mhInspection)
        {
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TOP");
            if (part == null)
                return;

            mhInspection.AdjustmentRingType = ExportConverter.MapAdjustmentRingTypeToLabel(part.NOP_PartType);
            mhInspection.RingConditionSound = part.V_NOP_RingConditionSound;
            mhInspection.RingConditionCracked = part.V_NOP_RingConditionCracked;
            mhInspection.RingConditionBroken = part.V_NOP_RingConditionBroken;
            mhInspection.RingConditionCorroded = part.V_NOP_RingConditionCorroded;
            mhInspection.RingConditionLeaking = part.V_NOP_RingConditionLeaking;
            mhInspection.RingConditionPoorInstall = part.V_NOP_RingConditionPoorInstall;
            mhInspection.AdjustmentRingHeight = ExportConverter.ToImperialFormat(part.NOP_Height, mhInspection.IsImperial);
        }

        /// <summary>
        /// Unlike the part mappers, this takes the imperial flag as a parameter; when no node with
        /// OBJ_PK equal to the inspection's node key exists, nothing on the record is changed.
        /// </summary>
        private void MapValuesFromNode(NODINSP nodeInspection, MacpInspectionsV4_4 mhInspection, bool isImperial)
        {
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeInspection.INS_Node_FK);
            if (node != null)
            {
                mhInspection.Owner = node.OBJ_Ownership;
                mhInspection.DrainageArea = node.OBJ_Drainage;
                mhInspection.PoNumber = node.OBJ_CityKey;
                mhInspection.Street = node.OBJ_Street;
                mhInspection.City = node.OBJ_City;
                mhInspection.LocationDetails = node.OBJ_Locality;
                mhInspection.ManholeNumber = node.OBJ_Key;
                mhInspection.MhUse = ExportConverter.SewerUseToLabel(node.OBJ_Usage);
                mhInspection.Category = node.OBJ_Importance;
                mhInspection.LocationCode = ExportConverter.SituationToLabel(node.OBJ_Situation);
                mhInspection.SurfaceTypeAsphalt = node.V_OBJ_SurfaceTypeAsphalt;
                mhInspection.SurfaceTypeConcretePavement = node.V_OBJ_SurfaceTypeCPavement;
                mhInspection.SurfaceTypeConcreteCollar = node.V_OBJ_SurfaceTypeCCollar;
                mhInspection.SurfaceTypeGrassDirt = node.V_OBJ_SurfaceTypeGrassDirt;
                mhInspection.SurfaceTypeGravel = node.V_OBJ_SurfaceTypeGravel;
                mhInspection.SurfaceTypeOther = node.V_OBJ_SurfaceTypeOther;
                mhInspection.AccessType = ExportConverter.AccessTypeToLabel(node.OBJ_Access);
                mhInspection.CoordinateSystem = node.OBJ_Geo_ProcessDescription;
                mhInspection.GpsAccuracy = ExportConverter.MapGpsAccuracyToLabel(node.OBJ_Geo_PositionAccuracy);
                // Only the year is exported: a construction date in 1987 becomes "1987", and a
                // missing date leaves YearBuilt unset.
                if (node.OBJ_ConstructionDate.HasValue)
                    mhInspection.YearBuilt = node.OBJ_ConstructionDate.Value.Year.ToString();
                if (node.OBJ_RenewDate.HasValue)
                    mhInspection.YearRenewed = node.OBJ_RenewDate.Value.Year.ToString();
                // The three depth values use the passed-in flag, which Build sets to the same
                // value as mhInspection.IsImperial.
                mhInspection.RimToInvert = ExportConverter.RoundDecimal2(node.OBJ_DepthToInvert, isImperial);
                mhInspection.GradeToInvert = ExportConverter.RoundDecimal2(node.OBJ_GradeToInvert, isImperial);
                mhInspection.RimToGrade = ExportConverter.RoundDecimal2(node.OBJ_RimToGrade, isImperial);
                // Northing is taken from the Y coordinate and Easting from X; each coordinate is
                // copied only when present, so a missing one leaves that field at its default.
                if (node.V_OBJ_Shape_WKT_Y.HasValue)
                    mhInspection.Northing = node.V_OBJ_Shape_WKT_Y.Value;
                if (node.V_OBJ_Shape_WKT_X.HasValue)
                    mhInspection.Easting = node.V_OBJ_Shape_WKT_X.Value;
                if (node.V_OBJ_Shape_WKT_Z.HasValue)
                    mhInspection.Elevation = node.V_OBJ_Shape_WKT_Z.Value;
            }
        }

        /// <summary>
        /// Returns null without searching when the reference is empty, and otherwise the first
        /// operator whose OP_PK matches, or null if none does.
        /// </summary>
        private OPERATOR GetOperator(Guid? operatorId)
        {
            return operatorId.HasValue
                ? m_model.Operators.FirstOrDefault(f => f.OP_PK == operatorId.Value)
                : null;
        }

        /// <summary>
        /// Finds the job's first participant link of type "CLI" and returns that participant's
        /// P_Name1 as the customer.
        /// </summary>
        private string GetParticipant(JOB job)
        {
            if (job == null)
                return null;

            // Projecting to the nullable reference before FirstOrDefault makes both "no CLI link"
            // and "CLI link without a reference" come out as null.
            var participantId = m_model.Jobpxs
                .Where(f => f.JPX_Job_FK == job.JOB_PK && f.JPX_Type == "CLI")
                .Select(f => f.JPX_Participant_REF).FirstOrDefault();

            if (!participantId.HasValue)
                return null;

            // A reference that matches no participant also ends as null through the
            // null-conditional return.
            var participant = m_model.Participants.FirstOrDefault(f => f.P_PK == participantId.Value);

            return participant?.P_Name1;
        }

        /// <summary>
        /// The explicit INS_IsImperial value always wins: a stored false returns false even when
        /// the template is one of the two listed below.
        /// </summary>
        private bool CheckIsImerial(NODINSP nodeInspection)
        {
            if (nodeInspection.INS_IsImperial.HasValue)
                return nodeInspection.INS_IsImperial.Value;

            // Only when INS_IsImperial is null is the template checked; a match with either listed
            // Guid returns true, and any other template or no template returns false.
            if (nodeInspection.INS_Template_REF.HasValue)
            {
                if (nodeInspection.INS_Template_REF == new Guid("5BD6104D-A405-4B39-A547-99AEDA149D30") ||
                    nodeInspection.INS_Template_REF == new Guid("58F43110-8B9E-4E64-BFA9-AD1DC48BE80F"))
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
