/*
 * Turns each node inspection in the export model into a MacpInspectionsV4_2 row and appends it to
 * the standard model's Inspections list. Build walks m_model.NodeInspections in order and gives
 * each row a sequential id. It fills the header fields directly, then runs one private mapper per
 * node part type; each mapper copies values from the first part of its type for the inspected
 * node. The unit flag is worked out once per inspection, stored on the row, and also handed to the
 * node mapper and the three sub-creators. The sub-creators receive the new InspectionId so their
 * rows can refer to it. Some mappers read fields that earlier ones set, so the call order in Build
 * matters.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators
{
    /// <summary>
    /// Keeps no state between Build calls other than the two models. A second Build call would
    /// append another set of rows with ids starting again at 1.
    /// </summary>
    public class MhV4_2InspectionsCreator
    {
        /// <summary>
        /// Source data read by every lookup in this class; the same instance is passed to all three
        /// sub-creators.
        /// </summary>
        private readonly ValvariaModelExport m_model;
        /// <summary>
        /// Target model that Build appends rows to; the same instance is also passed to each
        /// sub-creator.
        /// </summary>
        private readonly MacpV4_2 m_standardModel;
        /// <summary>
        /// Builds condition rows for each inspection; it is the only collaborator that gets the
        /// DataExchangeContext.
        /// </summary>
        private readonly MhV4_2ConditionsCreator m_conditionsCreator;
        /// <summary>
        /// Builds connection rows from the new inspection id and the inspected node key.
        /// </summary>
        private readonly MhV4_2ConnectionsCreator m_ConnectionsCreator;
        /// <summary>
        /// Builds custom field rows from the source inspection key and the new inspection id.
        /// </summary>
        private readonly MhV4_2CustomFieldsCreator m_CustomFieldsCreator;

        public MhV4_2InspectionsCreator(ValvariaModelExport mModel, MacpV4_2 mStandardModel, DataExchangeContext context)
        {
            m_model = mModel;
            m_standardModel = mStandardModel;
            // The sub-creators are created once here and reused for every inspection that Build
            // processes.
            m_conditionsCreator = new MhV4_2ConditionsCreator(m_model, m_standardModel, context);
            m_ConnectionsCreator = new MhV4_2ConnectionsCreator(m_model, m_standardModel);
            m_CustomFieldsCreator = new MhV4_2CustomFieldsCreator(m_model, mStandardModel);
        }

        public void Build()
        {
            // The counter is local to one Build call. Ids run 1, 2, 3 in the order NodeInspections
            // enumerates, so the third inspection gets InspectionId 3.
            var identity = 1;
            foreach (var nodeInspection in m_model.NodeInspections)
            {
                var mhInspection = new MacpInspectionsV4_2();

                mhInspection.InspectionId = identity++;
                // When the operator reference is null or matches no operator, SurveyedBy and
                // CertificateNumber stay at their defaults.
                OPERATOR o = GetOperator(nodeInspection.INS_Operator_REF);
                if (o != null)
                {
                    mhInspection.SurveyedBy = o.OP_Key;
                    mhInspection.CertificateNumber = o.OP_CertificateNo;
                }
               
                // This is worked out before any mapping because the COV, CHA, TAP and TOP mappers
                // read mhInspection.IsImperial, which is assigned from this value a few steps
                // below.
                var isImperial = CheckIsImerial(nodeInspection);
                
                // Customer is the name of the job's participant of type "CLI". It is null when the
                // job key, the participant link or the participant itself is missing.
                mhInspection.Customer = GetParticipant(nodeInspection.INS_Job_FK, "CLI");
                mhInspection.SheetNumber = nodeInspection.INS_SheetNumber;
                mhInspection.Date = nodeInspection.INS_StartDate;
                mhInspection.Time = nodeInspection.INS_StartTime;
                mhInspection.MediaLabel = nodeInspection.INS_VideoRef;
                mhInspection.Purpose = nodeInspection.INS_Purpose;
                mhInspection.Weather = nodeInspection.INS_Weather;
                mhInspection.AdditionalInfo = nodeInspection.INS_Memo;
                mhInspection.PotentialFomRunoff = nodeInspection.INS_RunOff;
                mhInspection.InspectionStatus = nodeInspection.INS_ProcessingState;
                // Only the exact string "Y" gives true; null, "N" or any other text gives false.
                mhInspection.EvidenceSurcharge = nodeInspection.INS_EvidenceSurcharge == "Y";
                mhInspection.IsImperial = isImperial;
                mhInspection.PreCleaning = ExportConverter.MapPreCleaning(nodeInspection.INS_CleanedMethod);
                mhInspection.DateCleaned = nodeInspection.INS_CleanedDate;
                // MapValuesFromNode takes the unit flag as an argument, while the part mappers
                // read it back from mhInspection.IsImperial. That is why IsImperial must already
                // be set at this point.
                MapValuesFromNode(nodeInspection, mhInspection, isImperial);
                // COV must run before SHA. When the node has no COV part, MapValuesFromCov sets
                // CoverInsertType to "N", and MapValuesFromSha checks for that value.
                MapValuesFromCov(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromSha(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromTop(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromTap(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromCha(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromBen(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromChn(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromAcc(nodeInspection.INS_Node_FK, mhInspection);
                // The row is added before the sub-creators run; each of them gets only the id, not
                // the row object.
                m_standardModel.Inspections.Add(mhInspection);
                // Conditions and custom fields are selected by the source key INS_PK, whereas
                // connections are selected by the node key INS_Node_FK.
                m_conditionsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId, isImperial);
                m_ConnectionsCreator.Build(mhInspection.InspectionId, nodeInspection.INS_Node_FK, isImperial);
                m_CustomFieldsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId);
            }
        }

        /// <summary>
        /// информация о способах крепления в колодцах и камерах ( ACC)
        /// </summary>
        /// <param name="insNodeFk"> ссылка на текщую запись осмотра  </param>
        /// <param name="mhInspection"></param>
        private void MapValuesFromAcc(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // Only the first ACC part for the node is used; any further ACC parts for the same
            // node are ignored. With no ACC part, the step fields keep their defaults.
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "ACC");
            if (part == null)
                return;
            mhInspection.StepNumber = part.NOP_Steps;
            mhInspection.StepMaterial = ExportConverter.StepMaterialToLabel(part.NOP_StepsMaterial);
        }

        /// <summary>
        /// Информация из записи типа BEN колодца или камеры (Node part)
        /// </summary>
        /// <param name="insNodeFk"> ссылка на текщую запись осмотра  </param>
        /// <param name="mhInspection"></param>
        private void MapValuesFromBen(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // Same first-match rule as the other part mappers. Material and lining go through the
            // same label mappers as the wall, chimney and channel parts.
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "BEN");
            if (part == null)
                return;
            mhInspection.BenchPresent = ExportConverter.MapBenchPresentToLabel(part.NOP_BenchPresent);
            mhInspection.BenchMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.BenchLining = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining);
        }

        /// <summary>
        /// Информация из записи типа CHA колодца или камеры (Node part)
        /// </summary>
        /// <param name="insNodeFk"> ссылка на текущую запись осмотра  </param>
        /// <param name="mhInspection"></param>
        private void MapValuesFromCha(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // WallDiam and WallBySize copy the raw sizes, while WallDepth goes through
            // ToImperialFormat2 using the unit flag already stored on the row.
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHA");
            if (part == null)
                return;
            mhInspection.WallDiam = part.NOP_Size1;
            mhInspection.WallBySize = part.NOP_Size2;
            mhInspection.WallMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.WallDepth = ExportConverter.ToImperialFormat2(part.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.WallLiningInterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining);
            mhInspection.WallLiningExterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining2);
        }

        /// <summary>
        /// Информация из записи типа CHN колодца (Node part)
        /// </summary>
        /// <param name="insNodeFk"> ссылка на текущую запись осмотра  </param>
        /// <param name="mhInspection"></param>
        private void MapValuesFromChn(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // ChannelInstalled is true only for the exact value "Y". Without a CHN part, all four
            // channel fields stay at their defaults.
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHN");
            if (part == null)
                return;
            mhInspection.ChannelInstalled = part.NOP_ChannelInstalled == "Y";
            mhInspection.ChannelMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.ChannelType = ExportConverter.MapChannelTypeToLabel(part.NOP_InsertType);
            mhInspection.ChannelExposure = ExportConverter.MapChannelExposure(part.NOP_Exposures);
        }

        /// <summary>
        /// Информация из записи типа COV (Slab/Cover/Frame) колодца или камеры (Node part)
        /// </summary>
        /// <param name="insNodeFk"> ссылка на текущую запись осмотра  </param>
        /// <param name="mhInspection"></param>
        private void MapValuesFromCov(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // With no COV part, CoverInsertType is the only field set. That "N" later lets
            // MapValuesFromSha copy InsertConditionSound.
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "COV");
            if (part == null)
            {
                mhInspection.CoverInsertType = "N";
                return;
            }

            mhInspection.CoverShape = ExportConverter.MapCoverShapeToLabel(part.NOP_Shape);
            // Both cover dimensions are rounded by RoundDecimal according to the row's unit flag.
            mhInspection.CoverSize = ExportConverter.RoundDecimal(part.NOP_Size1, mhInspection.IsImperial);
            mhInspection.CoverSizeWidth = ExportConverter.RoundDecimal(part.NOP_Size2, mhInspection.IsImperial);
            mhInspection.CoverMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            // These V_ type and condition flags for cover, frame and seal are copied one to one,
            // with no conversion.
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
            // The bearing diameter uses ToImperialFormat2, while the frame width, depths and clear
            // opening below use ToImperialFormat. FrameOffsetDistance is copied unconverted.
            mhInspection.CoverBearingSurfaceDia = ExportConverter.ToImperialFormat2(part.NOP_BearingDia, mhInspection.IsImperial);
            mhInspection.CoverFrameFit = ExportConverter.MapFrameFitToLabel(part.NOP_FrameFit);
            // The label set here decides whether MapValuesFromSha copies InsertConditionSound, so
            // changing this mapping affects the SHA output too.
            mhInspection.CoverInsertType = ExportConverter.MapCoverInsertTypeToLabel(part.NOP_InsertType);
            mhInspection.FrameMaterial = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material2);
            mhInspection.FrameBearingSurfaceWidth = ExportConverter.ToImperialFormat(part.NOP_Entry, mhInspection.IsImperial);
            mhInspection.FrameBearingSurfaceDepth = ExportConverter.ToImperialFormat(part.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.FrameClearOpenDiam = ExportConverter.ToImperialFormat(part.NOP_HoleDia, mhInspection.IsImperial);
            mhInspection.FrameOffsetDistance = part.NOP_Height;
            mhInspection.HoleDiameter = ExportConverter.MapHoleDiameterToLabel(part.NOP_HoleSize);
            mhInspection.FrameSealInflow = part.NOP_Sealing;
            mhInspection.FrameDepth = ExportConverter.ToImperialFormat(part.NOP_InvertLevel, mhInspection.IsImperial);
        }

        /// <summary>
        /// Информация из записи типа SHA колодца или камеры (Node part)
        /// </summary>
        /// <param name="insNodeFk"> ссылка на текущую запись осмотра  </param>
        /// <param name="mhInspection"></param>
        private void MapValuesFromSha(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // Copies chimney materials, lining, opening and insert conditions from the node's
            // first SHA part; with no SHA part, all these fields stay at their defaults.
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "SHA");
            if (part == null)
                return;
            mhInspection.ChimneyMaterial1 = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material);
            mhInspection.ChimneyMaterial2 = ExportConverter.MapNodeMaterialToLabel(part.NOP_Material2);
            mhInspection.ChimneyInI = ExportConverter.MapChimneyIniToLabel(part.NOP_InsertType);
            mhInspection.ChimneyClearOpening = part.NOP_Exit;
            // The format keeps at least one integer digit and exactly two decimals, using the
            // current culture's separator. For example, 2.5 becomes "2.50" and 0.456 becomes
            // "0.46". A missing depth gives an empty string, not null.
            mhInspection.ChimneyDepth = part.NOP_DepthTo.HasValue ? part.NOP_DepthTo.Value.ToString("#0.00") : string.Empty;
            mhInspection.ChimneyLiningInterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining);
            mhInspection.ChimneyLiningExterior = ExportConverter.MapNodeLiningToLabel(part.NOP_Lining2);
            // CoverInsertType is "N" either when the node has no COV part or when
            // MapCoverInsertTypeToLabel returned "N". In every other case InsertConditionSound is
            // not copied, but the four insert conditions after this block are always copied.
            if (mhInspection.CoverInsertType == "N")
            {
                mhInspection.InsertConditionSound = part.V_NOP_InsertConditionSound;
            }
            mhInspection.InsertConditionPoorlyFitting = part.V_NOP_InsertConditionPoorlyFitting;
            mhInspection.InsertConditionCracked = part.V_NOP_InsertConditionCracked;
            mhInspection.InsertConditionLeaking = part.V_NOP_InsertConditionLeaking;
            mhInspection.InsertConditionInsertFell = part.V_NOP_InsertConditionInsertFell;
        }

        /// <summary>
        /// Информация из записи типа TAP колодца или камеры (Node part)
        /// </summary>
        /// <param name="insNodeFk"> ссылка на текущую запись осмотра  </param>
        /// <param name="mhInspection"></param>
        private void MapValuesFromTap(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // Apart from ConeDepth, the TAP values are copied as stored codes, without the label
            // mapping used for other parts.
            var part = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TAP");
            if (part == null)
                return;
            // ConeType and ConeMaterial take NOP_InsertType and NOP_Material as they are, while
            // the same columns are mapped to labels for other part types.
            mhInspection.ConeType = part.NOP_InsertType;
            mhInspection.ConeMaterial = part.NOP_Material;
            mhInspection.ConeDepth = ExportConverter.ToImperialFormat(part.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.ConeLiningInterior = part.NOP_Lining;
            mhInspection.ConeLiningExterior = part.NOP_Lining2;
        }

        /// <summary>
        /// Информация из записи типа TOP колодца или камеры (Node part)
        /// </summary>
        private void MapValuesFromTop(Guid insNodeFk, MacpInspectionsV4_2 mhInspection)
        {
            // Maps the adjustment ring from the node's first TOP part. The six ring condition
            // flags are copied one to one.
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
            // The ring height is converted with ToImperialFormat using the unit flag stored on the
            // row.
            mhInspection.AdjustmentRingHeight = ExportConverter.ToImperialFormat(part.NOP_Height, mhInspection.IsImperial);
        }

        /// <summary>
        /// из таблицы NODE
        /// </summary>
        private void MapValuesFromNode(NODINSP nodeInspection, MacpInspectionsV4_2 mhInspection, bool isImperial)
        {
            // The node is matched by OBJ_PK against the inspection's INS_Node_FK. If no node
            // matches, every field set in this method stays unset.
            TORLATIX.ValvaRia.Data.EF.NODE node = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeInspection.INS_Node_FK);
            if (node != null)
            {
                mhInspection.Owner = node.OBJ_Ownership;
                mhInspection.DrainageArea = node.OBJ_Drainage;
                mhInspection.PoNumber = node.OBJ_CityKey;
                mhInspection.Street = node.OBJ_Street;
                mhInspection.City = node.OBJ_City;
                mhInspection.LocationDetails = node.OBJ_Locality;
                mhInspection.ManholeNumber = node.OBJ_Key;
                // Usage, situation, access and GPS accuracy codes go through ExportConverter label
                // mappers. Ownership, drainage, street, city and key are copied as they are.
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
                // Only the year is kept, as a string. A null date leaves YearBuilt unset rather
                // than empty.
                if (node.OBJ_ConstructionDate.HasValue)
                {
                    mhInspection.YearBuilt = node.OBJ_ConstructionDate.Value.Year.ToString();
                }
                if (node.OBJ_RenewDate.HasValue)
                {
                    mhInspection.YearRenewed = node.OBJ_RenewDate.Value.Year.ToString();
                }
                // The three depth values use RoundDecimal2 with the isImperial argument, not the
                // flag stored on the row; both hold the same value here.
                mhInspection.RimToInvert = ExportConverter.RoundDecimal2(node.OBJ_DepthToInvert, isImperial);
                mhInspection.GradeToInvert = ExportConverter.RoundDecimal2(node.OBJ_GradeToInvert, isImperial);
                mhInspection.RimToGrade = ExportConverter.RoundDecimal2(node.OBJ_RimToGrade, isImperial);
                // Northing comes from Y, Easting from X and Elevation from Z. Each is assigned
                // only when present, so a missing coordinate keeps the row's default.
                if (node.V_OBJ_Shape_WKT_Y.HasValue)
                    mhInspection.Northing = node.V_OBJ_Shape_WKT_Y.Value;
                if (node.V_OBJ_Shape_WKT_X.HasValue)
                    mhInspection.Easting = node.V_OBJ_Shape_WKT_X.Value;
                if (node.V_OBJ_Shape_WKT_Z.HasValue)
                    mhInspection.Elevation = node.V_OBJ_Shape_WKT_Z.Value;
            }
        }

        private OPERATOR GetOperator(Guid? operatorId)
        {
            // A null reference returns null without searching Operators.
            if (!operatorId.HasValue)
            {
                return null;
            }

            // Returns the first operator whose key matches, or null when none does.
            return m_model.Operators.FirstOrDefault(f => f.OP_PK == operatorId.Value);
        }

        private string GetParticipant(Guid? jobId, string type)
        {
            if (!jobId.HasValue)
            {
                return null;
            }

            // Takes the participant reference from the first link row for this job and type. If
            // that reference is null, the method returns null without trying other matching rows.
            var pPk = m_model.Jobpxs.Where(f => f.JPX_Job_FK == jobId.Value && f.JPX_Type == type)
                .Select(f => f.JPX_Participant_REF).FirstOrDefault();

            if (!pPk.HasValue)
            {
                return null;
            }

            // Returns P_Name1 of the referenced participant, or null when no participant has that
            // key.
            var participant = m_model.Participants.FirstOrDefault(f => f.P_PK == pPk.Value);
            if (participant == null)
            {
                return null;
            }
            return participant.P_Name1;
        }

        /// <summary>
        /// Decides the unit flag for one inspection. An explicit INS_IsImperial value always wins;
        /// only when it is null is the template reference consulted.
        /// </summary>
        private bool CheckIsImerial(NODINSP nodeInspection)
        {
            //IMPERIAL
            //5BD6104D-A405-4B39-A547-99AEDA149D30
            //58F43110-8B9E-4E64-BFA9-AD1DC48BE80F
            if (nodeInspection.INS_IsImperial != null)
            {
                return nodeInspection.INS_IsImperial.Value;
            }
            else if (nodeInspection.INS_Template_REF != null)
            {
                // The template reference is compared with two fixed template ids; any other
                // template gives false.
                return nodeInspection.INS_Template_REF == new Guid("5BD6104D-A405-4B39-A547-99AEDA149D30") ||
                       nodeInspection.INS_Template_REF == new Guid("58F43110-8B9E-4E64-BFA9-AD1DC48BE80F");
            }

            // When there is neither an explicit flag nor a template reference, the result is
            // false.
            return false;

        }
    }


}
