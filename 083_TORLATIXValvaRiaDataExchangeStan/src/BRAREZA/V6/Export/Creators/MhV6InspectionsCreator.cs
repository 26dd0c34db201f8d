/*
 * Fills the V6 manhole inspection list of the standard model from the exported node inspections.
 * Build numbers each node inspection from 1 and copies header fields from the inspection, its
 * operator and its job. It then copies node attributes and the node's parts, each part found by
 * node key and a three-letter type code. The imperial flag is computed once per inspection and
 * stored on the record before the part mappers run, because several of them read it back from
 * there. Once the record is added, the conditions, connections and custom-field creators run with
 * its new id so their rows refer to it.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.Creators
{
    /// <summary>
    /// Every lookup takes the first match from a list of m_model, so when several rows share a key
    /// or a part type for one node, the later ones are ignored.
    /// </summary>
    public class MhV6InspectionsCreator
    {
        /// <summary>
        /// Source data; this class only reads from it.
        /// </summary>
        private readonly ValvariaModelExport m_model;
        /// <summary>
        /// Target model; Build appends to its Inspections list, and the child creators receive the
        /// same instance, so all their output lands in one model.
        /// </summary>
        private readonly MacpV6 m_standardModel;
        /// <summary>
        /// The three child creators share the source model, target model and template with this
        /// class; only the conditions creator also gets the DataExchangeContext.
        /// </summary>
        private readonly MhV6ConditionsCreator m_conditionsCreator;
        private readonly MhV6ConnectionsCreator m_ConnectionsCreator;
		private readonly MhV6CustomFieldsCreator m_CustomFieldsCreator;
		/// <summary>
		/// Template handed to every RoundDecimal call and to the child creators; assigned only in
		/// the constructor.
		/// </summary>
		private WCTemplate _template;
		
        /// <summary>
        /// No argument is checked here; the values are stored and handed straight on to the child
        /// creators.
        /// </summary>
        public MhV6InspectionsCreator(ValvariaModelExport mModel, MacpV6 mStandardModel,DataExchangeContext context, WCTemplate wcTemplate)
        {
            m_model = mModel;
            m_standardModel = mStandardModel;
			_template = wcTemplate;
			m_conditionsCreator = new MhV6ConditionsCreator(m_model, m_standardModel, context, _template);
			m_ConnectionsCreator = new MhV6ConnectionsCreator(m_model, m_standardModel, _template);
            m_CustomFieldsCreator = new MhV6CustomFieldsCreator(m_model, mStandardModel, _template);
        }

        /// <summary>
        /// Ids follow the order of m_model.NodeInspections and restart at 1 on every call, so
        /// running Build twice against one target model adds a second set with the same ids.
        /// </summary>
        public void Build()
        {
            var id = 1;
            foreach (var nodeInspection in m_model.NodeInspections)
            {
                var mhInspection = new MacpInspectionsV6();

                mhInspection.InspectionId = id++;
                // Without an operator reference, or with one that matches no operator, SurveyedBy
                // and CertificateNumber stay unset.
                var op = GetOperator(nodeInspection.INS_Operator_REF);
                if (op != null)
                {
                    mhInspection.SurveyedBy = op.OP_Key;
                    mhInspection.CertificateNumber = op.OP_CertificateNo;
                }

                // A job is looked up by foreign key; if none matches, the job fields stay unset.
                var job = m_model.Jobs.FirstOrDefault(x => x.JOB_PK == nodeInspection.INS_Job_FK);

                // Computed up front because MapValuesFromNode takes it as an argument and the
                // cover, cone and ring mappers read it from mhInspection.IsImperial.
                var isImperial = CheckIsImerial(nodeInspection);

				mhInspection.WorkOrder = job?.JOB_Number;
                mhInspection.Project = job?.JOB_Description;
                mhInspection.SheetNumber = nodeInspection.INS_SheetNumber;
                mhInspection.Date = nodeInspection.INS_StartDate;
                mhInspection.Time = nodeInspection.INS_StartTime;
                mhInspection.MediaLabel = nodeInspection.INS_VideoRef;
                // Each coded source value is turned into its standard label by ExportConverter;
                // this class passes the raw code through unchanged.
                mhInspection.Purpose = ExportConverter.MapNodePurposeToLabel(nodeInspection.INS_Purpose);
                mhInspection.Weather = ExportConverter.MapWeatherToLabel(nodeInspection.INS_Weather);
                mhInspection.AdditionalInfo = nodeInspection.INS_Memo;
                mhInspection.PotentialFomRunoff = ExportConverter.MapRunOffToLabel(nodeInspection.INS_RunOff);
                mhInspection.InspectionStatus = ExportConverter.MapProcessingStateToLabel(nodeInspection.INS_ProcessingState);
                mhInspection.EvidenceSurcharge = ExportConverter.MapEvidenceSurchargeToLabel(nodeInspection.INS_EvidenceSurcharge);
                // Must be set before the MapValuesFrom calls below: MapValuesFromCov,
                // MapValuesFromTap and MapValuesFromTop pass mhInspection.IsImperial to
                // ToImperialFormat, and setting it later would hand them false whatever the
                // inspection says.
                mhInspection.IsImperial = isImperial;
                // Uses the same template reference that CheckIsImerial falls back on when
                // INS_IsImperial is unset.
                mhInspection.InspectionLevel = ExportConverter.MapInspectionLevelToLabel(nodeInspection.INS_Template_REF);
                mhInspection.PreCleaning = ExportConverter.MapPreCleaning(nodeInspection.INS_CleanedMethod);
                mhInspection.DateCleaned = nodeInspection.INS_CleanedDate;
                mhInspection.PoNumber = job?.JOB_ContractNumber;
                mhInspection.PressureValue = nodeInspection.INS_Pressure;
                // Node attributes come first. Each part mapper that follows looks up one part type
                // for the same node and leaves its fields untouched when the node has none, except
                // the cover mapper.
                MapValuesFromNode(nodeInspection, mhInspection, isImperial);
                MapValuesFromCov(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromSha(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromTop(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromTap(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromCha(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromBen(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromChn(nodeInspection.INS_Node_FK, mhInspection);
                MapValuesFromAcc(nodeInspection.INS_Node_FK, mhInspection);

                // Added before the child creators run, and they receive only InspectionId as the
                // link, so the id must already be final here.
                m_standardModel.Inspections.Add(mhInspection);

                // Conditions and custom fields receive the source inspection key INS_PK, while
                // connections receive the node key instead.
                m_conditionsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId, isImperial);
                m_ConnectionsCreator.Build(mhInspection.InspectionId, nodeInspection.INS_Node_FK, isImperial);
                m_CustomFieldsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId);
            }
        }

        /// <summary>
        /// Copies step count and step material from the node's first ACC part; without one, both
        /// stay unset.
        /// </summary>
        private void MapValuesFromAcc(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
            var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "ACC");
            if( nodePart == null)
                return;

            mhInspection.StepNumber = nodePart.NOP_Steps;
            mhInspection.StepMaterial = ExportConverter.StepMaterialToLabel(nodePart.NOP_StepsMaterial);

        }

        /// <summary>
        /// Bench presence, material and lining come from the first BEN part, using the same
        /// material and lining converters as the other part types.
        /// </summary>
        private void MapValuesFromBen(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
            var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "BEN");
            if( nodePart == null)
                return;

            mhInspection.BenchPresent = ExportConverter.MapBenchPresentToLabel(nodePart.NOP_BenchPresent);
            mhInspection.BenchMaterial = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material);
            mhInspection.BenchLining = ExportConverter.MapNodeLiningToLabel(nodePart.NOP_Lining);
        }

        /// <summary>
        /// Wall size, material and linings come from the first CHA part; only the depth is rounded,
        /// under the detail_n_part_cha section, while both sizes are copied raw.
        /// </summary>
        private void MapValuesFromCha(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
            var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHA");
            if( nodePart == null)
                return;

            mhInspection.WallDiam = nodePart.NOP_Size1;
            mhInspection.WallBySize = nodePart.NOP_Size2;
            mhInspection.WallMaterial = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material);
            mhInspection.WallDepth = ExportConverter.RoundDecimal(nodePart.NOP_DepthTo, _template,"detail_n_part_cha", "NOP_DepthTo");
            mhInspection.WallLiningInterior = ExportConverter.MapNodeLiningToLabel(nodePart.NOP_Lining);
            mhInspection.WallLiningExterior = ExportConverter.MapNodeLiningToLabel(nodePart.NOP_Lining2);

        }

        /// <summary>
        /// Channel fields come from the first CHN part; NOP_InsertType feeds the channel type here,
        /// whereas MapValuesFromCov and MapValuesFromSha pass the same column to their own
        /// converters.
        /// </summary>
        private void MapValuesFromChn(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
            var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHN");
            if( nodePart == null)
                return;

            mhInspection.ChannelInstalled = ExportConverter.MapChannelInstalledToLabel(nodePart.NOP_ChannelInstalled);
            mhInspection.ChannelMaterial = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material);
            mhInspection.ChannelType = ExportConverter.MapChannelTypeToLabel(nodePart.NOP_InsertType);
            mhInspection.ChannelExposure = ExportConverter.MapChannelExposure(nodePart.NOP_Exposures);
        }

        /// <summary>
        /// Maps the first COV part of the node: shape, sizes, materials, the cover-type and
        /// condition flag groups, and bearing and frame measurements. Rounded sizes go through
        /// RoundDecimal under the detail_n_part_cov section, while frame lengths go through
        /// ToImperialFormat with the record's imperial flag.
        /// </summary>
        private void MapValuesFromCov(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "COV");
			if( nodePart == null)
			{
				// A node without a cover part still gets CoverInsertType "N"; every other cover
				// field stays unset.
				mhInspection.CoverInsertType = "N";
				return;
			}

			mhInspection.CoverShape = ExportConverter.MapCoverShapeToLabel(nodePart.NOP_Shape);
			mhInspection.CoverSize = ExportConverter.RoundDecimal(nodePart.NOP_Size1,_template, "detail_n_part_cov", "NOP_Size1");
			mhInspection.CoverSizeWidth = ExportConverter.RoundDecimal(nodePart.NOP_Size2,_template, "detail_n_part_cov", "NOP_Size2");
			mhInspection.CoverMaterial = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material);

			// The V_NOP_ flag columns for cover type and for cover, frame, seal and insert
			// condition are copied one to one without conversion.
			mhInspection.CoverTypeSolid = nodePart.V_NOP_CoverTypeSolid;
			mhInspection.CoverTypeVented = nodePart.V_NOP_CoverTypeVented;
			mhInspection.CoverTypeGasketed = nodePart.V_NOP_CoverTypeGasketed;
			mhInspection.CoverTypeBolted= nodePart.V_NOP_CoverTypeBolted;
			mhInspection.CoverTypeInnerCover= nodePart.V_NOP_CoverTypeInnerCover;
			mhInspection.CoverTypeLocking= nodePart.V_NOP_CoverTypeLocking;
			mhInspection.CoverTypeHatchDouble= nodePart.V_NOP_CoverTypeHatchDouble;
			mhInspection.CoverTypeHatchSingle= nodePart.V_NOP_CoverTypeHatchSingle;
			mhInspection.CoverTypeLamphole = nodePart.V_NOP_CoverTypeLamphole;

			mhInspection.CoverConditionSound = nodePart.V_NOP_CoverConditionSound;
			mhInspection.CoverConditionBroken= nodePart.V_NOP_CoverConditionBroken;
			mhInspection.CoverConditionCorroded= nodePart.V_NOP_CoverConditionCorroded;
			mhInspection.CoverConditionCracked= nodePart.V_NOP_CoverConditionCracked;
			mhInspection.CoverConditionBoltsMissing= nodePart.V_NOP_CoverConditionBoltsMissing;
			mhInspection.CoverConditionMissing= nodePart.V_NOP_CoverConditionMissing;
			mhInspection.CoverConditionRestraintDefective= nodePart.V_NOP_CoverConditionRestraintDefective;
			mhInspection.CoverConditionRestraintMissing = nodePart.V_NOP_CoverConditionRestraintMissing;

			mhInspection.FrameConditionSound= nodePart.V_NOP_FrameConditionSound;
			mhInspection.FrameConditionCracked= nodePart.V_NOP_FrameConditionCracked;
			mhInspection.FrameConditionBroken= nodePart.V_NOP_FrameConditionBroken;
			mhInspection.FrameConditionMissing= nodePart.V_NOP_FrameConditionMissing;
			mhInspection.FrameConditionCorroded= nodePart.V_NOP_FrameConditionCorroded;
			mhInspection.FrameConditionCoated = nodePart.V_NOP_FrameConditionCoated;

			mhInspection.SealConditionSound= nodePart.V_NOP_SealConditionSound;
			mhInspection.SealConditionCracked= nodePart.V_NOP_SealConditionCracked;
			mhInspection.SealConditionLoose= nodePart.V_NOP_SealConditionLoose;
			mhInspection.SealConditionOffset= nodePart.V_NOP_SealConditionOffset;
			mhInspection.SealConditionMissing = nodePart.V_NOP_SealConditionMissing;

			mhInspection.InsertConditionSound= nodePart.V_NOP_InsertConditionSound;
			mhInspection.InsertConditionPoorlyFitting = nodePart.V_NOP_InsertConditionPoorlyFitting;
			mhInspection.InsertConditionCracked= nodePart.V_NOP_InsertConditionCracked;
			mhInspection.InsertConditionLeaking= nodePart.V_NOP_InsertConditionLeaking;
			mhInspection.InsertConditionInsertFell= nodePart.V_NOP_InsertConditionInsertFell;
			mhInspection.InsertConditionCorroded = nodePart.V_NOP_InsertConditionCorroded;

			mhInspection.HoleNumber = nodePart.NOP_Number;
			mhInspection.CoverBearingSurfaceDia = ExportConverter.RoundDecimal(nodePart.NOP_BearingDia, _template, "detail_n_part_cov", "NOP_BearingDia");
			mhInspection.CoverBearingSurfaceDiaWidth = ExportConverter.RoundDecimal(nodePart.NOP_BearingWidth, _template, "detail_n_part_cov", "NOP_BearingWidth");
			mhInspection.CoverFrameFit = ExportConverter.MapFrameFitToLabel(nodePart.NOP_FrameFit);
			// When a cover part exists, the insert type comes from the mapped NOP_InsertType
			// instead of the "N" default.
			mhInspection.CoverInsertType = ExportConverter.MapCoverInsertTypeToLabel(nodePart.NOP_InsertType);

			mhInspection.FrameMaterial = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material2);
			mhInspection.FrameBearingSurfaceWidth = ExportConverter.ToImperialFormat(nodePart.NOP_Entry, mhInspection.IsImperial);
			mhInspection.FrameBearingSurfaceDepth = ExportConverter.ToImperialFormat(nodePart.NOP_DepthTo, mhInspection.IsImperial);
			mhInspection.FrameClearOpenDiam = ExportConverter.ToImperialFormat(nodePart.NOP_HoleDia, mhInspection.IsImperial);
			mhInspection.FrameOffsetDistance = nodePart.NOP_Height;
			mhInspection.HoleDiameter = ExportConverter.MapHoleDiameterToLabel(nodePart.NOP_HoleSize);
			mhInspection.FrameSealInflow = ExportConverter.MapSealingToLabel(nodePart.NOP_Sealing);
			mhInspection.FrameDepth = ExportConverter.ToImperialFormat(nodePart.NOP_InvertLevel, mhInspection.IsImperial);
        
		}

        /// <summary>
        /// Chimney materials, insert type, clear opening, depth and linings come from the first SHA
        /// part.
        /// </summary>
        private void MapValuesFromSha(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
            var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "SHA");
            if( nodePart == null)
                return;

            mhInspection.ChimneyMaterial1 = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material);
            mhInspection.ChimneyMaterial2 = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material2);
            mhInspection.ChimneyInI = ExportConverter.MapChimneyIniToLabel(nodePart.NOP_InsertType);
            mhInspection.ChimneyClearOpening = nodePart.NOP_Exit;
            // Formatted with at least one integer digit and exactly two decimals in the current
            // culture, so 0.5 gives "0.50" and 12 gives "12.00". A missing depth becomes an empty
            // string rather than null.
            mhInspection.ChimneyDepth = nodePart.NOP_DepthTo.HasValue
                ? nodePart.NOP_DepthTo.Value.ToString("#0.00")
                : string.Empty;
            mhInspection.ChimneyLiningInterior = ExportConverter.MapNodeLiningToLabel(nodePart.NOP_Lining);
            mhInspection.ChimneyLiningExterior = ExportConverter.MapNodeLiningToLabel(nodePart.NOP_Lining2);
        }

        /// <summary>
        /// Cone fields come from the first TAP part; the depth goes through ToImperialFormat with
        /// the record's flag, unlike the rounded wall depth and the fixed-format chimney depth.
        /// </summary>
        private void MapValuesFromTap(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
            var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TAP");
            if( nodePart == null)
                return;

            mhInspection.ConeType = ExportConverter.MapConeTypeToLabel(nodePart.NOP_Concentricity);
            mhInspection.ConeMaterial = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material);
            mhInspection.ConeDepth = ExportConverter.ToImperialFormat(nodePart.NOP_DepthTo, mhInspection.IsImperial);
            mhInspection.ConeLiningInterior = ExportConverter.MapNodeLiningToLabel(nodePart.NOP_Lining);
            mhInspection.ConeLiningExterior = ExportConverter.MapNodeLiningToLabel(nodePart.NOP_Lining2);
        }

        /// <summary>
        /// Adjustment ring type, condition flags, height and material come from the first TOP part;
        /// the height follows the record's imperial flag.
        /// </summary>
        private void MapValuesFromTop(Guid insNodeFk, MacpInspectionsV6 mhInspection)
        {
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TOP");
			if( nodePart == null)
				return;

			mhInspection.AdjustmentRingType = ExportConverter.MapAdjustmentRingTypeToLabel(nodePart.NOP_PartType);
			mhInspection.RingConditionSound = nodePart.V_NOP_RingConditionSound;
			mhInspection.RingConditionCracked = nodePart.V_NOP_RingConditionCracked;
			mhInspection.RingConditionBroken = nodePart.V_NOP_RingConditionBroken;
			mhInspection.RingConditionCorroded = nodePart.V_NOP_RingConditionCorroded;
			mhInspection.RingConditionLeaking = nodePart.V_NOP_RingConditionLeaking;
			mhInspection.RingConditionPoorInstall = nodePart.V_NOP_RingConditionPoorInstall;
			mhInspection.AdjustmentRingHeight = ExportConverter.ToImperialFormat(nodePart.NOP_Height, mhInspection.IsImperial);
			mhInspection.AdjustmentRingMaterial = ExportConverter.MapNodeMaterialToLabel(nodePart.NOP_Material);
        }

        /// <summary>
        /// Copies location, use, surface, depth and position fields from the node whose OBJ_PK
        /// equals the inspection's node key. When no such node exists, nothing is set here and the
        /// part mappers still run on the key.
        /// </summary>
        private void MapValuesFromNode(NODINSP nodeInspection, MacpInspectionsV6 mhInspection, bool isImperial)
        {
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeInspection.INS_Node_FK);
            if (node != null)
            {
                mhInspection.Owner = node.OBJ_Ownership;
                mhInspection.DrainageArea = node.OBJ_Drainage;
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
                mhInspection.Customer = node.OBJ_Spare10;
                mhInspection.AdditionalComponentInfo = node.OBJ_Memo;
                mhInspection.CoordinateSystem = node.OBJ_Geo_ProcessDescription;
                mhInspection.GpsAccuracy = ExportConverter.MapGpsAccuracyToLabel(node.OBJ_Geo_PositionAccuracy);

                // Only the year part of each date is exported, as text; a missing date leaves the
                // field unset.
                if (node.OBJ_ConstructionDate != null)
                    mhInspection.YearBuilt = node.OBJ_ConstructionDate.Value.Year.ToString();
                if (node.OBJ_RenewDate != null)
                    mhInspection.YearRenewed = node.OBJ_RenewDate.Value.Year.ToString();
                // Each depth is rounded under the detail_n section with its own column name.
                mhInspection.RimToInvert = ExportConverter.RoundDecimal(node.OBJ_DepthToInvert, _template,"detail_n", "OBJ_DepthToInvert");
                mhInspection.GradeToInvert = ExportConverter.RoundDecimal(node.OBJ_GradeToInvert, _template,"detail_n", "OBJ_GradeToInvert");
                mhInspection.RimToGrade = ExportConverter.RoundDecimal(node.OBJ_RimToGrade, _template,"detail_n", "OBJ_RimToGrade");
                // Northing takes the Y coordinate and Easting the X; each is set only when
                // present, so the nullable V6 fields stay null rather than zero.
                if (node.V_OBJ_Shape_WKT_Y != null)
                    mhInspection.Northing = (decimal)node.V_OBJ_Shape_WKT_Y.Value;
                if (node.V_OBJ_Shape_WKT_X != null)
                    mhInspection.Easting = (decimal)node.V_OBJ_Shape_WKT_X.Value;
                if (node.V_OBJ_Shape_WKT_Z != null)
                    mhInspection.Elevation = (decimal)node.V_OBJ_Shape_WKT_Z.Value;

            }
        }

        /// <summary>
        /// Returns null for a missing id without searching, and also when no operator has that key.
        /// </summary>
        private OPERATOR GetOperator(Guid? operatorId)
        {
            if (!operatorId.HasValue) return null;
            return m_model.Operators.FirstOrDefault(f => f.OP_PK == operatorId.Value);
        }

        /// <summary>
        /// An explicit INS_IsImperial wins in both directions, so false stays false even with a
        /// matching template. Only when it is unset can the two fixed template ids below make the
        /// result true; any other template, or none, gives false.
        /// </summary>
        private bool CheckIsImerial(NODINSP nodeInspection)
        {
            if (nodeInspection.INS_IsImperial.HasValue)
                return nodeInspection.INS_IsImperial.Value;
            if (nodeInspection.INS_Template_REF != null)
            {
                if (nodeInspection.INS_Template_REF == Guid.Parse("5BD6104D-A405-4B39-A547-99AEDA149D30") ||
                    nodeInspection.INS_Template_REF == Guid.Parse("58F43110-8B9E-4E64-BFA9-AD1DC48BE80F"))
                    return true;
            }

            return false;
        }
    }
}
