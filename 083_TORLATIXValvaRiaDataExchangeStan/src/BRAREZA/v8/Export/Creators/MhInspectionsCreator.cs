/*
 * Builds one export inspection record for each node inspection in the source model and appends it
 * to the standard model's Inspections list. Fields are filled in stages: inspection-level values
 * first, then node attributes, then one node part per type code, each matched by the inspection's
 * node key. The unit system is decided once per inspection and chosen before any part is mapped,
 * because the part mappers read it back from the record to choose decimal places. Once a record is
 * added, its source key and its freshly generated id go to the conditions, connections,
 * custom-field and, when allowed, rating creators. The model's DbVersions list is replaced with a
 * single record after the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Infrastructure;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export.Creators
{
    /// <summary>
    /// Превращает данные обследований люка в модель экспорта
    /// </summary>
    public class MhInspectionsCreator
    {
        /// <summary>
        /// Values returned by GetInspectionLevel; only these two are produced.
        /// </summary>
        private const string LEVEL1 = "1";
        private const string LEVEL2 = "2";
        /// <summary>
        /// Decimal places passed to Brareza8DecimalFormatter for wall sizes: one for imperial, none
        /// for metric.
        /// </summary>
        private const int IMPERIAL_SIZE_DECIMAL_PLACES=1;
        private const int METRIC_SIZE_DECIMAL_PLACES=0;
        private const int CHIMNEY_DEPTH_DECIMAL_PLACES=2;

        /// <summary>
        /// Source model; every lookup in this class reads from it.
        /// </summary>
        private readonly ValvariaModelExport m_model;
        /// <summary>
        /// Target model; Build appends inspections to it and sets its DbVersions.
        /// </summary>
        private readonly MACP8Model m_standardModel;
        private readonly MhConditionsCreator m_conditionsCreator;
        private readonly MhConnectionsCreator m_ConnectionsCreator;
        private readonly MhCustomFieldsCreator m_CustomFieldsCreator;
        private readonly MhRatingsCreator m_RatingCreator;
        private readonly IDbVersionCreator m_dbVersionCreator;


        /// <summary>
        /// Ctor
        /// </summary>
        public MhInspectionsCreator(ValvariaModelExport mModel, MACP8Model mStandardModel, DataExchangeContext context, IDbVersionCreator dbVersionCreator)
        {
            m_model = mModel;
            m_standardModel = mStandardModel;
            // All sub-creators share the same source and target model instances as this creator;
            // only the conditions creator also receives the data-exchange context.
            m_conditionsCreator = new MhConditionsCreator(m_model, m_standardModel, context);
            m_ConnectionsCreator = new MhConnectionsCreator(m_model,m_standardModel);
            m_CustomFieldsCreator = new MhCustomFieldsCreator(m_model,mStandardModel);
            m_RatingCreator = new MhRatingsCreator(m_model,m_standardModel);
            m_dbVersionCreator = dbVersionCreator;
        }

        /// <summary>
        /// Построить данные в модели экспорта
        /// </summary>
        public void Build(WCTemplate wcTemplate)
        {
            // One export inspection is produced for each node inspection, in the order the source
            // collection yields them; an empty collection produces none, but DbVersions is still
            // set after the loop.
            foreach (var ins in m_model.NodeInspections)
            {
                var mhInspection = new Macp8Inspection();

                // A new id is generated on every run, so the same source inspection gets a
                // different InspectionId in each export; the sub-creators below receive this id.
                mhInspection.InspectionId = Guid.NewGuid();
                // A missing operator reference, or one with no match in Operators, leaves
                // SurveyedBy and CertificateNumber unset.
                var surveyor = GetOperator(ins.INS_Operator_REF);
                if (surveyor!=null)
                {
                  mhInspection.SurveyedBy = surveyor.OP_Key;
                  mhInspection.CertificateNumber = surveyor.OP_CertificateNo;
                }
                // Decided before any part mapping because IsImperial is stored on the record and
                // later read by the COV, TAP, TOP, CHA and FRA mappers.
                bool isImperial = CheckIsImerial(ins);
                mhInspection.ReviewedBy = ins.INS_ReviewedBy;
                mhInspection.ReviewerCertificateNumber = ins.INS_ReviewerCertificateNumber;
                mhInspection.Customer = GetCustomer(ins);
                mhInspection.SheetNumber = ins.INS_SheetNumber;
                mhInspection.InspectionDate = ins.V_INS_DateOfStart;
                // Only the time-of-day portion of the start value is kept; a null start time gives
                // a null InspectionTime.
                mhInspection.InspectionTime = ins.V_INS_TimeOfStart?.TimeOfDay;
                mhInspection.MediaLabel = ins.INS_VideoRef;
                mhInspection.Purpose = ins.INS_Purpose;
                mhInspection.Weather = ins.INS_Weather;
                mhInspection.AdditionalInfo = ins.INS_Memo;
                mhInspection.InflowPotentialFromRunoff = ins.INS_RunOff;
                mhInspection.InspectionStatus = ins.INS_ProcessingState;
                mhInspection.EvidenceSurcharge = ins.INS_EvidenceSurcharge;
                mhInspection.IsImperial = isImperial;
                mhInspection.PreCleaning = ins.INS_CleanedMethod;
                mhInspection.DateCleaned = ins.INS_CleanedDate;
                // A null template reference gives level "1" as well.
                mhInspection.InspectionLevel = GetInspectionLevel(ins.INS_Template_REF);
                mhInspection.WorkOrder = ins.INS_OrderNumber;
                mhInspection.Project = ins.INS_ProjectNo;
                mhInspection.PoNumber = ins.INS_ContractNumber;
                // Read through the inspection's NODE navigation property with 3 as the place
                // count, unlike the other node values, which come from the Nodes list in
                // MapValuesFromNode.
                mhInspection.ConsequenceOfFailure = Brareza8DecimalFormatter.FormatToString(ins.NODE.OBJ_CoF, 3);

                // Each mapper looks up its own data by the inspection's node key and returns
                // without changes when nothing matches, so fields of absent parts keep their
                // default values.
                MapValuesFromNode(ins, mhInspection, isImperial);
                MapValuesFromCov(ins.INS_Node_FK, mhInspection);
                MapValuesFromSha(ins.INS_Node_FK, mhInspection);
                MapValuesFromTop(ins.INS_Node_FK, mhInspection);
                MapValuesFromTap(ins.INS_Node_FK, mhInspection);
                MapValuesFromCha(ins.INS_Node_FK, mhInspection);
                MapValuesFromBen(ins.INS_Node_FK, mhInspection);
                MapValuesFromChn(ins.INS_Node_FK, mhInspection);
                MapValuesFromAcc(ins.INS_Node_FK, mhInspection);
                MapValuesFromIns(ins.INS_Node_FK, mhInspection);
                MapValuesFromFra(ins.INS_Node_FK, mhInspection);

                // Added before the sub-creators run, so the record is already in the target model
                // when they are given its id.
                m_standardModel.Inspections.Add(mhInspection);

                // Each sub-creator gets the source inspection key and the new InspectionId; the
                // conditions and connections creators also get the unit flag, and the custom-field
                // creator gets the template.
                m_conditionsCreator.Build(ins.INS_PK, mhInspection.InspectionId, isImperial);
                m_ConnectionsCreator.Build(ins.INS_PK, mhInspection.InspectionId, isImperial);
                m_CustomFieldsCreator.Build(ins.INS_PK, mhInspection.InspectionId, wcTemplate);
                // Ratings are built only when the source model allows it for this inspection's
                // processing state.
                if (m_model.ShouldInspectionRatingBeExported(mhInspection.InspectionStatus))
                    m_RatingCreator.Build(ins.INS_PK, mhInspection.InspectionId);              
            }

            // Assigned after the loop, so any list already on the model is replaced by exactly one
            // version record.
            m_standardModel.DbVersions = new List<Brareza8DbVersion> { m_dbVersionCreator.CreateDbVersionRecord() };
        }

        /// <summary>
        /// Returns the key of the first participant whose primary key equals the inspection's
        /// customer reference, or null when there is no match.
        /// </summary>
        private string GetCustomer(NODINSP nodeInspection) => m_model.Participants.FirstOrDefault(f => f.P_PK == nodeInspection.V_INS_Customer)?.P_Key;

        private string GetInspectionLevel(Guid? insTemplateRef)
        {
            // Level "2" only for the two template ids below; any other template, or none, gives
            // level "1".
            if (!insTemplateRef.HasValue) return LEVEL1;
            if (insTemplateRef.Value == new Guid("58F43110-8B9E-4E64-BFA9-AD1DC48BE80F"/*"BRAREZA 2008 Metric"*/) ||
                insTemplateRef.Value == new Guid("533BBEDB-E5FE-446A-A8E6-C708CE8CCB09"/*"BRAREZA 2008 US"*/))
                return LEVEL2;
            return LEVEL1;
        }

        private void MapValuesFromAcc(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            // Only the first node part with this node key and type code is used; further parts of
            // the same type are ignored. The same lookup pattern is repeated in every part mapper
            // below.
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "ACC");
            if (res == null) return;

            mhInspection.StepNumber = res.NOP_Steps;
            mhInspection.StepMaterial = res.NOP_StepsMaterial;
        }

        private void MapValuesFromChn(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHN");
            if (res == null) return;

            mhInspection.ChannelInstalled = res.NOP_ChannelInstalled;
            mhInspection.ChannelMaterial = res.NOP_Material;
            mhInspection.ChannelType = res.NOP_InsertType;
            mhInspection.ChannelExposure = res.NOP_Exposures;
            mhInspection.ChannelCondition = ExportConverter.MapConditionToLabel(res.NOP_Condition);

        }

        private void MapValuesFromBen(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "BEN");
            if (res == null) return;

            mhInspection.BenchPresent = res.NOP_BenchPresent;
            mhInspection.BenchMaterial = res.NOP_Material;
            mhInspection.BenchLining = res.NOP_Lining;
            mhInspection.BenchCondition = ExportConverter.MapConditionToLabel(res.NOP_Condition);
        }

        private void MapValuesFromCha(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHA");
            if (res == null) return;

            // Sizes use 1 decimal place in imperial and 0 in metric, taken from SizeDecimalPlaces;
            // depth uses a different rule, shown below.
            mhInspection.WallDiam = Brareza8DecimalFormatter.Format(res.NOP_Size1, SizeDecimalPlaces(mhInspection.IsImperial));
            mhInspection.WallBySize = Brareza8DecimalFormatter.Format(res.NOP_Size2, SizeDecimalPlaces(mhInspection.IsImperial));
            mhInspection.WallMaterial = res.NOP_Material;
            // Imperial depth keeps one decimal and metric depth keeps two, e.g. 3.456 gives "3.5"
            // or "3.46".
            mhInspection.WallDepth = UseImperialFormatWithFloatingPoint(res.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.WallLiningInterior = res.NOP_Lining;
            mhInspection.WallLiningExterior = res.NOP_Lining2;
            mhInspection.WallCondition = ExportConverter.MapConditionToLabel(res.NOP_Condition);
        }

        private void MapValuesFromTap(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TAP");
            if (res == null) return;

            mhInspection.ConeType = res.NOP_InsertType;
            mhInspection.ConeMaterial = res.NOP_Material;
            // Same depth rule as the wall depth: one decimal in imperial, two in metric.
            mhInspection.ConeDepth = UseImperialFormatWithFloatingPoint(res.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.ConeLiningInterior = res.NOP_Lining;
            mhInspection.ConeLiningExterior = res.NOP_Lining2;
            mhInspection.ConeCondition = ExportConverter.MapConditionToLabel(res.NOP_Condition);
        }

        private void MapValuesFromTop(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TOP");
            if (res == null) return;

            mhInspection.AdjustmentRingType = res.NOP_PartType;
            mhInspection.AdjustmentRingMaterial = res.NOP_Material;
            // A null ring-condition flag is exported as false, so a missing value cannot be told
            // apart from a recorded "no".
            mhInspection.RingConditionSound = res.V_NOP_RingConditionSound ?? false;
            mhInspection.RingConditionCracked = res.V_NOP_RingConditionCracked ?? false;
            mhInspection.RingConditionBroken = res.V_NOP_RingConditionBroken ?? false;
            mhInspection.RingConditionCorroded = res.V_NOP_RingConditionCorroded ?? false;
            mhInspection.RingConditionLeaking = res.V_NOP_RingConditionLeaking ?? false;
            mhInspection.RingConditionPoorInstall = res.V_NOP_RingConditionPoorInstall ?? false;
            // Height uses the plain rule: 12.46 gives "12.5" in imperial and "12" in metric.
            mhInspection.AdjustmentRingHeight = UseImperialFormat(res.NOP_Height, mhInspection.IsImperial);
        }

        private void MapValuesFromIns(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "INS");
            if (res == null) return;

            mhInspection.CoverInsertMaterial = res.NOP_InsertType;
            mhInspection.InsertConditionSound = res.V_NOP_InsertConditionSound ?? false;
            mhInspection.InsertConditionPoorlyFitting = res.V_NOP_InsertConditionPoorlyFitting ?? false;
            mhInspection.InsertConditionCracked = res.V_NOP_InsertConditionCracked ?? false;
            mhInspection.InsertConditionLeaking = res.V_NOP_InsertConditionLeaking ?? false;
            mhInspection.InsertConditionInsertFell = res.V_NOP_InsertConditionInsertFell ?? false;
            mhInspection.InsertConditionCorroded = res.V_NOP_InsertConditionCorroded ?? false;

        }

        private void MapValuesFromFra(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "FRA");
            if (res == null) return;

            mhInspection.FrameMaterial = res.NOP_Material2;
            // Offset distance uses 3 as the place count whatever the unit system, while the
            // dimensions below follow IsImperial.
            mhInspection.FrameOffsetDistance = Brareza8DecimalFormatter.Format(res.NOP_Height, 3);
            mhInspection.FrameSealInflow = res.NOP_Sealing;
            // Frame depth is taken from the part's invert-level column.
            mhInspection.FrameDepth = UseImperialFormat(res.NOP_InvertLevel, mhInspection.IsImperial);
            mhInspection.FrameClearOpenWidth = UseImperialFormat(res.NOP_HoleWidth, mhInspection.IsImperial);
            mhInspection.FrameClearOpenDiam = UseImperialFormat(res.NOP_HoleDia, mhInspection.IsImperial);
            mhInspection.FrameBearingSurfaceDepth = UseImperialFormat(res.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.FrameBearingSurfaceWidth = UseImperialFormat(res.NOP_Entry, mhInspection.IsImperial);
            mhInspection.FrameConditionSound = res.V_NOP_FrameConditionSound ?? false;
            mhInspection.FrameConditionCracked = res.V_NOP_FrameConditionCracked ?? false;
            mhInspection.FrameConditionBroken = res.V_NOP_FrameConditionBroken ?? false;
            mhInspection.FrameConditionMissing = res.V_NOP_FrameConditionMissing ?? false;
            mhInspection.FrameConditionCorroded = res.V_NOP_FrameConditionCorroded ?? false;
            mhInspection.FrameConditionCoated = res.V_NOP_FrameConditionCoated ?? false;
            mhInspection.FrameConditionLoose = res.V_NOP_FrameConditionLoose ?? false;
            mhInspection.SealConditionSound = res.V_NOP_SealConditionSound ?? false;
            mhInspection.SealConditionCracked = res.V_NOP_SealConditionCracked ?? false;
            mhInspection.SealConditionLoose = res.V_NOP_SealConditionLoose ?? false;
            mhInspection.SealConditionOffset = res.V_NOP_SealConditionOffset ?? false;
            mhInspection.SealConditionMissing = res.V_NOP_SealConditionMissing ?? false;
            mhInspection.SealConditionUnknown = res.V_NOP_SealConditionUnknown ?? false;
        }

        private void MapValuesFromCov(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "COV");
            if (res == null) return;

            mhInspection.CoverShape = res.NOP_Shape;
            mhInspection.CoverMaterial = res.NOP_Material;
            // Each null cover-type or cover-condition flag becomes false.
            mhInspection.CoverTypeSolid = res.V_NOP_CoverTypeSolid ?? false;
            mhInspection.CoverTypeVentedHoles = res.V_NOP_CoverTypeVentedHoles ?? false;
            mhInspection.CoverTypeVentedGrate = res.V_NOP_CoverTypeVentedGrate ?? false;
            mhInspection.CoverTypeGasketed = res.V_NOP_CoverTypeGasketed ?? false;
            mhInspection.CoverTypeBolted = res.V_NOP_CoverTypeBolted ?? false;
            mhInspection.CoverTypeInnerCover = res.V_NOP_CoverTypeInnerCover ?? false;
            mhInspection.CoverTypeLocking = res.V_NOP_CoverTypeLocking ?? false;
            mhInspection.CoverTypeHatchSingle = res.V_NOP_CoverTypeHatchSingle ?? false;
            mhInspection.CoverTypeHatchDouble = res.V_NOP_CoverTypeHatchDouble ?? false;
            mhInspection.CoverTypeLamphole = res.V_NOP_CoverTypeLamphole ?? false;
            mhInspection.CoverTypeRemovableCenter = res.V_NOP_CoverTypeRemovableCenter ?? false;
            // Hole size and count are copied without formatting.
            mhInspection.HoleDiameter = res.NOP_HoleSize;
            mhInspection.HoleNumber = res.NOP_Number;
            mhInspection.CoverFrameFit = res.NOP_FrameFit;
            mhInspection.CoverConditionSound = res.V_NOP_CoverConditionSound ?? false;
            mhInspection.CoverConditionCracked = res.V_NOP_CoverConditionCracked ?? false;
            mhInspection.CoverConditionBroken = res.V_NOP_CoverConditionBroken ?? false;
            mhInspection.CoverConditionCorroded = res.V_NOP_CoverConditionCorroded ?? false;
            mhInspection.CoverConditionBoltsMissing = res.V_NOP_CoverConditionBoltsMissing ?? false;
            mhInspection.CoverConditionMissing = res.V_NOP_CoverConditionMissing ?? false;
            mhInspection.CoverConditionRestraintMissing = res.V_NOP_CoverConditionRestraintMissing ?? false;
            mhInspection.CoverConditionRestraintDefective = res.V_NOP_CoverConditionRestraintDefective ?? false;
            mhInspection.CoverBearingSurfaceWidth = UseImperialFormat(res.NOP_BearingWidth, mhInspection.IsImperial);
            mhInspection.CoverBearingSurfaceDia = UseImperialFormat(res.NOP_BearingDia, mhInspection.IsImperial);
            mhInspection.CoverSize = UseImperialFormat(res.NOP_Size1, mhInspection.IsImperial);
            mhInspection.CoverSizeWidth = UseImperialFormat(res.NOP_Size2, mhInspection.IsImperial);
            mhInspection.CenterCoverSize = UseImperialFormat(res.NOP_CenterCoverSize, mhInspection.IsImperial);
        }

        private void MapValuesFromSha(Guid insNodeFk, Macp8Inspection mhInspection)
        {
            var res = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "SHA");
            if (res == null) return;

            // Chimney presence comes from the SHA part's NOP_BenchPresent column, the same column
            // that MapValuesFromBen reads for the BEN part.
            mhInspection.ChimneyPresent = res.NOP_BenchPresent;
            mhInspection.ChimneyMaterial1 = res.NOP_Material;
            mhInspection.ChimneyMaterial2 = res.NOP_Material2;
            mhInspection.ChimneyInI = res.NOP_InsertType;
            // Clear opening uses 3 as the place count whatever the unit system.
            mhInspection.ChimneyClearOpening = Brareza8DecimalFormatter.Format(res.NOP_Exit, 3);
            // Unlike other optional fields, a null result here becomes an empty string instead of
            // staying null.
            mhInspection.ChimneyDepth = Brareza8DecimalFormatter.FormatToString(res.NOP_DepthTo, 2) ?? string.Empty;
            mhInspection.ChimneyLiningInterior = res.NOP_Lining;
            mhInspection.ChimneyLiningExterior = res.NOP_Lining2;
            mhInspection.ChimneyCondition = ExportConverter.MapConditionToLabel(res.NOP_Condition);
        }

        private void MapValuesFromNode(NODINSP nodeInspection, Macp8Inspection mhInspection, bool isImperial)
        {
            // When no node matches the inspection's node key, every node-derived field is left
            // unset.
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeInspection.INS_Node_FK);

            if (node != null)
            {
                mhInspection.Owner = node.OBJ_Ownership;
                mhInspection.DrainageArea = node.OBJ_Drainage;
                mhInspection.Street = node.OBJ_Street;
                mhInspection.City = node.OBJ_City;
                mhInspection.LocationDetails = node.OBJ_Locality;
                mhInspection.ManholeNumber = node.OBJ_Key;
                mhInspection.MhUse = node.OBJ_Usage;
                mhInspection.LocationCode = node.OBJ_Situation;
                mhInspection.SurfaceTypeAsphalt = node.V_OBJ_SurfaceTypeAsphalt;
                mhInspection.SurfaceTypeConcretePavement = node.V_OBJ_SurfaceTypeCPavement;
                mhInspection.SurfaceTypeConcreteCollar = node.V_OBJ_SurfaceTypeCCollar;
                mhInspection.SurfaceTypeGrassDirt = node.V_OBJ_SurfaceTypeGrassDirt;
                mhInspection.SurfaceTypeGravel = node.V_OBJ_SurfaceTypeGravel;
                mhInspection.SurfaceTypeOther = node.V_OBJ_SurfaceTypeOther;
                mhInspection.AccessType = node.OBJ_Access;
                mhInspection.AdditionalComponentInformation = node.OBJ_Memo;
                mhInspection.OtherManholeAppurtenances = node.OBJ_Difficulty;
                mhInspection.CoordinateSystem = node.OBJ_Geo_ProcessDescription;
                mhInspection.VerticalDatum = node.OBJ_VerticalDatum;
                mhInspection.GpsAccuracy = node.OBJ_Geo_PositionAccuracy;

                // Only the year is exported; a null date gives a null year.
                mhInspection.YearConstructed = node.OBJ_ConstructionDate?.Year;
                mhInspection.YearRenewed = node.OBJ_RenewDate?.Year;

                // Depth-type node values use the two-rule format: 2.345 gives "2.3" in imperial
                // and "2.35" in metric.
                mhInspection.RimToLowest = UseImperialFormatWithFloatingPoint(node.OBJ_RimToInvert, isImperial);
                mhInspection.RimToInvert = UseImperialFormatWithFloatingPoint(node.OBJ_DepthToInvert, isImperial);
                mhInspection.GradeToInvert = UseImperialFormatWithFloatingPoint(node.OBJ_GradeToInvert, isImperial);
                mhInspection.RimToGrade = UseImperialFormatWithFloatingPoint(node.OBJ_RimToGrade, isImperial);
                mhInspection.RimToGradeExposed = UseImperialFormatWithFloatingPoint(node.OBJ_RimToGradeExposed, isImperial);

                // Falls back to metadata only when Z is missing and X or Y is missing too. With X
                // and Y present and Z null, Northing and Easting are written and Elevation is
                // null. With X null and Z present, Easting is null and Northing and Elevation are
                // written.
                if ((!node.V_OBJ_Shape_WKT_X.HasValue || !node.V_OBJ_Shape_WKT_Y.HasValue) && !node.V_OBJ_Shape_WKT_Z.HasValue)
                {
                    mhInspection.SetPointFromMetadata(node);
                    // The early return skips only the coordinate assignments; all other node
                    // fields have already been set.
                    return;
                }

                // Northing comes from Y and Easting from X, written with the invariant culture so
                // the decimal separator is always a dot.
                mhInspection.Northing = node.V_OBJ_Shape_WKT_Y.HasValue?node.V_OBJ_Shape_WKT_Y.Value.ToString(CultureInfo.InvariantCulture):null;
                mhInspection.Easting = node.V_OBJ_Shape_WKT_X.HasValue ? node.V_OBJ_Shape_WKT_X.Value.ToString(CultureInfo.InvariantCulture) : null;
                mhInspection.Elevation = node.V_OBJ_Shape_WKT_Z.HasValue ? node.V_OBJ_Shape_WKT_Z.Value.ToString(CultureInfo.InvariantCulture) : null;
            }
        }

        private OPERATOR GetOperator(Guid? operatorId)
        {
            // Returns null both for a null reference and for an id that matches no operator.
            if (operatorId == null)  return null;
            return m_model.Operators.FirstOrDefault(f => f.OP_PK == operatorId.Value);
        }

        private static int SizeDecimalPlaces(bool isImperial)
        {
            // Passes 1 for imperial and 0 for metric.
            return isImperial ? IMPERIAL_SIZE_DECIMAL_PLACES : METRIC_SIZE_DECIMAL_PLACES;
        }

        private bool CheckIsImerial(NODINSP nodeInspection)
        {
            // An explicit unit flag on the inspection takes priority over the template.
            if (nodeInspection.INS_IsImperial != null)
                return (bool)nodeInspection.INS_IsImperial;

            // Without a flag, the result is true only when the template equals one of the two ids
            // below.
            if (nodeInspection.INS_Template_REF != null)
                return nodeInspection.INS_Template_REF == new Guid("5BD6104D-A405-4B39-A547-99AEDA149D30" /*BRAREZA 2008 US NoScrolling*/) ||
                    nodeInspection.INS_Template_REF == new Guid("58F43110-8B9E-4E64-BFA9-AD1DC48BE80F"/*"BRAREZA 2008 Metric"*/);

            // With neither a flag nor a template, the inspection is treated as metric.
            return false;
        }

        private string UseImperialFormat(decimal? val, bool isImperial)
        {
            // Null stays null, so the exported field is left empty rather than written as zero.
            if (val == null)
                return null;

            // The "#0" prefix keeps a leading zero, so 0.46 gives "0.5" in imperial and "0" in
            // metric; the invariant culture always uses a dot.
            return val.Value.ToString(isImperial ? "#0.0" : "#0", CultureInfo.InvariantCulture);
        }

        private string UseImperialFormatWithFloatingPoint(decimal? val, bool isImperial)
        {
            if (val == null)
                return null;

            // Imperial gets one decimal and metric gets two: 0.456 gives "0.5" or "0.46". This is
            // the reverse of UseImperialFormat, where imperial has the extra decimal.
            return val.Value.ToString(isImperial ? "#0.0" : "#0.00", CultureInfo.InvariantCulture);
        }
    }
}
