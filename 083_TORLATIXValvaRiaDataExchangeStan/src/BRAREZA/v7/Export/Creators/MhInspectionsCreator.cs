/*
 * Builds the export's manhole inspection records by turning each node inspection in the source
 * model into one MacpInspection and adding it to the standard model's Inspections list. Build
 * walks the inspections in order and fills each record in stages: operator, customer and unit
 * system first, then plain copies, then the job, the node and each typed node part (cover,
 * chimney, top, cone, wall, bench, channel, steps, insert, frame). The imperial flag is worked out
 * once per inspection and set on the record before the part mappers run, because several of them
 * read it back from the record to format sizes. Once the record is stored, the condition,
 * connection, custom-field and rating creators are called with the source key and the new id so
 * their rows can point back to it.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators
{
	/// <summary>
	/// Holds the source model, the target model and four child creators that share both models, so
	/// one instance serves a whole export.
	/// </summary>
	public class MhInspectionsCreator
	{
		/// <summary>
		/// Level codes returned by GetInspectionLevel; only these two strings are ever produced.
		/// </summary>
		private const string LEVEL1 = "1";
		private const string LEVEL2 = "2";
		private readonly ValvariaModelExport m_model;
		private readonly MACP7Model m_standardModel;

		/// <summary>
		/// Child creators built once in the constructor and reused for every inspection; each Build
		/// call adds rows for a single inspection id.
		/// </summary>
		private readonly MhConditionsCreator m_conditionsCreator;
		private readonly MhConnectionsCreator m_ConnectionsCreator;
		private readonly MhCustomFieldsCreator m_CustomFieldsCreator;
		private readonly MhRatingsCreator m_RatingCreator;

		/// <summary>
		/// Only the conditions creator receives the exchange context; the other three get just the
		/// two models.
		/// </summary>
		public MhInspectionsCreator(ValvariaModelExport mModel, MACP7Model mStandardModel, DataExchangeContext context)
		{
			m_model = mModel;
			m_standardModel = mStandardModel;
			m_conditionsCreator = new MhConditionsCreator(m_model, m_standardModel, context);
			m_ConnectionsCreator = new MhConnectionsCreator(m_model, m_standardModel);
			m_CustomFieldsCreator = new MhCustomFieldsCreator(m_model, mStandardModel);
			m_RatingCreator = new MhRatingsCreator(m_model, m_standardModel);
		}

		/// <summary>
		/// Produces one record per entry in m_model.NodeInspections, in enumeration order; an empty
		/// list adds nothing and calls no child creator.
		/// </summary>
		public void Build(WCTemplate wcTemplate)
		{
			// Ids are local to this call and start at 1, so the first inspection gets 1, the
			// second 2, and so on; a second Build call would number from 1 again.
			var gId = 1;
			foreach (var nodeInspection in m_model.NodeInspections)
			{
				var mhInspection = new MacpInspection { InspectionId = gId++ };

				// The operator is optional: with no reference or no matching operator, SurveyedBy
				// and CertificateNumber stay unset.
				var op = GetOperator(nodeInspection.INS_Operator_REF);

				if (op is not null)
				{
					mhInspection.SurveyedBy = op.OP_Key;
					mhInspection.CertificateNumber = op.OP_CertificateNo;
				}

				// Computed before any mapping because the record's IsImperial, and the flag passed
				// to MapValuesFromNode and the child creators, all come from this one value.
				var isImperial = CheckIsImerial(nodeInspection);

				mhInspection.ReviewedBy = nodeInspection.INS_ReviewedBy;
				mhInspection.ReviewerCertificateNumber = nodeInspection.INS_ReviewerCertificateNumber;

				mhInspection.Customer = GetCustomer(nodeInspection);
				mhInspection.SheetNumber = nodeInspection.INS_SheetNumber;
				mhInspection.InspectionDate = nodeInspection.INS_StartDate;
				mhInspection.InspectionTime = nodeInspection.INS_StartTime;
				mhInspection.MediaLabel = nodeInspection.INS_VideoRef;
				mhInspection.Purpose = nodeInspection.INS_Purpose;
				mhInspection.Weather = nodeInspection.INS_Weather;
				mhInspection.AdditionalInfo = nodeInspection.INS_Memo;
				mhInspection.InflowPotentialFromRunoff = nodeInspection.INS_RunOff;
				mhInspection.InspectionStatus = nodeInspection.INS_ProcessingState;
				mhInspection.EvidenceSurcharge = nodeInspection.INS_EvidenceSurcharge;
				// Must be assigned before the MapValuesFrom calls below, since the wall, cone,
				// top, frame and cover mappers read mhInspection.IsImperial rather than taking a
				// parameter.
				mhInspection.IsImperial = isImperial;
				mhInspection.ConsequenceOfFailure = nodeInspection.INS_ConsequenceOfFailure;
				mhInspection.PreCleaning = nodeInspection.INS_CleanedMethod;
				mhInspection.DateCleaned = nodeInspection.INS_CleanedDate;

				// Pressure is always written with three decimals whatever the unit system, e.g.
				// 2.5 becomes "2.500"; a null pressure leaves PressureValue unset.
				if (nodeInspection.INS_Pressure != null) mhInspection.PressureValue = nodeInspection.INS_Pressure.Value.ToString("#0.000");
				mhInspection.InspectionLevel = GetInspectionLevel(nodeInspection.INS_Template_REF);

				// Each mapper looks up its own related row and quietly leaves fields unset when
				// nothing matches, so an inspection with no job, node or parts still produces a
				// record.
				MapValuesFromJob(nodeInspection, mhInspection);
				MapValuesFromNode(nodeInspection, mhInspection, isImperial);
				// Node parts are found by the inspection's node key plus a three-letter type code,
				// and only the first part of each type is used if a node has several.
				MapValuesFromCov(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromSha(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromTop(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromTap(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromCha(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromBen(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromChn(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromAcc(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromIns(nodeInspection.INS_Node_FK, mhInspection);
				MapValuesFromFra(nodeInspection.INS_Node_FK, mhInspection);

				// The record is stored before the child creators run; each of them receives the
				// source key INS_PK to find its own rows and the new InspectionId to link them.
				m_standardModel.Inspections.Add(mhInspection);

				m_conditionsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId, isImperial);
				m_ConnectionsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId, isImperial);
				m_CustomFieldsCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId, wcTemplate);
				m_RatingCreator.Build(nodeInspection.INS_PK, mhInspection.InspectionId);
			}
		}

		/// <summary>
		/// Returns the key of the participant set as the inspection's customer.
		/// </summary>
		/// <param name="nodeInspection">Node inspection record.</param>
		/// <returns>Customer participant key.</returns>
		private string GetCustomer(NODINSP nodeInspection)
		{
			// Yields null when no participant's key matches the inspection's customer reference,
			// so Customer is left empty rather than throwing.
			return m_model.Participants.FirstOrDefault(f => f.P_PK == nodeInspection.V_INS_Customer)?.P_Key;
		}

		/// <summary>
		/// Convert inspection level according to ValvaRia template.
		/// </summary>
		/// <param name="insTemplateRef">Inspection template id</param>
		/// <returns>"1" or "2"</returns>
		private string GetInspectionLevel(Guid? insTemplateRef)
		{
			if (!insTemplateRef.HasValue) return LEVEL1;
			// Only these two template ids map to level 2; every other template id falls through to
			// level 1. The first of them is also one of the templates CheckIsImerial counts as
			// imperial.
			if (
				insTemplateRef.Value == new Guid("58F43110-8B9E-4E64-BFA9-AD1DC48BE80F")
				|| insTemplateRef.Value == new Guid("533BBEDB-E5FE-446A-A8E6-C708CE8CCB09"))
				return LEVEL2;
			return LEVEL1;
		}

		/// <summary>
		/// A missing job leaves WorkOrder, Project and PoNumber null through the null-conditional
		/// reads.
		/// </summary>
		private void MapValuesFromJob(NODINSP nodeInspection, MacpInspection mhInspection)
		{
			var job = m_model.Jobs.FirstOrDefault(f => f.JOB_PK == nodeInspection.INS_Job_FK);
			mhInspection.WorkOrder = job?.JOB_Number;
			mhInspection.Project = job?.JOB_Description;
			mhInspection.PoNumber = job?.JOB_ContractNumber;
		}

		private void MapValuesFromAcc(Guid insNodeFk, MacpInspection mhInspection)
		{
			// Steps data is copied as stored, without any unit formatting.
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "ACC");
			if (nodePart is null) return;

			mhInspection.StepNumber = nodePart.NOP_Steps;
			mhInspection.StepMaterial = nodePart.NOP_StepsMaterial;
		}

		private void MapValuesFromChn(Guid insNodeFk, MacpInspection mhInspection)
		{
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHN");
			if (nodePart is null) return;

			mhInspection.ChannelInstalled = nodePart.NOP_ChannelInstalled;
			mhInspection.ChannelMaterial = nodePart.NOP_Material;
			mhInspection.ChannelType = nodePart.NOP_InsertType;
			mhInspection.ChannelExposure = nodePart.NOP_Exposures;
			// The numeric condition is turned into a label by ExportConverter; the same conversion
			// is used for bench, wall, cone and chimney conditions.
			mhInspection.ChannelCondition = ExportConverter.MapConditionToLabel(nodePart.NOP_Condition);
		}

		private void MapValuesFromBen(Guid insNodeFk, MacpInspection mhInspection)
		{
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "BEN");
			if (nodePart is null) return;

			mhInspection.BenchPresent = nodePart.NOP_BenchPresent;
			mhInspection.BenchMaterial = nodePart.NOP_Material;
			mhInspection.BenchLining = nodePart.NOP_Lining;
			mhInspection.BenchCondition = ExportConverter.MapConditionToLabel(nodePart.NOP_Condition);
		}

		private void MapValuesFromCha(Guid insNodeFk, MacpInspection mhInspection)
		{
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "CHA");
			if (nodePart is null) return;

			// Wall diameter stays a decimal and is rounded to 1 place when imperial and to a whole
			// number otherwise; Math.Round on decimal rounds half to even, so 48.25 becomes 48.2
			// and 1200.5 becomes 1200.
			mhInspection.WallDiam = nodePart.NOP_Size1 == null
				? (decimal?)null
				: Math.Round(nodePart.NOP_Size1.Value, mhInspection.IsImperial ? 1 : 0);
			mhInspection.WallBySize = nodePart.NOP_Size2;
			mhInspection.WallMaterial = nodePart.NOP_Material;
			// Wall and cone depths use the two-decimal metric format, unlike most frame and cover
			// sizes, which use the whole-number metric format.
			mhInspection.WallDepth = UseImperialFormatWithFloatingPoint(nodePart.NOP_DepthTo, mhInspection.IsImperial);

			mhInspection.WallLiningInterior = nodePart.NOP_Lining;
			mhInspection.WallLiningExterior = nodePart.NOP_Lining2;
			mhInspection.WallCondition = ExportConverter.MapConditionToLabel(nodePart.NOP_Condition);
		}

		private void MapValuesFromTap(Guid insNodeFk, MacpInspection mhInspection)
		{
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TAP");
			if (nodePart is null) return;

			mhInspection.ConeType = nodePart.NOP_InsertType;
			mhInspection.ConeMaterial = nodePart.NOP_Material;
			mhInspection.ConeDepth = UseImperialFormatWithFloatingPoint(nodePart.NOP_DepthTo, mhInspection.IsImperial);
			mhInspection.ConeLiningInterior = nodePart.NOP_Lining;
			mhInspection.ConeLiningExterior = nodePart.NOP_Lining2;
			mhInspection.ConeCondition = ExportConverter.MapConditionToLabel(nodePart.NOP_Condition);
		}

		private void MapValuesFromTop(Guid insNodeFk, MacpInspection mhInspection)
		{
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "TOP");
			if (nodePart is null) return;

			mhInspection.AdjustmentRingType = nodePart.NOP_PartType;
			mhInspection.AdjustmentRingMaterial = nodePart.NOP_Material;
			mhInspection.RingConditionSound = nodePart.V_NOP_RingConditionSound;
			mhInspection.RingConditionCracked = nodePart.V_NOP_RingConditionCracked;
			mhInspection.RingConditionBroken = nodePart.V_NOP_RingConditionBroken;
			mhInspection.RingConditionCorroded = nodePart.V_NOP_RingConditionCorroded;
			mhInspection.RingConditionLeaking = nodePart.V_NOP_RingConditionLeaking;
			mhInspection.RingConditionPoorInstall = nodePart.V_NOP_RingConditionPoorInstall;
			// Ring height is formatted through UseImperialFormat, so 12.46 becomes "12" in metric
			// and "12.5" in imperial.
			mhInspection.AdjustmentRingHeight = UseImperialFormat(nodePart.NOP_Height, mhInspection.IsImperial);
		}

		private void MapValuesFromIns(Guid insNodeFk, MacpInspection mhInspection)
		{
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "INS");
			// With no insert part, CoverInsertType is set to "N" explicitly, while the insert
			// condition flags stay unset.
			if (nodePart is null)
			{
				mhInspection.CoverInsertType = "N";
				return;
			}

			mhInspection.CoverInsertType = nodePart.NOP_InsertType;
			mhInspection.InsertConditionSound = nodePart.V_NOP_InsertConditionSound;
			mhInspection.InsertConditionPoorlyFitting = nodePart.V_NOP_InsertConditionPoorlyFitting;
			mhInspection.InsertConditionCracked = nodePart.V_NOP_InsertConditionCracked;
			mhInspection.InsertConditionLeaking = nodePart.V_NOP_InsertConditionLeaking;
			mhInspection.InsertConditionInsertFell = nodePart.V_NOP_InsertConditionInsertFell;
			mhInspection.InsertConditionCorroded = nodePart.V_NOP_InsertConditionCorroded;
		}

		private void MapValuesFromFra(Guid insNodeFk, MacpInspection mhInspection)
		{
			// The frame material is taken from NOP_Material2, not NOP_Material as in the other
			// part mappers.
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "FRA");
			if (nodePart is null) return;

			mhInspection.FrameMaterial = nodePart.NOP_Material2;
			// Offset distance is copied without formatting, while the other frame measurements
			// below are turned into strings by unit.
			mhInspection.FrameOffsetDistance = nodePart.NOP_Height;
			mhInspection.FrameSealInflow = nodePart.NOP_Sealing;
			// Each null measurement stays null instead of becoming an empty string.
			mhInspection.FrameDepth = UseImperialFormat(nodePart.NOP_InvertLevel, mhInspection.IsImperial);
			mhInspection.FrameClearOpenWidth = UseImperialFormat(nodePart.NOP_HoleWidth, mhInspection.IsImperial);
			mhInspection.FrameClearOpenDiam = UseImperialFormat(nodePart.NOP_HoleDia, mhInspection.IsImperial);
			mhInspection.FrameBearingSurfaceDepth = UseImperialFormat(nodePart.NOP_DepthTo, mhInspection.IsImperial);
			mhInspection.FrameBearingSurfaceWidth = UseImperialFormat(nodePart.NOP_Entry, mhInspection.IsImperial);
			mhInspection.FrameConditionSound = nodePart.V_NOP_FrameConditionSound;
			mhInspection.FrameConditionCracked = nodePart.V_NOP_FrameConditionCracked;
			mhInspection.FrameConditionBroken = nodePart.V_NOP_FrameConditionBroken;
			mhInspection.FrameConditionMissing = nodePart.V_NOP_FrameConditionMissing;
			mhInspection.FrameConditionCorroded = nodePart.V_NOP_FrameConditionCorroded;
			mhInspection.FrameConditionCoated = nodePart.V_NOP_FrameConditionCoated;
			mhInspection.SealConditionSound = nodePart.V_NOP_SealConditionSound;
			mhInspection.SealConditionCracked = nodePart.V_NOP_SealConditionCracked;
			mhInspection.SealConditionLoose = nodePart.V_NOP_SealConditionLoose;
			mhInspection.SealConditionOffset = nodePart.V_NOP_SealConditionOffset;
			mhInspection.SealConditionMissing = nodePart.V_NOP_SealConditionMissing;
		}

		private void MapValuesFromCov(Guid insNodeFk, MacpInspection mhInspection)
		{
			// Cover flags and hole data are copied directly; only the five size and bearing values
			// further down go through unit formatting.
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "COV");
			if (nodePart is null) return;

			mhInspection.CoverShape = nodePart.NOP_Shape;
			mhInspection.CoverMaterial = nodePart.NOP_Material;
			mhInspection.CoverTypeSolid = nodePart.V_NOP_CoverTypeSolid;
			mhInspection.CoverTypeVented = nodePart.V_NOP_CoverTypeVented;
			mhInspection.CoverTypeGasketed = nodePart.V_NOP_CoverTypeGasketed;
			mhInspection.CoverTypeBolted = nodePart.V_NOP_CoverTypeBolted;
			mhInspection.CoverTypeInnerCover = nodePart.V_NOP_CoverTypeInnerCover;
			mhInspection.CoverTypeLocking = nodePart.V_NOP_CoverTypeLocking;
			mhInspection.CoverTypeHatchSingle = nodePart.V_NOP_CoverTypeHatchSingle;
			mhInspection.CoverTypeHatchDouble = nodePart.V_NOP_CoverTypeHatchDouble;
			mhInspection.CoverTypeLamphole = nodePart.V_NOP_CoverTypeLamphole;
			mhInspection.CoverTypeRemovableCenter = nodePart.V_NOP_CoverTypeRemovableCenter;
			mhInspection.HoleDiameter = nodePart.NOP_HoleSize;
			mhInspection.HoleNumber = nodePart.NOP_Number;
			mhInspection.CoverFrameFit = nodePart.NOP_FrameFit;
			mhInspection.CoverConditionSound = nodePart.V_NOP_CoverConditionSound;
			mhInspection.CoverConditionCracked = nodePart.V_NOP_CoverConditionCracked;
			mhInspection.CoverConditionBroken = nodePart.V_NOP_CoverConditionBroken;
			mhInspection.CoverConditionCorroded = nodePart.V_NOP_CoverConditionCorroded;
			mhInspection.CoverConditionBoltsMissing = nodePart.V_NOP_CoverConditionBoltsMissing;
			mhInspection.CoverConditionMissing = nodePart.V_NOP_CoverConditionMissing;
			mhInspection.CoverConditionRestraintMissing = nodePart.V_NOP_CoverConditionRestraintMissing;
			mhInspection.CoverConditionRestraintDefective = nodePart.V_NOP_CoverConditionRestraintDefective;
			// The bearing, size and centre-cover values all use UseImperialFormat, giving whole
			// numbers in metric and one decimal in imperial.
			mhInspection.CoverBearingSurfaceWidth = UseImperialFormat(nodePart.NOP_BearingWidth, mhInspection.IsImperial);
			mhInspection.CoverBearingSurfaceDia = UseImperialFormat(nodePart.NOP_BearingDia, mhInspection.IsImperial);
			mhInspection.CoverSize = UseImperialFormat(nodePart.NOP_Size1, mhInspection.IsImperial);
			mhInspection.CoverSizeWidth = UseImperialFormat(nodePart.NOP_Size2, mhInspection.IsImperial);
			mhInspection.CenterCoverSize = UseImperialFormat(nodePart.NOP_CenterCoverSize, mhInspection.IsImperial);
		}

		private void MapValuesFromSha(Guid insNodeFk, MacpInspection mhInspection)
		{
			var nodePart = m_model.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == insNodeFk && f.NOP_Type == "SHA");
			// With no chimney part, ChimneyPresent is set to "N" explicitly, while the other
			// chimney fields stay unset.
			if (nodePart is null)
			{
				mhInspection.ChimneyPresent = "N";
				return;
			}

			// Presence is read from NOP_BenchPresent on the chimney part.
			mhInspection.ChimneyPresent = nodePart.NOP_BenchPresent;
			mhInspection.ChimneyMaterial1 = nodePart.NOP_Material;
			mhInspection.ChimneyMaterial2 = nodePart.NOP_Material2;
			mhInspection.ChimneyInI = nodePart.NOP_InsertType;
			mhInspection.ChimneyClearOpening = nodePart.NOP_Exit;
			// Chimney depth always gets two decimals regardless of the unit flag, e.g. 1.5 becomes
			// "1.50", and unlike the other depth fields a missing value becomes an empty string
			// rather than null.
			mhInspection.ChimneyDepth = nodePart.NOP_DepthTo.HasValue ? nodePart.NOP_DepthTo.Value.ToString("#0.00") : string.Empty;
			mhInspection.ChimneyLiningInterior = nodePart.NOP_Lining;
			mhInspection.ChimneyLiningExterior = nodePart.NOP_Lining2;
			mhInspection.ChimneyCondition = ExportConverter.MapConditionToLabel(nodePart.NOP_Condition);
		}

		private void MapValuesFromNode(NODINSP nodeInspection, MacpInspection mhInspection, bool isImperial)
		{
			// Matches the node by the inspection's node key; if none is found, every node-derived
			// field is left unset.
			var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeInspection.INS_Node_FK);
			if (node is not null)
			{
				mhInspection.Owner = node.OBJ_Ownership;
				mhInspection.DrainageArea = node.OBJ_Drainage;
				mhInspection.Street = node.OBJ_Street;
				mhInspection.City = node.OBJ_City;
				mhInspection.LocationDetails = node.OBJ_Locality;
				mhInspection.ManholeNumber = node.OBJ_Key;
				mhInspection.MhUse = node.OBJ_Usage;
				mhInspection.Category = node.OBJ_Importance;
				mhInspection.LocationCode = node.OBJ_Situation;
				mhInspection.SurfaceTypeAsphalt = node.V_OBJ_SurfaceTypeAsphalt;
				mhInspection.SurfaceTypeConcretePavement = node.V_OBJ_SurfaceTypeCPavement;
				mhInspection.SurfaceTypeConcreteCollar = node.V_OBJ_SurfaceTypeCCollar;
				mhInspection.SurfaceTypeGrassDirt = node.V_OBJ_SurfaceTypeGrassDirt;
				mhInspection.SurfaceTypeGravel = node.V_OBJ_SurfaceTypeGravel;
				mhInspection.SurfaceTypeOther = node.V_OBJ_SurfaceTypeOther;
				mhInspection.AccessType = node.OBJ_Access;
				mhInspection.AdditionalComponentInfo = node.OBJ_Memo;
				mhInspection.CoordinateSystem = node.OBJ_Geo_ProcessDescription;
				mhInspection.VerticalDatum = node.OBJ_VerticalDatum;
				mhInspection.GpsAccuracy = node.OBJ_Geo_PositionAccuracy;
				// Only the year of each date is exported, as text, e.g. a construction date in
				// 1987 gives "1987"; null dates leave the field unset.
				if (node.OBJ_ConstructionDate != null) mhInspection.YearConstructed = node.OBJ_ConstructionDate.Value.Year.ToString();
				if (node.OBJ_RenewDate != null) mhInspection.YearRenewed = node.OBJ_RenewDate.Value.Year.ToString();
				// The flag parameter is used here, not the record property, though both hold the
				// same value because Build sets IsImperial first.
				mhInspection.RimToInvert = UseImperialFormatWithFloatingPoint(node.OBJ_DepthToInvert, isImperial);
				mhInspection.GradeToInvert = UseImperialFormatWithFloatingPoint(node.OBJ_GradeToInvert, isImperial);
				mhInspection.RimToGrade = UseImperialFormatWithFloatingPoint(node.OBJ_RimToGrade, isImperial);
				mhInspection.RimToGradeExposed = UseImperialFormatWithFloatingPoint(node.OBJ_RimToGradeExposed, isImperial);
				// Northing takes the Y coordinate and Easting the X coordinate, copied as stored.
				mhInspection.Northing = node.V_OBJ_Shape_WKT_Y;
				mhInspection.Easting = node.V_OBJ_Shape_WKT_X;
				mhInspection.Elevation = node.V_OBJ_Shape_WKT_Z;
			}
		}

		/// <summary>
		/// Returns null both when no operator id is given and when no operator has that key; Build
		/// treats both cases the same.
		/// </summary>
		private OPERATOR GetOperator(Guid? operatorId)
		{
			if (!operatorId.HasValue) return null;
			return m_model.Operators.FirstOrDefault(f => f.OP_PK == operatorId);
		}

		/// <summary>
		/// Resolves the unit system in priority order: an explicit INS_IsImperial value wins even
		/// when false, then two specific templates count as imperial, and anything else is metric.
		/// </summary>
		private bool CheckIsImerial(NODINSP nodeInspection)
		{
			if (nodeInspection.INS_IsImperial.HasValue)
				return nodeInspection.INS_IsImperial.Value;

			// Reached only when INS_IsImperial is null; e.g. a null flag with the 5BD6104D
			// template gives true, while any other template gives false.
			if (nodeInspection.INS_Template_REF != null)
				return nodeInspection.INS_Template_REF == new Guid("5BD6104D-A405-4B39-A547-99AEDA149D30")
					   || nodeInspection.INS_Template_REF == new Guid("58F43110-8B9E-4E64-BFA9-AD1DC48BE80F");

			// No flag and no template means metric.
			return false;
		}

		/// <summary>
		/// Formats a measurement for text output, returning null for a missing value so the field
		/// stays absent.
		/// </summary>
		private string UseImperialFormat(decimal? val, bool isImperial)
		{
			if (!val.HasValue) return null;
			// The "#0" patterns keep at least one integer digit, so 0.4 becomes "0" in metric and
			// "0.4" in imperial; 12.46 becomes "12" and "12.5".
			return !isImperial ? val.Value.ToString("#0") : val.Value.ToString("#0.0");
		}

		/// <summary>
		/// Same null rule as UseImperialFormat but with two decimals for metric values.
		/// </summary>
		private string UseImperialFormatWithFloatingPoint(decimal? val, bool isImperial)
		{
			if (!val.HasValue) return null;
			// Metric keeps two decimals and imperial one, so 3.456 becomes "3.46" in metric and
			// "3.5" in imperial.
			return !isImperial ? val.Value.ToString("#0.00") : val.Value.ToString("#0.0");
		}
	}
}
