/*
 * Builds the data model for a work order "Verfahren" report. PrepareDataSet reads the method
 * positions and the cost rows of the current work order and attaches the section and node keys of
 * each position's referenced object. It then sorts each cost into a list chosen by COST_Type.
 * SetDataBinding passes that model to a combit ObjectDataProvider. m_model is only created in
 * PrepareDataSet, so that method has to run before SetDataBinding or the provider is given null.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.Reporting.DataProviders;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports
{
    public class WorkOrderVerfahren : BaseReport
    {
        /// <summary>
        /// Root object for data binding. It is null until PrepareDataSet creates it, and each call
        /// replaces it.
        /// </summary>
        private WorkOrderVerfahrenModel m_model;

        /// <summary>
        /// Get-only and assigned once in the constructor. Both database queries filter on this work
        /// order id.
        /// </summary>
        Guid CurrentWorkOrderId { get; }

        public WorkOrderVerfahren(string reportFile, ReportObjectAndInspection objectAndInspection, Guid currentWorkOrderId)
            : base(reportFile, objectAndInspection)
        {
            CurrentWorkOrderId = currentWorkOrderId;
            m_objectAndInspection = objectAndInspection;
        }
        #region general functions

        protected override string GetPreviewFileStart()
        {
            return "PreviewVerfahrenWorkOrder";
        }

        /// <summary>
        /// Participants come from the job-level helper rather than from the base implementation.
        /// </summary>
        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        /// <summary>
        /// The standard name comes from the default section inspection standard in the print
        /// settings.
        /// </summary>
        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        protected override void SetDataBinding()
        {
            // RootTableName and DataMember are both set to m_LLDataBindingDataMember, so the
            // provider's root table and the report's data member match. AsFields offers the root
            // object's properties as fields.
            ObjectDataProvider dataProvider = new(m_model) { RootTableName = m_LLDataBindingDataMember };
            m_LL.DataSource = dataProvider;
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        private List<JOBPOS> GetMethodPositions()
        {
            // Keeps positions of this work order that have a single-method reference and are not
            // deleted. ToList materializes them so the per-cost lookups below run in memory.
            var methodPositions = m_printSettings.ProjectDatabase.Entity.JOBPOS.Where(t => t.POS_JobVariant_FK == CurrentWorkOrderId && t.POS_SingleMethod_REF != null && t.POS_Deleted == null).ToList();
            return methodPositions;
        }

        private List<JOBPOSCOST> GetJobPosCosts()
        {
            // This loads all non-deleted cost rows whose position belongs to the current work
            // order. Rows whose COST_JobPos_FK matches none of the method positions still reach
            // the report, just without section or manhole fields.
            var entity = m_printSettings.ProjectDatabase.Entity;
            // The position check here tests only the work order id, not POS_SingleMethod_REF or
            // POS_Deleted. Costs under positions that GetMethodPositions drops are therefore still
            // loaded, and that is why some costs find no match later.
            return entity.JOBPOSCOST.Where(t => t.COST_Deleted == null && entity.JOBPOS.Any(p => p.POS_PK == t.COST_JobPos_FK && p.POS_JobVariant_FK == CurrentWorkOrderId)).ToList();
        }

        protected override void PrepareDataSet()
        {
            // A fresh model is built from the project for every call, so nothing from an earlier
            // run carries over.
            this.m_model = new WorkOrderVerfahrenModel(this.GetProject());
            var methodPositions = GetMethodPositions();
            var jobPosCosts = GetJobPosCosts();

            // This sequence is not deduplicated and may hold nulls from positions without an
            // object. Because it is a LINQ Select, it is evaluated lazily by the helper.
            var uniqueObjs = methodPositions.Select(f => f.POS_Object_REF);

            // The result is used as a dictionary keyed by object id. Each entry supplies Section,
            // UpperNode and LowerNode.
            var workOrderObjects = WorkOrderHelper.GetWorkOrderByReferencedObjects(m_printSettings.ProjectDatabase, uniqueObjs);

            foreach (var cost in jobPosCosts)
            {
                // One content row is created for every cost, whether or not a position or object
                // is found for it.
                var content = new VerfahrenContentModel();
                content.CopyProperties(cost);
                // Linear search per cost, so the work grows with costs times positions. A cost
                // whose position was filtered out gets null here and keeps only its cost data.
                var jp = methodPositions.FirstOrDefault(j => j.POS_PK == cost.COST_JobPos_FK);
                if (jp != null)
                {
                    if (jp.POS_Object_REF.HasValue)
                    {
                        // ContainsKey guards the indexer, so an object missing from the helper's
                        // result skips enrichment instead of throwing KeyNotFoundException.
                        if (workOrderObjects.ContainsKey(jp.POS_Object_REF.Value))
                        {
                            var obj = workOrderObjects[jp.POS_Object_REF.Value];
                            // The section is applied after the cost. The null-conditional access
                            // gives a null node key when the upper or lower node is absent.
                            content.CopyProperties(obj.Section);
                            content.NodeFromKey = obj.UpperNode?.OBJ_Key;
                            content.NodeToKey = obj.LowerNode?.OBJ_Key;
                        }
                    }
                }
                // The match is exact and case-sensitive. For example, "SHL" goes to
                // VerfahrenContent_SHL, while "shl" or a null type falls to default and ends up in
                // VerfahrenContent.
                switch (cost.COST_Type)
                {
                    case "SHL":
                        m_model.VerfahrenContent_SHL.Add(content);
                        break;
                    case "QUL":
                        m_model.VerfahrenContent_QUL.Add(content);
                        break;
                    case "KT":
                        m_model.VerfahrenContent_KT.Add(content);
                        break;
                    case "EDS":
                        m_model.VerfahrenContent_EDS.Add(content);
                        break;
                    case "QL":
                        m_model.VerfahrenContent_QL.Add(content);
                        break;
                    case "HA":
                        m_model.VerfahrenContent_HA.Add(content);
                        break;
                    case "KL":
                        m_model.VerfahrenContent_KL.Add(content);
                        break;
                    case "UV":
                        m_model.VerfahrenContent_UV.Add(content);
                        break;
                    case "CP":
                        m_model.VerfahrenContent_CP.Add(content);
                        break;
                    case "HS":
                        m_model.VerfahrenContent_HS.Add(content);
                        break;
                    case "HUT":
                        m_model.VerfahrenContent_HUT.Add(content);
                        break;
                    case "UKN":
                        m_model.VerfahrenContent_UKN.Add(content);
                        break;
                    default:
                        m_model.VerfahrenContent.Add(content);
                        break;
                }
            }
        }
        #endregion

        #region report model
        /// <summary>
        /// Root of the report's data. All 13 lists are created in the constructor, so a category
        /// with no costs is an empty list rather than null.
        /// </summary>
        protected class WorkOrderVerfahrenModel : WCEntityObjectBase
        {
            public WorkOrderVerfahrenModel(PROJECT project)
            {
                this.CopyProperties(project);
                VerfahrenContent = new List<VerfahrenContentModel>();
                VerfahrenContent_SHL = new List<VerfahrenContentModel>();
                VerfahrenContent_QUL = new List<VerfahrenContentModel>();
                VerfahrenContent_KT = new List<VerfahrenContentModel>();
                VerfahrenContent_EDS = new List<VerfahrenContentModel>();
                VerfahrenContent_QL = new List<VerfahrenContentModel>();
                VerfahrenContent_HA = new List<VerfahrenContentModel>();
                VerfahrenContent_KL = new List<VerfahrenContentModel>();
                VerfahrenContent_UV = new List<VerfahrenContentModel>();
                VerfahrenContent_CP = new List<VerfahrenContentModel>();
                VerfahrenContent_HS = new List<VerfahrenContentModel>();
                VerfahrenContent_HUT = new List<VerfahrenContentModel>();
                VerfahrenContent_UKN = new List<VerfahrenContentModel>();
            }

            #region project
            public string PRJ_Key { get; set; }

            public string PRJ_Path { get; set; }

            public DateTime? PRJ_Date { get; set; }
            #endregion
            #region VerfahrenContent

            /// <summary>
            /// Catch-all list for every COST_Type the switch in PrepareDataSet does not name.
            /// </summary>
            public List<VerfahrenContentModel> VerfahrenContent { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_SHL { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_QUL { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_KT { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_EDS { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_QL { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_HA { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_KL { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_UV { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_CP { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_HS { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_HUT { get; set; }
            public List<VerfahrenContentModel> VerfahrenContent_UKN { get; set; }
            #endregion
        }

        /// <summary>
        /// One flat row per cost. It holds the cost columns, the section columns prefixed OBJ_, and
        /// the two node keys, and it is filled in PrepareDataSet.
        /// </summary>
        protected class VerfahrenContentModel : WCEntityObjectBase
        {
            public Guid COST_PK { get; set; }

            public Guid COST_JobPos_FK { get; set; }

            public string COST_Key { get; set; }

            public string COST_Type { get; set; }

            public string COST_Position { get; set; }

            public string COST_WorkProc { get; set; }

            public string COST_ProductGroup { get; set; }

            public string COST_ItemNo { get; set; }

            public string COST_Text1 { get; set; }

            public string COST_Text2 { get; set; }

            public string COST_Text3 { get; set; }

            public decimal? COST_PurchasePrice { get; set; }

            public decimal? COST_PurchaseDate { get; set; }

            public decimal? COST_Quantity1 { get; set; }

            public decimal? COST_Quantity2 { get; set; }

            public string COST_Unit { get; set; }

            public decimal? COST_Price1 { get; set; }

            public decimal? COST_Price2 { get; set; }

            public decimal? COST_VATRate { get; set; }

            public string COST_Status { get; set; }

            public decimal? COST_Discount { get; set; }

            public bool? COST_FixedPrice { get; set; }

            public bool? COST_WithEasyOfUse { get; set; }

            public bool? COST_CarriagePaid { get; set; }

            public string COST_RevenueAccount { get; set; }

            public decimal? COST_RevenuePrice { get; set; }

            public decimal? COST_RevenueMargin { get; set; }

            public bool? COST_GoverningPosition { get; set; }

            public Guid? COST_Supplier_REF { get; set; }

            public string COST_SupplierReference { get; set; }

            public int? COST_OnStock { get; set; }

            public DateTime? COST_LastUsed { get; set; }

            public DateTime? COST_OrderDate { get; set; }

            public string COST_Container { get; set; }

            public decimal? COST_Percentage { get; set; }

            public string COST_Charge { get; set; }

            public decimal? COST_InletMeasurement { get; set; }

            public DateTime? COST_DurableIsDate { get; set; }

            public DateTime? COST_DurableToDate { get; set; }

            public string COST_PotLifeIs { get; set; }

            public string COST_PotlifeTo { get; set; }

            public decimal? COST_MatDurableIs { get; set; }

            public decimal? COST_MatDurableTo { get; set; }

            public decimal? COST_ResinVolumeIs { get; set; }

            public decimal? COST_ResinVolumeTo { get; set; }

            public decimal? COST_MixRatioIs { get; set; }

            public decimal? COST_MixRatioTo { get; set; }

            public decimal? COST_MixTimeIs { get; set; }

            public decimal? COST_MixTimeTo { get; set; }

            public decimal? COST_StorageTempIs { get; set; }

            public decimal? COST_StorageTempTo { get; set; }

            public decimal? COST_SoilTempIs { get; set; }

            public decimal? COST_SoilTempTo { get; set; }

            public decimal? COST_MatTempIs { get; set; }

            public decimal? COST_MatTempTo { get; set; }

            public decimal? COST_TempProcessIs { get; set; }

            public decimal? COST_TempProcessTo { get; set; }

            public decimal? COST_ChannelTempIs { get; set; }

            public decimal? COST_ChannelTempTo { get; set; }

            public string COST_ProcTimeIs { get; set; }

            public string COST_ProcTimeTo { get; set; }

            public string COST_HardenTimeIs { get; set; }

            public string COST_HardenTimeTo { get; set; }

            public decimal? COST_DockPressureIs { get; set; }

            public decimal? COST_DockPressureTo { get; set; }

            public decimal? COST_ProcPressureIs { get; set; }

            public decimal? COST_ProcPressureTo { get; set; }

            public decimal? COST_InstallPressureIs { get; set; }

            public decimal? COST_InstallPressureTo { get; set; }

            public decimal? COST_WorkPressureIs { get; set; }

            public decimal? COST_WorkPressureTo { get; set; }

            public decimal? COST_OverlappIs { get; set; }

            public decimal? COST_OverlappTo { get; set; }

            public decimal? COST_DrumDistanceIs { get; set; }

            public decimal? COST_DrumDistanceTo { get; set; }

            public decimal? COST_VacuumIs { get; set; }

            public decimal? COST_VacuumTo { get; set; }

            public decimal? COST_HeatingTimeIs { get; set; }

            public decimal? COST_HeatingTimeTo { get; set; }

            public decimal? COST_TractionIs { get; set; }

            public decimal? COST_TractionTo { get; set; }

            public decimal? COST_HumidityIs { get; set; }

            public decimal? COST_HumidityTo { get; set; }

            public decimal? COST_RoughnessIs { get; set; }

            public decimal? COST_RoughnessTo { get; set; }

            public decimal? COST_SurfaceSolidityIs { get; set; }

            public decimal? COST_SurfaceSolidityTo { get; set; }

            public string COST_DocuMatCheckIs { get; set; }

            public string COST_DokuMatCheckTo { get; set; }

            public decimal? COST_DocuTempIs { get; set; }

            public decimal? COST_DocuTempTo { get; set; }

            public decimal? COST_StateRecord { get; set; }

            public string COST_SupplierDelivered { get; set; }

            public string COST_DeliveryNote { get; set; }

            public DateTime? COST_DeliveryDate { get; set; }

            public decimal? COST_DeliveryQuantity { get; set; }

            public string COST_SupplierRemoved { get; set; }

            public string COST_RemoveNote { get; set; }

            public DateTime? COST_RemoveDate { get; set; }

            public decimal? COST_RemoveQuantity { get; set; }

            public long? COST_Control { get; set; }

            public Guid? COST_Equipment_REF { get; set; }

            public Guid? COST_Operator_REF { get; set; }

            public string COST_Memo { get; set; }

            public DateTime? COST_HardenTimeStart { get; set; }

            public DateTime? COST_HardenTimeEnd { get; set; }

            public DateTime? COST_ProcTimeStart { get; set; }

            public DateTime? COST_ProcTimeEnd { get; set; }

            public DateTime? COST_MixTimeStart { get; set; }

            public DateTime? COST_MixTimeEnd { get; set; }

            public DateTime? COST_PotLifeStart { get; set; }

            public DateTime? COST_PotLifeEnd { get; set; }

            public DateTime? COST_HeatingTimeStart { get; set; }

            public DateTime? COST_HeatingTimeEnd { get; set; }

            public DateTime? COST_SiteTimeStart { get; set; }

            public DateTime? COST_SiteTimeEnd { get; set; }

            public int? COST_SortOrder { get; set; }

            public decimal? COST_SysData { get; set; }

            /// <summary>
            /// Rows loaded by GetJobPosCosts are filtered on COST_Deleted == null, so this property
            /// stays null for them unless a copy step sets it.
            /// </summary>
            public DateTime? COST_Deleted { get; set; }

            public DateTime? COST_TimeStamp { get; set; }

            public bool? V_COST_DoMillCut { get; set; }

            public bool? V_COST_GWEntry { get; set; }

            public bool? V_COST_PackingOK { get; set; }

            public bool? V_COST_PrepareSoil { get; set; }

            public bool? V_COST_ManufacturerResin { get; set; }

            public bool? V_COST_DoUVCheck { get; set; }

            public bool? V_COST_Calibration { get; set; }

            public bool? V_COST_DisposeCondensate { get; set; }

            public bool? V_COST_VisualInspection { get; set; }

            public bool? V_COST_FixPoints { get; set; }

            public bool? V_COST_PackageIntact { get; set; }

            public bool? V_COST_RepairDefects { get; set; }

            public bool? V_COST_RepairCorrosion { get; set; }

            public bool? V_COST_WaterSaturation { get; set; }

            public bool? V_COST_BondingBridge { get; set; }

            public bool? V_COST_LightBackgnd { get; set; }

            public bool? V_COST_DoAfterCare { get; set; }

            public bool? V_COST_TensileStrength { get; set; }

            public bool? V_COST_DoGrinding { get; set; }

            /// <summary>
            /// The OBJ_ values and the node keys are set only when a cost's position is found and
            /// its object is in the helper's dictionary; otherwise they keep their defaults.
            /// </summary>
            public string OBJ_Material { get; set; }

            public string OBJ_Shape { get; set; }

            public decimal? OBJ_Size1 { get; set; }

            public decimal? OBJ_Size2 { get; set; }

            public Guid? OBJ_FromNode_REF { get; set; }

            public Guid? OBJ_ToNodeREF { get; set; }

            /// <summary>
            /// Set directly in PrepareDataSet from the upper node's OBJ_Key, and null when there is
            /// no upper node.
            /// </summary>
            public string NodeFromKey { get; set; }

            /// <summary>
            /// Set directly in PrepareDataSet from the lower node's OBJ_Key, and null when there is
            /// no lower node.
            /// </summary>
            public string NodeToKey { get; set; }

            public string OBJ_Key { get; set; }

            public string OBJ_City { get; set; }

            public string OBJ_Street { get; set; }
        }
        #endregion
    }
}
