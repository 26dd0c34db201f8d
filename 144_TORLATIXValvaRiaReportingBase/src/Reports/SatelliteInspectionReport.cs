/*
 * Prints an inspection report for a lateral section by extending the section inspection report
 * with a header for the main object that the lateral joins. PrepareDataSet chooses that main
 * object: if the lateral's to-node is a node record, the header comes from that node and its
 * latest node inspection, otherwise from the parent section and the most recent parent inspection
 * that has an observation referring to this lateral. The header is kept in mainObject, which
 * AddVariablesReport and GetNodeSymbols read, so PrepareDataSet has to run before them. When no
 * inspection is found, an unsaved placeholder inspection keyed "???" is created in memory so the
 * header can still be filled.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using combit.Reporting;
using TORLATIX.Core;
using System.Data;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
	public class SatelliteInspectionReport : SectionInspectionReport
	{
		#region Data for Reporting
		/// <summary>
		/// Header of the main object; kind stays "UNK" until PrepareDataSet sets it to "NOD" or
		/// "SEC".
		/// </summary>
		private MainObjectHeader mainObject;
		#endregion

		public SatelliteInspectionReport(string reportFile, ReportObjectAndInspection objectAndInspection)
			: base(reportFile, objectAndInspection)
		{ }

		#region virtual properties
		protected override string selectedDatabaseFieldColor =>
			m_printSettings.OptGeneral.SelectedLateralDatabaseFieldColor;

		protected override Guid listVariantRef { get { return CoreLib.IntToGuid(2); } }
		#endregion

		protected override void SetPrintingVariables()
		{
			base.SetPrintingVariables();

			bool paperA4 = m_printSettings.PaperA4;
			// Vertical limits of the observation area; only the end position depends on whether A4
			// paper is selected.
			m_observationStartY1 = 98.6M;
			m_observationStartYN = 50.4M;
			m_observationEnd = paperA4 ? 274.5M : 256.5M;
		}

		protected override void PrepareDataSet()
		{
			PrepareDataSet_part1();
			PrepareDataSet_part2(m_objectAndInspection.SectionInspectionID, MainObjectType.Lateral);

			SECTION curLat = m_printSettings.ProjectDatabase.Entity.SECTION.FirstOrDefault(x => x.OBJ_PK == m_objectAndInspection.SectionID);
			// Only a NODE with type "NOD" counts as the lateral's end node; without one the
			// lateral is treated as joining a section.
			NODE end = m_printSettings.ProjectDatabase.Entity.NODE.FirstOrDefault(x => x.OBJ_Type == "NOD" && x.OBJ_PK == curLat.OBJ_ToNode_REF);

			bool exist = (end != null);
			mainObject = new MainObjectHeader();
			mainObject.kind = exist ? "NOD" : "SEC";
			mainObject.OBJ_Project_FK = m_printSettings.ProjectID;

			if (mainObject.kind == "SEC")
			{
				var section = m_objectAndInspection.m_parentSection;
				// Cleared so that the parent inspection can only come from the search below, which
				// requires an observation referring to this lateral.
				m_objectAndInspection.m_parentSectionInspection = null;
				if (mainObject.kind == "SEC" && m_objectAndInspection.m_parentSectionInspections != null)
				{
					// Sorting by start date and then reversing puts the latest inspection first,
					// so the newest inspection that refers to the lateral is chosen.
					m_objectAndInspection.m_parentSectionInspections.Sort(ReportObjectAndInspection.CompareInspectionStartDate);
					m_objectAndInspection.m_parentSectionInspections.Reverse();		// Latest first

					// here - only observations where this lateral is refered...
					Guid latPK = m_objectAndInspection.SectionID;
					foreach (var otherInsp in m_objectAndInspection.m_parentSectionInspections)
					{
						Guid otherInspPK = otherInsp.INS_PK;		// finding for 'latPK' in observations of 'otherInsp'
						// The observations are ordered by distance ascending, so the first
						// returned row gives the distance nearest the start of the parent section.
						SECOBS[] sObs = m_printSettings.ProjectDatabase.SECOBSS(String.Format("T0.OBS_Inspection_FK = GUID'{0}' AND T0.OBS_LateralSection_REF = GUID'{1}'", otherInspPK, latPK),
							"T0.OBS_Distance ASC", 0, 1);
						if (sObs.Length > 0)
						{
							m_objectAndInspection.m_parentSectionInspection = otherInsp;
							mainObject.OBS_Distance = sObs[0].OBS_Distance;
							break;
						}
					}
				}
				var inspection = m_objectAndInspection.m_parentSectionInspection;
				// If the parent section itself is null, no placeholder is made and the inspection
				// stays null.
				if (section != null && inspection == null)
				{
					// new (empty) inspection
					inspection = new SECINSP();
					inspection.INS_PK = Guid.NewGuid();
					inspection.INS_Section_FK = section.OBJ_PK;
					inspection.INS_Key = "???";
					inspection.INS_Template_REF = m_printSettings.GetDefaultJob().JOB_DefSectionTpl_REF;
					m_objectAndInspection.m_parentSectionInspection = inspection;
				}
				mainObject.CopyProperties(section, inspection);
			}
			else if (mainObject.kind == "NOD")
			{
				// The node's newest inspection is chosen by start date; unlike the section case, a
				// placeholder created here is not stored back into m_objectAndInspection.
				NODINSP nodInsp = end.NODINSP?.OrderByDescending(x => x.INS_StartDate)?.FirstOrDefault() ?? null;
				if (nodInsp == null)
				{
					// new (empty) inspection
					nodInsp = new NODINSP();
					nodInsp.INS_PK = Guid.NewGuid();
					nodInsp.INS_Node_FK = end.OBJ_PK;
					nodInsp.INS_Key = "???";
					nodInsp.INS_Template_REF = m_printSettings.GetDefaultJob().JOB_DefNodeTpl_REF;
				}
				mainObject.CopyProperties(end, nodInsp);
			}

			// Exposes the header's properties as report variables under the MainInspectionHeader
			// name.
			PropertiesAsVariables("MainInspectionHeader", mainObject, true);

			Guid? JOB_DefNodeTpl_REF = GetDefaultJob().JOB_DefNodeTpl_REF;
			// The node column set is only replaced when the default job names a non-empty node
			// template.
			if (JOB_DefNodeTpl_REF.HasValue && (JOB_DefNodeTpl_REF != Guid.Empty))
				m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(JOB_DefNodeTpl_REF.Value);

			// An empty Guid means no template, and the current column set is then left unchanged.
			if (m_objectAndInspection.ParentInspectionTemplatePK != Guid.Empty)
				m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.ParentInspectionTemplatePK);

			if (m_objectAndInspection.SectionInspectionTemplatePK != Guid.Empty)
				m_printSettings.LateralTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
		}

		protected override DataTable GetParticipants(String cType, String tblName)
		{
			return GetParticipantsSection(cType, tblName);
		}

		protected override void AddVariablesReport()
		{
			base.AddVariablesReport();

			// A flow direction of "1" selects the flow-against symbol; any other value, including
			// an empty one, selects the flow-in symbol.
			bool flowAgainst = CoreLib.DataFieldToString(m_sectionInspectionHeader[0].OBJ_FlowDir).Equals("1");

			m_LL.Variables.Add("LabelsOnGraphics.LatFlowDir",
				Path.Combine(m_printSettings.CommonResourcesPath, "Symbol", flowAgainst ? "flowAgainst.png" : "flowIn.png"));
			m_LL.Variables.Add("PrintPictureFromDraw", m_printSettings.IsValvaRiaDrawImagePresent(this.m_objectAndInspection.SectionID));
			m_LL.Variables.Add("LabelsOnGraphics.MainFlowDir",
				Path.Combine(m_printSettings.CommonResourcesPath, "Symbol", "FlowInHorizontal.png"));


			string startposition = "";
			string endposition = "";
			// Start and end positions are only computed for a section main object with distance,
			// length and direction all set; otherwise both stay empty. Example: distance 3, length
			// 10 gives "3.00" and "7.00", and with direction 2 the start becomes 10 - 3, giving
			// "7.00" and "3.00".
			if (mainObject.kind == "SEC")
			{
				if (mainObject.OBS_Distance != null && mainObject.OBJ_Length != null &&
					mainObject.INS_InspectionDir != null)
				{
					decimal start = mainObject.OBS_Distance.Value;
					decimal length = mainObject.OBJ_Length.Value;
					if (mainObject.INS_InspectionDir.Value == 2)
					{
						start = length - start;
					}
					startposition = start.ToString("F2");
					endposition = (length - start).ToString("F2");
				}
			}
			m_LL.Variables.Add("LabelsOnGraphics.StartPosition", startposition);
			m_LL.Variables.Add("LabelsOnGraphics.EndPosition", endposition);
		}

		protected override void GetNodeSymbols()
		{
			base.GetNodeSymbols();

			// Overrides the symbols set by the base class: the end symbol depends on whether the
			// main object is a node, and direction 2 swaps the start and end symbols.
			int Symbol2 = -10;
			if (mainObject.kind == "NOD")
			{
				Symbol2 = 2;
			}
			m_StartNodeSymbol = 1;
			m_EndNodeSymbol = Symbol2;
			if (m_inspection.InspectionDir == 2)
			{
				m_StartNodeSymbol = Symbol2;
				m_EndNodeSymbol = 1;
			}
		}

		protected override void InitializeReportSettings()
		{
			// SetPrintingVariables reads the paper size, so the printing options are set before
			// it.
			SetPrintingOptions(true);
			SetPrintingVariables();
			SetColumnWidth();
		}

		protected override string GetStandardName()
		{
			// Standard name comes from the lateral inspection's template and catalog, not from the
			// parent section's.
			return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
		}

		protected override string GetPreviewFileStart()
		{
			return "PreviewSatInsp";
		}
	}

	/// <summary>
	/// Flat header filled by CopyProperties from a section or a node and its inspection;
	/// OBS_Distance is set separately from the matching observation, and only for sections.
	/// </summary>
	public class MainObjectHeader : TORLATIX.ValvaRia.Database.WCEntityObjectBase
	{
		// SECTION / NODE
		public string kind { get; set; }		// type = "SEC"/"NOD"

		public Guid OBJ_Project_FK { get; set; }
		public Guid OBJ_PK { get; set; }
		public int? OBJ_SortOrder { get; set; }
		public string OBJ_Key { get; set; }
		public string OBJ_AssetNumber { get; set; }
		public string OBJ_WasteWaterType { get; set; }
		public string OBJ_Drainage { get; set; }
		public string OBJ_Material { get; set; }
		public string OBJ_Profile { get; set; }
		public decimal? OBJ_DepthToInvert { get; set; }
		public string OBJ_Type { get; set; }

		public string OBJ_Shape { get; set; }
		public string OBJ_LiningType { get; set; }
		public string OBJ_Usage { get; set; }
		public string OBJ_Situation { get; set; }
		public string OBJ_Locality { get; set; }
		public string OBJ_SectionType { get; set; }
		public decimal? OBJ_Size1 { get; set; }
		public decimal? OBJ_Size2 { get; set; }
		public Guid? OBJ_FromLocation_REF { get; set; }
		public Guid? OBJ_Location_REF { get; set; }

		public Guid? OBJ_FromNode_REF { get; set; }
		public Guid? OBJ_ToNode_REF { get; set; }
		public decimal? OBJ_Length { get; set; }		// SECTION
		
		// SECINSP / NODINSP
		public Guid INS_PK { get; set; }
		public int? INS_InspectionDir { get; set; }
		// SECOBS
		public decimal? OBS_Distance { get; set; }
		public string INS_ProjectNo { get; set; }
		public string INS_OrderNumber { get; set; }
		public string INS_Weather { get; set; }
		public int? INS_StartYear { get; set; }
		public DateTime? INS_StartDate { get; set; }
		public string INS_VideoRef { get; set; }
		public string INS_Method { get; set; }
		public string INS_Purpose { get; set; }


		public MainObjectHeader()
		{
			kind = "UNK";
		}
	}


}
