/*
 * Builds the data model for a project summary report that groups active job positions by job
 * variant and adds section and node data to each position. PrepareDataSet first loads template
 * column sets from the default job and the project into m_printSettings, then PreparePositionsData
 * fills the private _model field. SetDataBinding later hands that same _model to a combit
 * ObjectDataProvider, so it has to run after PrepareDataSet. Each VariantItem holds the positions
 * of one variant, and each VariantPosition merges position values, section values and node keys
 * into one printable row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports.WorkOrderHelper;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
	public class ProjectSummaryPerVariantReport : BaseReportPrefix
	{
		#region Data for reporting		
		/// <summary>
		/// Root object of the report data; its project fields are copied from the PROJECT passed
		/// in, and VariantItems starts empty until PreparePositionsData adds one entry per variant
		/// group.
		/// </summary>
		protected class WorkOrderOverviewModel : TORLATIX.ValvaRia.Database.WCEntityObjectBase
		{
			public string PRJ_Key { get; set; }
			public string PRJ_Path { get; set; }
			public DateTime? PRJ_Date { get; set; }



			public List<VariantItem> VariantItems { get; set; }

			public WorkOrderOverviewModel(PROJECT project)
			{
				VariantItems = new List<VariantItem>();
				CopyProperties(project);
			}
		}

		/// <summary>
		/// One job variant with its job key, variant key and positions; Add only appends, and the
		/// final sort by section key is applied afterwards in PreparePositionsData.
		/// </summary>
		protected class VariantItem : TORLATIX.ValvaRia.Database.WCEntityObjectBase
		{
			public string Job { get; set; }
			public string Variant { get; set; }

			public List<VariantPosition> VariantPositionList { get; set; }

			public VariantItem(string jobName, string variantName)
			{
				Job = jobName;
				Variant = variantName;
				VariantPositionList = new List<VariantPosition>();
			}
			public void Add(VariantPosition varPos)
			{
				VariantPositionList.Add(varPos);
			}
		}

		/// <summary>
		/// Printable row: the fields under JOBPOS are copied from a job position and those under
		/// Section from the referenced section, while the node keys are assigned explicitly.
		/// </summary>
		protected class VariantPosition : TORLATIX.ValvaRia.Database.WCEntityObjectBase
		{
			// JOBPOS
			public decimal? POS_Distance { get; set; }
			public string POS_Position { get; set; }
			public string POS_ItemNo { get; set; }
			public string POS_Text1 { get; set; }
			public string POS_Text2 { get; set; }
			public decimal? POS_Quantity1 { get; set; }
			public decimal? POS_Quantity2 { get; set; }
			public string POS_Unit { get; set; }
			public decimal? POS_Length { get; set; }
			public decimal? POS_Price1 { get; set; }
			public decimal? POS_Total1 { get; set; }
			public decimal? POS_Total2 { get; set; }

			// Section
			public string OBJ_Key { get; set; }
			public decimal? OBJ_Length { get; set; }
			public string OBJ_City { get; set; }
			public string OBJ_Street { get; set; }
			public string OBJ_Material { get; set; }
			public string OBJ_Profile { get; set; }
			public string NodeFromKey { get; set; }
			public string NodeToKey { get; set; }
			public decimal Total { get; set; }


			public VariantPosition()
			{
			}
		}
		#endregion		

		/// <summary>
		/// Set by PreparePositionsData and read by SetDataBinding; it stays null until
		/// PrepareDataSet has run.
		/// </summary>
		private WorkOrderOverviewModel _model;



		public ProjectSummaryPerVariantReport(string reportFile)
			: base(reportFile, null)
		{
		}

		protected override void PrepareDataSet()
		{
			// Section and node column sets are only replaced when a default job exists and it
			// references the matching template.
			var job = GetDefaultJob();
			if (job != null)
			{
				if (job.JOB_DefSectionTpl_REF.HasValue)
				{
					m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(job.JOB_DefSectionTpl_REF.Value);
				}
				if (job.JOB_DefNodeTpl_REF.HasValue)
				{
					m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(job.JOB_DefNodeTpl_REF.Value);
				}
			}

			var project = GetProject();
			// Like the job templates, the project template reference is only read when it is set.
			if (project.PRJ_DefTemplate_REF.HasValue)
			{
				m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL(project.PRJ_DefTemplate_REF.Value);
			}
			PreparePositionsData(project);
		}

		private void PreparePositionsData(PROJECT project)
		{
			_model = new WorkOrderOverviewModel(project);
			// Only positions that are not deleted, have a single method and are not tied to an
			// inspection are used, and they are grouped by variant key; positions without a
			// variant end up together in one group.
			foreach (var groupPositions in m_printSettings.ProjectDatabase.Entity.JOBPOS.Where(x => x.POS_Deleted == null
				&& x.POS_SingleMethod_REF != null
				&& x.POS_Inspection_REF == null).GroupBy(x => x.POS_JobVariant_FK))
			{
				if (groupPositions.Any())
				{
					// The job key comes from the first position of the group only, and a job or
					// variant that cannot be found yields an empty key instead of failing.
					var jobPk = groupPositions.First().POS_Job_FK;
					var jobKey = m_printSettings.ProjectDatabase.Entity.JOB.FirstOrDefault(job => job.JOB_PK == jobPk)?.JOB_Key ?? "";

					var variantPk = groupPositions.Key;
					var variantKey = m_printSettings.ProjectDatabase.Entity.JOBVAR.FirstOrDefault(jv => jv.JV_PK == variantPk)?.JV_Key ?? "";
					var variant = new VariantItem(jobKey, variantKey);

					// Sorting by distance puts positions without a distance first, since LINQ
					// orders a null value before any decimal.
					var positions = groupPositions.OrderBy(t => { return t.POS_Distance; }).ToList();
					var objectPKs = positions.Select(f => { return f.POS_Object_REF; });
					// One lookup per variant maps the referenced object keys to a section and its
					// upper and lower node.
					var helper = GetWorkOrderByReferencedObjects(m_printSettings.ProjectDatabase, objectPKs);

					foreach (var objectPosition in positions)
					{
						var worder = new VariantPosition();
						worder.CopyProperties(objectPosition);
						// A position with no object reference, or whose object is not in the
						// lookup, keeps only its position values, so its section fields and node
						// keys stay null.
						if (objectPosition.POS_Object_REF.HasValue && helper.ContainsKey(objectPosition.POS_Object_REF.Value))
						{
							var item = helper[objectPosition.POS_Object_REF.Value];
							worder.CopyProperties(item.Section);
							worder.NodeFromKey = item.UpperNode?.OBJ_Key;
							worder.NodeToKey = item.LowerNode?.OBJ_Key;
						}
						variant.Add(worder);
					}

					// The final order is by section key and replaces the distance order, but
					// OrderBy is stable: positions at 0 (key B), 2 (key A) and 5 (key B) end up as
					// A at 2, B at 0, B at 5.
					variant.VariantPositionList = variant.VariantPositionList.OrderBy(f => { return f.OBJ_Key; }).ToList();
					_model.VariantItems.Add(variant);
				}
			}
		}

		protected override DataTable GetParticipants(String cType, String tblName)
		{
			return GetParticipantsJob(cType, tblName);
		}

		protected override String GetStandardName()
		{
			return m_printSettings.DefaultSecInspStandard;
		}

		protected override string GetPreviewFileStart()
		{
			// Prefix used to name the preview file of this report.
			return "PreviewOverviewWorkOrder";
		}

		protected override void SetDataBinding()
		{
			// The root table name equals the data member, so the report template finds the model
			// under that name, and AsFields exposes the root object's own properties as fields.
			ObjectDataProvider dataProvider = new ObjectDataProvider(_model) { RootTableName = m_LLDataBindingDataMember };
			m_LL.DataSource = dataProvider;
			m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
			m_LL.DataMember = m_LLDataBindingDataMember;
		}
	}
}
