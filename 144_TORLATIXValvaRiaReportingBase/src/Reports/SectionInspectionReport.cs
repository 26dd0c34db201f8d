/*
 * Builds a section inspection report for the List & Label engine (combit.Reporting).
 * PrepareDataSet gathers the section, the inspection, the observations, pictures, scoring rows and
 * work orders into one SectionInspectionHeader, which SetDataBinding exposes as the data source.
 * At layout time DrawDynamicItems reads layout variables from the report project and splits the
 * observations into ReportPage entries. It then works out the scale and text-row positions, and
 * draws the pipe graphic, node symbols, observation symbols, guidelines and lane-packed bars on
 * one conditional layer per page. Paper positions are in millimetres, multiplied by 1000 for
 * engine objects, while distances along the pipe stay in metres.
 */
#region Using-Directives

using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Standards;
using combit.Reporting;
using combit.Reporting.DataProviders;
using combit.Reporting.Dom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion Using-Directives

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
	/// <summary>
	/// Report for one section inspection. m_LL, m_printSettings and m_objectAndInspection are not
	/// declared here and come from BaseReport. The protected fields below carry state from one
	/// stage to the next, so the stages must run in the order DrawDynamicItems uses.
	/// </summary>
	public class SectionInspectionReport : BaseReport
	{
		/// <summary>
		/// Serves only as the translation scope passed to Translation.Txt for the work-order
		/// captions added in AddVariablesReport.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.Report";

		#region Fields

		/// <summary>
		/// GetSection replaces this during DrawDynamicItems. Its Length limits the printed pipe,
		/// and its ToNodeREF decides whether the from-node and to-node texts swap in
		/// PrintNodeSymbolsAndInfo.
		/// </summary>
		protected ReportSection m_section = new ReportSection();
		protected ReportInspection m_inspection = new ReportInspection();

        /// <summary>
        /// The observations in print order, as DrawDynamicItems copies them from the header or the
        /// DataTable. ReportPage.printFromIndex/printToIndex, the symbol code and the guideline
        /// code all index into this list, so it must not be reordered after pagination.
        /// </summary>
        public List<ReportObservation> m_observationList = new List<ReportObservation>();
        /// <summary>
        /// FillReportPageCollection fills one entry per printed page. Its count becomes
        /// Pages.TotalReportPages and LL.MinPageCount, and each entry gets its own layer.
        /// </summary>
        public List<ReportPage> m_reportPages = new List<ReportPage>();

		/// <summary>
		/// Paper Y in mm where observation rows start on page 1 (Y1) and on later pages (YN), and
		/// where they must end. SetPrintingVariables sets the defaults, and report user variables
		/// read in DrawDynamicItems can override them.
		/// </summary>
		public decimal m_observationStartY1;
		public decimal m_observationStartYN;
		public decimal m_observationEnd;
		protected decimal m_pipeGraphicCentreX;
		protected decimal m_pipeGraphicWidthMM; // mm
		/// <summary>
		/// Row pitch of the observation table in mm. It sets how many rows fit on a page and the
		/// minimum gap between neighbouring text rows on the graphic.
		/// </summary>
		public decimal m_obsLineSpaceMM;  // mm
		/// <summary>
		/// Height of one text line in mm. Guideline ends sit this far below a row's top, and
		/// work-order rows are fixed to this height.
		/// </summary>
		public decimal m_textLineHeightMM;
		protected decimal m_manholeIconSizeYMM; // mm
		/// <summary>
		/// Derived room in mm between a node icon and the nearest pipe end: the icon height,
		/// (m_printNodeInfo + 1) text lines and the margin.
		/// </summary>
		public decimal m_spaceManholeAndText;
		/// <summary>
		/// A nonzero value prints node info paragraphs and also enlarges m_spaceManholeAndText by
		/// that many text lines.
		/// </summary>
		protected decimal m_printNodeInfo;
		/// <summary>
		/// When this is 0, DrawDynamicItems stops right after reading the report variables, so no
		/// pages, layers or graphic objects are created.
		/// </summary>
		protected decimal m_printGraphic;
		protected decimal m_spaceManholeMargin;
		protected string m_fromNodeInfo;
		protected string m_toNodeInfo;
		protected string m_fromNodeKey;
		protected string m_toNodeKey;
		/// <summary>
		/// Paper height in mm left for the pipe on page 1 and on later pages.
		/// DerivedPrintingVariables computes it, and FillReportPageCollection and
		/// CalculateOptimumScale turn it into metres of pipe through the scale.
		/// </summary>
		protected decimal m_pipeLengthPage1;  // m
		protected decimal m_pipeLengthPageN;  // m
		protected decimal m_pipeGraphicStartX;
		/// <summary>
		/// Paper Y in mm where the pipe drawing starts on page 1 and on later pages.
		/// positionPipeMtoPaperMM adds scaled distances to this.
		/// </summary>
		public decimal m_pipeGraphicStartY1;  // mm
		public decimal m_pipeGraphicStartYN;  // mm
		protected int m_pipeGraphicGuideLine3WidthSCM;  // 1/1000 mm
		/// <summary>
		/// How many observation rows fit on page 1 and on later pages. This is the capacity
		/// FillReportPageCollection fills before starting a new page.
		/// </summary>
		protected int m_noOfObsOnPage1;
		protected int m_noOfObsOnPageN;
		/// <summary>
		/// Column widths in engine units computed by SetColumnWidth. SetReportContainerColumnWidth
		/// works directly on the table fields instead.
		/// </summary>
		private int m_colWidthOpcode;
		private int m_colWidthObsText;
		private int m_colWidthTimecode;
		private int m_colWidthPicture;
		private int m_colWidthGrade;
		/// <summary>
		/// UserDatabase.FindAbortInspection fills these by ref from the observation list. They
		/// decide whether an abort-end observation is appended, whether combined-inspection
		/// observations are inserted, and whether the uninspected part of the pipe is overdrawn.
		/// </summary>
		protected bool m_combinedInspection;
		protected bool m_abortInspection;
		protected float m_abortInspectionDistance;
		/// <summary>
		/// For a combined inspection, the distance of the observation at m_abordIdx[1]. It becomes
		/// the end of the uninspected rectangle.
		/// </summary>
		protected decimal m_uninspectedEndDistance;
		/// <summary>
		/// Inclusive bounds into m_observationList that are paginated. GetPipeLengthToPrint sets
		/// them to the whole list, and ResetObsTable deletes DataTable rows past m_endObsIndex.
		/// </summary>
		protected int m_startObsIndex;
		protected int m_endObsIndex;
		/// <summary>
		/// Index of the first abort observation, or -1 when the inspection was not aborted. A value
		/// of 0 or more can suppress the end-node symbol.
		/// </summary>
		protected int m_abandonedIndex;
		/// <summary>
		/// Abort positions filled by FindAbortInspection. Index 0 is read as the abort observation,
		/// and index 1 is read for combined inspections.
		/// </summary>
		protected List<int> m_abordIdx = new List<int>();
		/// <summary>
		/// Start distance in metres and length of the pipe span that is printed. When some
		/// observations are printed at a manhole centre, GetPipeLengthToPrint narrows this span to
		/// the regular observations.
		/// </summary>
		public decimal m_sectionStartAtDist;
		public decimal m_sectionLengthToPrint;
		/// <summary>
		/// Scale denominator of the graphic, so 1:n. ScalePipeLengthMtoPaperMM converts metres to
		/// mm as metres * 1000 / n, and the header cell shows it as "1:n".
		/// </summary>
		public decimal m_graphicScale;
        /// <summary>
        /// Width and height of a custom node symbol in engine units. 10000 is 10 mm, and half of it
        /// extends the pipe rectangle when such a symbol exists.
        /// </summary>
        public int m_customSymbolWidthHeight = 10000;
		/// <summary>
		/// Either the section or the lateral option set, chosen by SetPrintingOptions. Nearly every
		/// layout decision reads it.
		/// </summary>
		public PrintSettingsOptions.OptionSectionInspection m_printOptions;
		/// <summary>
		/// Number returned by PipeGraphHelper.GetWaterFlowSymbolNumber. It picks the flow arrow
		/// file, and a value of 2 swaps observation symbols to their mirrored variants.
		/// </summary>
		protected int m_WaterFlowSymbol;
		/// <summary>
		/// Node keys where the inspection starts and ends, set by GetNodeSymbols from the flow and
		/// inspection directions. They select the node symbols, names and info.
		/// </summary>
		protected Guid m_NodeInspStartAt;
		protected Guid m_NodeInspEndAt;
		/// <summary>
		/// Symbol numbers for the PrintNodeSymbol switch. GetNodeSymbols resets them to 2 and 2,
		/// and derived reports can change them.
		/// </summary>
		protected int m_StartNodeSymbol;
		protected int m_EndNodeSymbol;
		protected int m_AbortNodeSymbol;
		protected USRCLASS[] m_classColours;
		/// <summary>
		/// Set by SetPrintingOptions. It switches to the lateral option set and makes
		/// DrawDynamicItems look up the table by its "Observations" id instead of taking the first
		/// sub-item.
		/// </summary>
		protected bool m_callFromLAT;
		/// <summary>
		/// DataTables for the deprecated DataTable paths. A non-null m_tblObservations makes
		/// DrawDynamicItems read observations from it, and a non-null m_tblSectionInspection
		/// supplies the pipe colour value.
		/// </summary>
		protected System.Data.DataTable m_tblSectionInspection;
		protected System.Data.DataTable m_tblObservations;
		protected System.Data.DataTable m_tblStat;
		/// <summary>
		/// Whether synthetic observations for a combined inspection are inserted.
		/// SetPrintingOptions overwrites it with ShowCombinedObservations.
		/// </summary>
		protected bool m_insertCombinedInspection_C_Observations = true;
		/// <summary>
		/// The data-bound header list. PrepareDataSet_part1 adds one header, and the layout code
		/// reads entry 0.
		/// </summary>
		protected List<SectionInspectionHeader> m_sectionInspectionHeader = new List<SectionInspectionHeader>();
		/// <summary>
		/// Shapes placed in lanes beside the pipe, rebuilt by ConstructLinearGraphShapes and drawn
		/// on every page, clipped to the page span.
		/// </summary>
		protected List<LinearGraphShape> m_linearGraphShapes = new List<LinearGraphShape>();
		protected List<ContDefect> m_contDefects = new List<ContDefect>();

		/// <summary>
		/// Object collection and layer id that every LL_ helper writes to. Each public drawing
		/// method sets both before creating objects, and CreateLayer updates the layer id.
		/// </summary>
		public CollectionObjectBases m_LL_Objects;
		public int m_LL_layerID;

		/// <summary>
		/// Name of the section field whose list colour paints the pipe. It is also passed to the
		/// report as a variable, and derived reports can override it.
		/// </summary>
		protected virtual string selectedDatabaseFieldColor { get { return m_printSettings.OptGeneral.SelectedSectionDatabaseFieldColor; } }
		/// <summary>
		/// List variant key passed to GetWorkingList when GetPipeColour looks up the colour list.
		/// </summary>
		protected virtual Guid listVariantRef { get { return CoreLib.IntToGuid(1); } }

		#endregion Fields

		/// <summary>
		/// Fixed culture so that numbers written into engine expressions and column widths always
		/// use a dot as decimal separator.
		/// </summary>
		protected CultureInfo m_cultureInfo = new CultureInfo("en-US");

		protected MainObjectType m_sectionType = MainObjectType.Section;

		// cached properties
		protected string m_lightGrey = "RGB(191,191,191)";
		protected string m_black = "RGB(0,0,0)";
		protected string m_darkGrey = "RGB(100,100,100)";
		protected string m_red = "RGB(255,0,0)";
		protected string m_white = "RGB(255,255,255)";
		protected string m_green = "RGB(0,191,0)";

		/// <summary>
		/// LineType values passed to ObjectLine. The dashed value is used by LL_DashedRectangle.
		/// </summary>
		protected string m_solidLine = "0";
		protected string m_dashedLine = "2";

        // constructor
        protected SectionInspectionReport() { }

		// constructor
		public SectionInspectionReport(string reportFile, ReportObjectAndInspection objectAndInspection)
			: base(reportFile, objectAndInspection)
		{
			// Root table name for the ObjectDataProvider and the report's DataMember, so the
			// report layout must use this table name.
			m_LLDataBindingDataMember = "SectionInspectionHeader";
		}

		// method overridden
		protected override void PrepareDataSet()
		{
			// Part 1 must run first: it creates the header whose observations and work orders the
			// report binds. Part 2 then builds the scoring table from the inspection id.
			PrepareDataSet_part1();
			PrepareDataSet_part2(m_objectAndInspection.SectionInspectionID, MainObjectType.Section);
			// Pass Order Nr
			int pageForSectionNr = m_printSettings.MainObjectIDs.FindIndex(f => f.ID == m_objectAndInspection.SectionID) + 1;
			m_LL.Variables.Add("SectionOrderId", Math.Max(pageForSectionNr, 1));
			// Pass Node WO-Template
			Guid? nodeWoTemplateRef = GetDefaultJob().JOB_DefNodeTpl_REF;
			m_printSettings.TemplateSecPk = m_objectAndInspection.SectionInspectionTemplatePK;
			if (nodeWoTemplateRef.HasValue)
			{
				m_printSettings.TemplateNodPk = nodeWoTemplateRef;
				m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(nodeWoTemplateRef.Value);
			}
			m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
		}

        protected void PrepareDataSet_part1()
        {
            // The entities are attached to the borrowed context first, so that properties loaded
            // on access can reach the database while the header copies its fields.
            var secInspHeader = m_printSettings.ProjectDatabase.ExecuteFunc<SectionInspectionHeader>((ctx) =>
            {
                ctx.AttachIfDetached(m_objectAndInspection.m_section);
                ctx.AttachIfDetached(m_objectAndInspection.m_sectionInspection);
                // The property is read only for its side effect (the observations loaded while the context is borrowed). The value is discarded.
                _ = m_objectAndInspection.m_sectionInspection.V_INS_Distance1stAbandonedCode;

                return new SectionInspectionHeader(m_objectAndInspection.m_section, m_objectAndInspection.m_sectionInspection, GetProject());
            });

            // The only place a header is added. Everything that reads m_sectionInspectionHeader[0]
            // depends on this call having run.
            m_sectionInspectionHeader.Add(secInspHeader);

            // Observations must be complete before grading, and before work-order labels are
            // merged into the same list by PrepareWorkOrders.
            GetObservationsAndPictures(secInspHeader);
            UpdateGradeValue(secInspHeader.Observations, MainObjectType.Section);

            // A video name only overwrites the header field when one is found, so a value the
            // header copied keeps priority over null.
            string videoFileName = GetFirstMediaFilename(m_objectAndInspection.m_sectionInspection.INS_PK);
            if (videoFileName != null)
                secInspHeader.VideoFileName = videoFileName;

            if (m_printOptions.ShowWorkorders)
                PrepareWorkOrders(secInspHeader);

            // Draw pictures are read last and independently of the observations.
            PrepareDrawPictures(secInspHeader);
        }

        private void PrepareDrawPictures(SectionInspectionHeader secInspHeader)
        {
            // Starts empty, so the report sees an empty list when no draw settings exist for this
            // object's folder.
            var drawPictures = new List<DrawPicture>();

            string drawImageFolder = ValvaRiaDrawHelper.GetDrawImageFolder(m_printSettings.ProjectRootFolder, secInspHeader.OBJ_PK.ToString());

            var projectSettings = ValvaRiaDrawHelper.GetDrawSettings(drawImageFolder);

            if (projectSettings != null)
                drawPictures = projectSettings.Pages.Select(x => new DrawPicture(drawImageFolder, x)).ToList();

            secInspHeader.DrawPictures = drawPictures;
        }

        /// <summary>
        /// Groups the inspection's job positions under their job variants, drops variants with no
        /// positions and renumbers the positions. It then merges start and end labels for the
        /// variant chosen for the graph into the observation list, sorted by distance.
        /// </summary>
        protected void PrepareWorkOrders(SectionInspectionHeader secInspHeader)
        {
            // INSP - JOB VAR

            List<JobVariant> jobVariants = PrintingQueriesHelper.GetJobVariants(m_printSettings);
            foreach (JobVariant jobVar in jobVariants)
                secInspHeader.JobVariants.Add(new JobVariantLL(jobVar));
            // A catch-all variant with JV_PK Guid.Empty. Positions whose JobVariant_FK equals
            // Guid.Empty are collected here instead of being dropped.
            secInspHeader.JobVariants.Add(JobVariantLL.Unknown());

            // INSP - JOB POS

            IEnumerable<JOBPOS> jobPositions = PrintingQueriesHelper.QueryJobPositionsForInspPK(m_objectAndInspection.SectionInspectionID, m_printSettings);
#pragma warning disable S3267 // Loops should be simplified with "LINQ" expressions
            foreach (JOBPOS jp in jobPositions)
            {
                Workorder wo = new Workorder(jp);

                // A position whose variant is not in the list matches nothing and is dropped.
                JobVariantLL jobVar = secInspHeader.JobVariants.Find(jv => jv.JV_PK == wo.JobVariant_FK);
                if (jobVar != null)
                    jobVar.JobPositions.Add(wo);
            }
#pragma warning restore S3267 // Loops should be simplified with "LINQ" expressions
            
            // Removes empty variants, including the Unknown entry when nothing landed in it, so
            // hasJobVariants reflects only variants that have positions.
            secInspHeader.JobVariants = secInspHeader.JobVariants.Where(jv => jv.JobPositions.Count > 0).ToList();

            // sort by pos_number if present and then by buildingNr

            foreach (var jv in secInspHeader.JobVariants)
            {
                // After sorting, POS_Position is overwritten with 1, 2, 3… in the resulting order,
                // restarting for each variant.
                jv.JobPositions.StableSort();
                int pNr = 1;
                foreach (var jp in jv.JobPositions)
                    jp.POS_Position = (pNr++).ToString();
            }

            // Only the variant selected in ShowWOVariant, minus its section-general positions,
            // gets labels in the observation listing.
            JobVariantLL variant = GetVariantOnGraph(secInspHeader);
            if (variant != null)
            {
                foreach (Workorder wo in variant.JobPositions)
                    secInspHeader.Observations.AddRange(wo.GetLabels());

                // Labels were appended at the end, so the list is resorted.
                // ReportObservation.CompareTo orders by distance and then by stableSortNr, which
                // slots each label in at its distance.
                secInspHeader.Observations.StableSort();
            }
        }

        /// <summary>
        /// Returns a copy of the variant matching ShowWOVariant, with only positions that are not
        /// section-general, or null when none matches. The copy gets a new filtered list, so the
        /// header's variant keeps all its positions for the listing.
        /// </summary>
        private JobVariantLL GetVariantOnGraph(SectionInspectionHeader secInspHeader)
        {
            JobVariantLL jobVar = secInspHeader.JobVariants.Find(jv => jv.JV_PK == m_printOptions.ShowWOVariant);
            if (jobVar != null)
            {
                jobVar = new JobVariantLL(jobVar);
                jobVar.JobPositions = jobVar.JobPositions.Where(jp => jp.isSectionGeneral == false).ToList();
            }
            return jobVar;
        }

        /// <summary>
        /// Builds the report observations from the section's observation list. It detects abort and
        /// combined inspections, may append an abort-end observation or insert combined-inspection
        /// observations, and then converts, carries the material, shape and dimension changes
        /// forward and fills the picture keys.
        /// </summary>
        protected void GetObservationsAndPictures(SectionInspectionHeader secInspHeader)
        {
            // Works on a copy, so the observations appended or inserted below do not change
            // m_objectAndInspection's list.
            var secObs = m_objectAndInspection.m_sectionObservationList.ToList();

            var secObsResult = secInspHeader.Observations;

            int? objSortOrder = secInspHeader.OBJ_SortOrder;
            int? insSortOrder = secInspHeader.INS_SortOrder;
            Guid insPk = secInspHeader.INS_PK;

            UserDatabase.FindAbortInspection(secObs, m_objectAndInspection.m_sectionInspection,
                ref m_combinedInspection, ref m_abortInspection, ref m_abortInspectionDistance, m_abordIdx);
            // A combined inspection uses the second abort index as the end of the uninspected
            // part, which GetRectangleForUninspected later reads.
            if (m_combinedInspection)
                m_uninspectedEndDistance = secObs[m_abordIdx[1]].OBS_Distance.DataField();

            decimal insectionLength = m_objectAndInspection.m_section.OBJ_Length.DataField();
            // When the abort observation is not already at the section's full length, a synthetic
            // observation with the configured abort text is appended at that length. For example,
            // on a 50 m section aborted at 32 m, a 50 m entry is added.
            if (m_abortInspection && insectionLength != secObs[m_abordIdx[0]].OBS_Distance.DataField())
            {
                var secObsAbort = new SECOBS
                {
                    OBS_Distance = insectionLength,
                    OBS_Observation = m_printSettings.ReportAbortEndOfPipe
                };
                secObs.Add(secObsAbort);
            }

            // Inserted only when the options ask for it. The texts come from the print settings,
            // and the unknown-length flag of the inspection is passed through.
            if (m_combinedInspection && m_insertCombinedInspection_C_Observations)
            {
                m_printSettings.CombineInspection_C_ObservationTexts(out string combineInspection_C_ObservationText_on,
                    out string combineInspection_C_ObservationText_off, out string combinedInspection_C_ObservationReason);
                UserDatabase.InsertCombinedInspection_C_Observations(insPk, secObs, m_abordIdx, combineInspection_C_ObservationText_on,
                    combineInspection_C_ObservationText_off, combinedInspection_C_ObservationReason, m_objectAndInspection.m_sectionInspection.V_INS_UnknownLength);
            } 

            // Conversion happens after all additions, so appended and inserted observations also
            // become ReportObservations with pictures and grades.
            secObsResult.AddRange(secObs.Select(obs => new ReportObservation(obs)));
            UpdateDanDasData(secObsResult);
            UpdatePicture_PICx_Key_Field(objSortOrder, insSortOrder, secObsResult, false, m_printOptions.PrintPictureFormat);
        }

        /// <summary>
        /// Copies the last non-empty material, shape and dimension change onto the final
        /// observation, each independently.
        /// </summary>
        private void UpdateDanDasData(List<ReportObservation> secObsResult)
        {

            UpdateDanDasMaterialChange(secObsResult);
            UpdateDanDasShapeChange(secObsResult);
            UpdateDanDasDimensionChange(secObsResult);
        }
        private void UpdateDanDasMaterialChange(List<ReportObservation> secObsResult)
        {
            // For example, with "PVC" on the third of five observations and nothing later, the
            // fifth gets "PVC". If no observation has a value, nothing changes.
            var lastObservationWithMaterialchange = secObsResult.LastOrDefault(obs => !string.IsNullOrEmpty(obs.OBS_MaterialChange));
            if (secObsResult.Any() && lastObservationWithMaterialchange != null)
            {
                secObsResult.Last().OBS_MaterialChange = lastObservationWithMaterialchange.OBS_MaterialChange;
            }
        }
        private void UpdateDanDasShapeChange(List<ReportObservation> secObsResult)
        {
            var lastObservationWithShapechange = secObsResult.LastOrDefault(obs => !string.IsNullOrEmpty(obs.OBS_ShapeChange));
            if (secObsResult.Any() && lastObservationWithShapechange != null)
            {
                secObsResult.Last().OBS_ShapeChange = lastObservationWithShapechange.OBS_ShapeChange;
            }
        }
        private void UpdateDanDasDimensionChange(List<ReportObservation> secObsResult)
        {
            var lastObservationWithDimChange = secObsResult.LastOrDefault(obs => !string.IsNullOrEmpty(obs.OBS_DimChange));
            if (secObsResult.Any() && lastObservationWithDimChange != null)
            {
                secObsResult.Last().OBS_DimChange = lastObservationWithDimChange.OBS_DimChange;
            }
        }

        #region Section Specific Methods

        /// <summary>
        /// Deprecated DataTable path kept for derived reports. It passes a null list so the
        /// overload below falls back to the section's full observation list.
        /// </summary>
        [Obsolete("GetObservationsAndPictures with DataTables is deprecated, please use the version with List<> instead.")]
		protected System.Data.DataTable GetObservationsAndPictures(string tblName, System.Data.DataTable tblInspection, Guid inspId)
		{
			// access the complete observation list (if not provided as paramter)
			SECOBS[] secobsList = null;
			return GetObservationsAndPictures(tblName, tblInspection, inspId, ref secobsList);
		}

		[Obsolete("GetObservationsAndPictures with DataTables is deprecated, please use the version with List<> instead.")]
		protected virtual System.Data.DataTable GetObservationsAndPictures(string tblName, System.Data.DataTable tblInspection, Guid inspId,
			ref SECOBS[] secobsList, Func<SECOBS, bool> whereSecObs = null)
		{
			// access the complete observation list (if not provided as paramter)
			if (secobsList == null) secobsList = m_objectAndInspection.m_sectionObservationList;
			// filter - if requested
			if (whereSecObs == null) whereSecObs = obs => true;
			// The optional filter is applied before abort detection, so the abort indexes refer to
			// positions in the filtered list.
			List<SECOBS> listSecObs = secobsList.Where(whereSecObs).ToList();
			// handle problems with invalid inspections ...
			UserDatabase.FindAbortInspection(listSecObs, m_objectAndInspection.m_sectionInspection,
				ref m_combinedInspection, ref m_abortInspection, ref m_abortInspectionDistance, m_abordIdx);
			// insert the observations of a combined inspection, if any
			if (m_combinedInspection && m_insertCombinedInspection_C_Observations)
            {
                m_printSettings.CombineInspection_C_ObservationTexts(out string combineInspection_C_ObservationText_on,
                    out string combineInspection_C_ObservationText_off, out string combinedInspection_C_ObservationReason);
                // Unlike the list path, no abort-end observation is appended here, and false is
                // always passed for the unknown-length flag.
                UserDatabase.InsertCombinedInspection_C_Observations(inspId, listSecObs, m_abordIdx,
					combineInspection_C_ObservationText_on, combineInspection_C_ObservationText_off, combinedInspection_C_ObservationReason, false);
			}
			// store data
			System.Data.DataTable tblSecObs = listSecObs.CopyEntityObjectToDataTable(tblName, default(ValvaRiaExtensions.ExportContext), "OBS_");
			// Column names get the "OBS_" prefix, matching the "OBS_PIC1_Key"-style columns that
			// GetObservations(DataTable) reads.
			UpdatePicture_PICx_Key_Field(tblInspection, tblSecObs, false, m_printOptions.PrintPictureFormat);
            return tblSecObs;
		}

		/// <summary>
		/// Builds a one-row "Scoring" table for this inspection that holds the first statistics
		/// record of each type. It also loads the observation colour classes for the template.
		/// </summary>
		protected virtual void PrepareDataSet_part2(Guid inspID, MainObjectType secType)
		{
			// Reads only statistics records of this inspection that are not marked deleted.
			var stats = m_printSettings.ProjectDatabase.ExecuteFunc((context) => { return context.SECSTAT.Where(t => t.STA_Inspection_FK == inspID && t.STA_Deleted == null).ToArray(); });
			// One shared placeholder with only the inspection key. Any type that has no record
			// points to it, so every scoring column exists even when empty.
			var defaultSecstat = new SECSTAT { STA_Inspection_FK = inspID };
			// The anonymous object has one property per statistics type. That gives a single row
			// whose columns AddScoringVariables exposes as report variables.
			m_tblStat = (new[] { new {
				inspID,
				STR = stats.FirstOrDefault(t => t.STA_Type == "STR") ?? defaultSecstat,
				OPE = stats.FirstOrDefault(t => t.STA_Type == "OPE") ?? defaultSecstat,
				HYD = stats.FirstOrDefault(t => t.STA_Type == "HYD") ?? defaultSecstat,
				DEF = stats.FirstOrDefault(t => t.STA_Type == "DEF") ?? defaultSecstat,
				SE1 = stats.FirstOrDefault(t => t.STA_Type == "SE1") ?? defaultSecstat,
				SE2 = stats.FirstOrDefault(t => t.STA_Type == "SE2") ?? defaultSecstat,
				SE3 = stats.FirstOrDefault(t => t.STA_Type == "SE3") ?? defaultSecstat,
				SE4 = stats.FirstOrDefault(t => t.STA_Type == "SE4") ?? defaultSecstat,
				SE5 = stats.FirstOrDefault(t => t.STA_Type == "SE5") ?? defaultSecstat,
			} }).CopyEntityObjectToDataTable_v2("Scoring");

			ObservationColorHelper colorHelper = new ObservationColorHelper(m_printSettings);
			colorHelper.GetClasses(m_objectAndInspection.SectionInspectionTemplatePK, secType);
		}

		protected override void ClearDates()
		{
			DatesClearingHelper.ClearDatesInCollection(m_sectionInspectionHeader);
		}

		protected override void SetDataBinding()
		{
			// Binds the header list by object reflection under the root table name from the
			// constructor. AsFields makes the master table's values available as fields.
			ObjectDataProvider provider = new ObjectDataProvider(m_sectionInspectionHeader);
			provider.RootTableName = m_LLDataBindingDataMember;
			m_LL.DataSource = provider;
			m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
			m_LL.DataMember = m_LLDataBindingDataMember;
		}

		protected override System.Data.DataTable GetParticipants(string cType, string tblName)
		{
			// Participants are taken from the job rather than from the section.
			return GetParticipantsJob(cType, tblName);
		}

		/// <summary>
		/// Publishes grade column captions, option flags, pipe colour components, work-order
		/// captions and placeholders. Small-picture printing and DrawDynamicItems later overwrite
		/// the placeholder and the page count.
		/// </summary>
		protected override void AddVariablesReport()
		{
			m_LL.Variables.Add("GradeColumn.Rate", "SO_Rate");
			m_LL.Variables.Add("GradeColumn.Level", "SO_Level");
			m_LL.Variables.Add("GradeColumn.M_MaintGrade", "M+SO_MaintGrade");
			m_LL.Variables.Add("GradeColumn.S_StructGrade", "S+SO_StructGrade");
			m_LL.Variables.Add("GradeColumn.MaintGrade_OR_StructGrade", "M+SO_MaintGrade / S+SO_StructGrade");
			m_LL.Variables.Add("GradeColumn.Waterlevel", "SO_Waterlevel");
			AddScoringVariables();
			m_LL.Variables.Add("CustomisedVariables.PrintPictureName", m_printOptions.PrintPictureName);
			m_LL.Variables.Add("CustomisedVariables.PrintRemarks", m_printOptions.ShowObsRemarks);
			m_LL.Variables.Add("CustomisedVariables.PrintSmallPicture", m_printOptions.PrintSmallPicture);
			m_LL.Variables.Add("CustomisedVariables.PrintGrade", m_printOptions.ShowGrade);
			m_LL.Variables.Add("SectionInspectionPrintPictureFromDraw", m_printSettings.IsValvaRiaDrawImagePresent(m_objectAndInspection.SectionID));
			// m_inspection must be loaded before GetPipeColour, because that lookup reads its
			// TemplatePK.
			m_inspection = GetInspection();
			// The pipe colour, or black when no list colour applies, is split into byte components
			// so the report can use it.
			GetRGBValues(GetPipeColour(m_black), out byte red, out byte green, out byte blue);
			m_LL.Variables.Add("Colours.PipeGraphRed", red);
			m_LL.Variables.Add("Colours.PipeGraphGreen", green);
			m_LL.Variables.Add("Colours.PipeGraphBlue", blue);
			m_LL.Variables.Add("Report.Section.SelectedDatabaseField", selectedDatabaseFieldColor);
			m_LL.Variables.Add("Report.Section.Workorder.HideCost", m_printSettings.OptSectionInspection.WorkorderHideCost);
			m_LL.Variables.Add("Report.Lateral.Workorder.HideCost", m_printSettings.OptLateralInspection.WorkorderHideCost);
			m_LL.Variables.Add("Report.Translations.Job", Translation.Txt(CLASS_NAME, "Job", "Job:"));
			m_LL.Variables.Add("Report.Translations.Variant", Translation.Txt(CLASS_NAME, "Variant", "Variant:"));
			m_LL.Variables.Add("Report.Translations.Nr", Translation.Txt(CLASS_NAME, "Nr", "Nr."));
			m_LL.Variables.Add("Report.Translations.Method", Translation.Txt(CLASS_NAME, "Method", "Method"));
			m_LL.Variables.Add("Report.Translations.Start", Translation.Txt(CLASS_NAME, "Start", "Start[m]"));
			m_LL.Variables.Add("Report.Translations.End", Translation.Txt(CLASS_NAME, "End", "End[m]"));
			m_LL.Variables.Add("Report.Translations.Length", Translation.Txt(CLASS_NAME, "Length", "Length[m]"));
			m_LL.Variables.Add("Report.Translations.Cost", Translation.Txt(CLASS_NAME, "Cost", "Cost"));
			m_LL.Variables.Add("Report.Translations.Remark", Translation.Txt(CLASS_NAME, "Remark", "Remark"));
			// Default values only. DrawDynamicItems replaces them once small pictures have been
			// printed and the real page count is known.
			m_LL.Variables.Add("Report.ShowPlaceholderForObsPictures", false);
			m_LL.Variables.Add("Pages.TotalReportPages", m_reportPages.Count);
		}

		protected void AddScoringVariables()
		{
			// Does nothing when PrepareDataSet_part2 has not built the table.
			if (m_tblStat == null)
				return;

			TableRowAsVariables("Scoring", m_tblStat);
		}

		private void ResetObsTable()
		{
			if (m_tblObservations == null)
				return;

			// Walks backwards from the last row and deletes every row with an index above
			// m_endObsIndex. Deleting from the end keeps the indexes of the remaining rows valid.
			for (int rowIndex = m_tblObservations.Rows.Count - 1; rowIndex >= 0; --rowIndex)
			{
				if (rowIndex <= m_endObsIndex)
					break;
				m_tblObservations.Rows[rowIndex].Delete();
				m_tblObservations.AcceptChanges();
			}
		}

		[Obsolete("GetObservations with DataTables is deprecated, please use the version with List<> instead.")]
		protected List<ReportObservation> GetObservations(System.Data.DataTable tblObs)
		{
			List<ReportObservation> observations = new List<ReportObservation>();
			// Pictures are always resolved under <project root>/Picture/Sec, whatever folder the
			// key might suggest.
			string picturePath = Path.Combine(m_printSettings.ProjectRootFolder, "Picture", "Sec");
			foreach (DataRow row in tblObs.Rows)
			{
				ReportObservation obs = new ReportObservation(row);
				// Each row can carry two pictures. A missing name skips that picture, see
				// AddReportPicture.
				foreach (string pic in new string[] { "PIC1", "PIC2" })
				{
					string picKey = CoreLib.DataField<string>(row[string.Format("OBS_{0}_Key", pic)]);
					string picName = CoreLib.DataField<string>(row[string.Format("OBS_{0}_Name", pic)]);
					int? photoNumber = CoreLib.DataField<int?>(row[string.Format("OBS_{0}_PhotoNumber", pic)]);
					AddReportPicture(picturePath, obs, picKey, picName, photoNumber);
				}
				observations.Add(obs);
			}
			return observations;
		}

		protected List<ReportObservation> GetObservations(List<ReportObservation> list)
		{
			// Adds pictures to the given objects in place and returns the same list.
			string picturePath = Path.Combine(m_printSettings.ProjectRootFolder, "Picture", "Sec");
			foreach (ReportObservation obs in list)
			{
				AddReportPicture(picturePath, obs, obs.OBS_PIC1_Key, obs.OBS_PIC1_Name, obs.OBS_PIC1_PhotoNumber);
				AddReportPicture(picturePath, obs, obs.OBS_PIC2_Key, obs.OBS_PIC2_Name, obs.OBS_PIC2_PhotoNumber);
			}
			return list;
		}

		/// <summary>
		/// Appends one picture entry to the observation, copying its distance, text, op-code and
		/// time code so a picture page can caption it without the observation.
		/// </summary>
		protected void AddReportPicture(string picturePath, ReportObservation obs, string picKey, string picName, int? photoNumber)
		{
			// An empty or blank file name means there is no picture. The key alone is not enough.
			if (string.IsNullOrWhiteSpace(picName))
				return;

			ReportPicture picture = new ReportPicture();
			picture.Key = picKey;
			picture.FilePath = picturePath;
			picture.FileName = picName;
			picture.ObsDistance = obs.Distance;
			picture.ObsText = obs.ObsText;
			// The time code follows the MPEG option: the text counter when it is on, otherwise the
			// numeric video counter formatted as text.
			picture.ObsTimecode = m_printOptions.PrintMPEG ? obs.MPEGCounter : obs.VideoCounter;
			picture.ObsOpCode = obs.OpCode;
			picture.ObsUnit = BaseReport.s_projectUnit;
			picture.PhotoNumber = photoNumber;
			obs.PictureList.Add(picture);
		}

		/// <summary>
		/// Default layout values in mm. Only the observation end depends on paper size: 274 for A4
		/// and 256 otherwise. Report user variables may override several of these before
		/// DerivedPrintingVariables runs.
		/// </summary>
		protected virtual void SetPrintingVariables()
		{
			bool paperA4 = m_printSettings.PaperA4;
			m_printNodeInfo = 0m;
			m_printGraphic = 1m;
			m_obsLineSpaceMM = 10m;
			m_textLineHeightMM = 3.5m;
			m_manholeIconSizeYMM = 10m;
			m_spaceManholeMargin = 3m;
			m_observationStartY1 = 98m;
			m_observationStartYN = 59m;
			m_observationEnd = paperA4 ? 274 : 256;
			m_pipeGraphicGuideLine3WidthSCM = 8000;
		}

		protected void DerivedPrintingVariables()
		{
			// With the defaults this gives 10 + (0 + 1) * 3.5 + 3 = 16.5 mm reserved between the
			// pipe end and the node text.
			m_spaceManholeAndText = m_manholeIconSizeYMM + (m_printNodeInfo + 1) * m_textLineHeightMM + m_spaceManholeMargin;
			m_pipeGraphicWidthMM = 2.5m;
			// The pipe is a 2.5 mm wide bar centred 15 mm right of the print area's start X, so
			// its left edge is 1.25 mm left of the centre.
			m_pipeGraphicCentreX = (decimal)(m_printSettings.StartX + 15);
			m_pipeGraphicStartX = m_pipeGraphicCentreX - m_pipeGraphicWidthMM * 0.5m;
			// With the defaults on A4: page 1 pipe starts at 98 + 16.5 = 114.5 mm, the pipe ends
			// at 274 - 16.5 = 257.5 mm, and the lengths are 143 mm on page 1 and 198.5 mm on later
			// pages.
			m_pipeGraphicStartY1 = m_observationStartY1 + m_spaceManholeAndText;
			m_pipeGraphicStartYN = m_observationStartYN;
			decimal pipeEndY = m_observationEnd - m_spaceManholeAndText;
			m_pipeLengthPage1 = pipeEndY - m_pipeGraphicStartY1;
			m_pipeLengthPageN = pipeEndY - m_pipeGraphicStartYN;
			// Truncated row counts: (274 - 98) / 10 = 17.6 gives 17 rows on page 1, and (274 - 59)
			// / 10 = 21.5 gives 21 on later pages.
			m_noOfObsOnPage1 = (int)((m_observationEnd - m_observationStartY1) / m_obsLineSpaceMM);
			m_noOfObsOnPageN = (int)((m_observationEnd - m_observationStartYN) / m_obsLineSpaceMM);
		}

		#endregion Section Specific Methods

		#region ReportSectionClass

		/// <summary>
		/// Plain snapshot of the section fields the layout needs, created by GetSection.
		/// </summary>
		protected class ReportSection
		{
			public Guid SectionID { get; set; }
			public int Counter { get; set; }
			public string Name { get; set; }
			public decimal Length { get; set; }
			public Guid FromNodeREF { get; set; }
			public Guid ToNodeREF { get; set; }
			public int FlowDir { get; set; }

			public ReportSection()
			{
				// Empty
			}

			public ReportSection(Guid sectionID, int counter, string name, decimal length)
			{
				SectionID = sectionID;
				Counter = counter;
				Name = name;
				Length = length;
			}
		}

		/// <summary>
		/// Plain snapshot of the inspection fields the layout needs, created by GetInspection.
		/// TemplatePK drives the symbol and colour lookups.
		/// </summary>
		protected class ReportInspection
		{
			public Guid InspectionID { get; set; }
			public Guid TemplatePK { get; set; }
			public decimal InspectedLength { get; set; }
			public int InspectionDir { get; set; }
			public string RapportNumber { get; set; }
			public string RapportType { get; set; }

			public ReportInspection()
			{
				// Empty
			}
		}

		#endregion ReportSectionClass

		//
		// The complete table that resides in memory
		//
		public class ReportObservation : WCEntityObjectBase, IPICx_Key_Field, IObsGradeValue, IComparable<ReportObservation>, IStableSort
		{
			/// <summary>
			/// Tie-breaker for observations at the same distance in CompareTo, so equal distances
			/// keep a fixed order.
			/// </summary>
			[Browsable(false)]
			public int stableSortNr { get; set; }

			[Browsable(false)]
			public Guid ID { get { return OBS_PK; } }

			[Browsable(false)]
			public int Counter { get { return OBS_SortOrder.DataField(); } }

			[Browsable(false)]
			public decimal Distance { get { return OBS_Distance.DataField(); } }

			[Browsable(false)]
			public string CDcode1 { get { return OBS_CD_Code1.DataField(); } }

			[Browsable(false)]
			public string CDcode2 { get { return OBS_CD_Code2.DataField(); } }

			[Browsable(false)]
			public string OpCode { get { return OBS_OpCode.DataField(); } }

			[Browsable(false)]
			public string ObsText { get { return OBS_Observation.DataField(); } }

			[Browsable(false)]
			public long CodeTypeFlag { get { return OBS_CodeTypeFlags.DataField(); } }

			[Browsable(false)]
			public string MPEGCounter { get { return OBS_TimeCtr.DataField(); } }

			[Browsable(false)]
			public string VideoCounter { get { return OBS_VideoCtr.DataFieldToString(); } }

			[Browsable(false)]
			public string ClockPosition1 { get { return OBS_ClockPos1.DataFieldToString(); } }

			[Browsable(false)]
			public string ClockPosition2 { get { return OBS_ClockPos2.DataFieldToString(); } }

			[Browsable(false)]
			public string Q3Value { get { return OBS_Q3_Value.DataField(); } } // flow direction left to right

			[Browsable(false)]
			public string O1Value { get { return OBS_O1_Value.DataField(); } } // reverse inspection

			[Browsable(false)]
			public Guid LateralSectionRef { get { return OBS_LateralSection_REF.DataField(); } }

			[Browsable(false)]
			public Nullable<long> OBS_CodeTypeFlags { get; set; }
			[Browsable(false)]
			public Nullable<int> OBS_VideoCtr { get; set; }
			[Browsable(false)]
			public string OBS_CD_Code2 { get; set; }
			[Browsable(false)]
			public Nullable<Guid> OBS_LateralSection_REF { get; set; }

			public Guid OBS_PK { get; set; }
			public Nullable<int> OBS_SortOrder { get; set; }
			public Nullable<bool> OBS_AtJoint { get; set; }
			public Nullable<decimal> OBS_Distance { get; set; }
			public Nullable<decimal> OBS_DistanceToGo { get; set; }
			public Nullable<int> OBS_ClockPos1 { get; set; }
			public Nullable<int> OBS_ClockPos2 { get; set; }
			public string OBS_CD_Code1 { get; set; }
			public string OBS_OpCode { get; set; }
			public string OBS_Observation { get; set; }
			public string OBS_Memo { get; set; }
			public string OBS_TimeCtr { get; set; }
			public string OBS_PIC1_Name { get; set; }
			public string OBS_PIC2_Name { get; set; }
			public string OBS_PIC1_Key { get; set; }
			public string OBS_PIC2_Key { get; set; }
			public Nullable<int> OBS_PIC1_PhotoNumber { get; set; }
			public Nullable<int> OBS_PIC2_PhotoNumber { get; set; }
			public string OBS_CLI_Key { get; set; }
			public string OBS_CLI_Name { get; set; }
			public Nullable<int> OBS_ReverseInsp { get; set; }
			public string OBS_Q1_Value { get; set; }
			public string OBS_Q2_Value { get; set; }
			public string OBS_Q3_Value { get; set; }
			public string OBS_U1_Value { get; set; }
			public string OBS_U2_Value { get; set; }
			public string OBS_U3_Value { get; set; }
			public string OBS_O1_Value { get; set; }
			public string OBS_O2_Value { get; set; }
			public string OBS_O3_Value { get; set; }
			public string OBS_Char1 { get; set; }
			public string OBS_Char2 { get; set; }
			public Nullable<decimal> OBS_C1_Value { get; set; }
			public Nullable<decimal> OBS_C2_Value { get; set; }
			public Nullable<decimal> OBS_WaterLevel { get; set; }
			public Nullable<decimal> OBS_GradeO { get; set; }
			public Nullable<decimal> OBS_GradeS { get; set; }
			public Nullable<decimal> OBS_GradeH { get; set; }
			public Nullable<decimal> OBS_ScoreO { get; set; }
			public Nullable<decimal> OBS_ScoreS { get; set; }
			public Nullable<decimal> OBS_ScoreH { get; set; }
			public Nullable<decimal> OBS_RateValue { get; set; }
			public Nullable<decimal> OBS_GradeFromSelectedValue { get; set; }
			public string OBS_GradeFromSelectedValueString { get; set; }
			public bool OBS_IsTakenCatalogEntry { get; set; }
			public string WO_Text { get; set; }
			public int WO_Color { get; set; }
			public string OBJ_Spare1 { get; set; }
			public string OBJ_Spare2 { get; set; }
			public string OBJ_Spare3 { get; set; }
			public string OBJ_Spare4 { get; set; }
			public string OBJ_Spare5 { get; set; }
			public string OBJ_Spare6 { get; set; }
			public string OBJ_Spare7 { get; set; }
			public string OBJ_Spare8 { get; set; }
			public string OBJ_Spare9 { get; set; }
			public string OBJ_Spare10 { get; set; }
			public string OBS_DimChange { get; set; }
			public string OBS_MaterialChange { get; set; }
			public string OBS_ShapeChange { get; set; }

			/// <summary>
			/// Always an empty string here. Its field name differs from the header's
			/// OBJ_SectionType.
			/// </summary>
			public string SectionType = "";

			/// <summary>
			/// Spacing starts at zero. CalculateObsPositionOnGraphic or
			/// CalculateObsPositionOnListing sets it later for rows that need extra space.
			/// </summary>
			public ReportObservation()
			{
				spacingTop = 0;
				spacingBottom = 0;
			}

			/// <summary>
			/// Filled by AddReportPicture through GetObservations, with up to two entries per
			/// observation.
			/// </summary>
			[Browsable(false)]
			public List<ReportPicture> PictureList = new List<ReportPicture>();

			// copy constructor using a data row
			public ReportObservation(System.Data.DataRow dataRow) : this()
			{
				// Copies only the columns the drawing code reads. Other properties, such as grades
				// and pictures, stay at their defaults on this path.
				OBS_PK = dataRow.Field<Guid>("OBS_PK");
				OBS_SortOrder = dataRow.Field<int?>("OBS_SortOrder").DataField();
				OBS_Distance = dataRow.Field<decimal?>("OBS_Distance").DataField();
				OBS_CD_Code1 = dataRow.Field<string>("OBS_CD_Code1").DataField();
				OBS_CD_Code2 = dataRow.Field<string>("OBS_CD_Code2").DataField();
				OBS_OpCode = dataRow.Field<string>("OBS_OpCode").DataField();
				OBS_Observation = dataRow.Field<string>("OBS_Observation").DataField();
				OBS_CodeTypeFlags = dataRow.Field<Nullable<long>>("OBS_CodeTypeFlags").DataField();
				OBS_TimeCtr = dataRow.Field<string>("OBS_TimeCtr").DataField();
				OBS_VideoCtr = dataRow.Field<Nullable<int>>("OBS_VideoCtr").DataField();
				OBS_ClockPos1 = (int?)dataRow.Field<Nullable<int>>("OBS_ClockPos1");
				OBS_ClockPos2 = (int?)dataRow.Field<Nullable<int>>("OBS_ClockPos2");
				OBS_LateralSection_REF = dataRow.Field<Nullable<Guid>>("OBS_LateralSection_REF");
				OBS_Q3_Value = dataRow.Field<string>("OBS_Q3_Value");
				OBS_O1_Value = dataRow.Field<string>("OBS_O1_Value");
				OBS_ReverseInsp = (int?)dataRow.Field<int?>("OBS_ReverseInsp");
				OBS_Char1 = dataRow.Field<string>("OBS_Char1");
				OBS_WaterLevel = (decimal?)dataRow.Field<decimal?>("OBS_WaterLevel");
				OBS_DimChange = dataRow.Field<string>("OBS_DimChange");
				OBS_MaterialChange = dataRow.Field<string>("OBS_MaterialChange");
				OBS_ShapeChange = dataRow.Field<string>("OBS_ShapeChange");
			}

			public ReportObservation(SECOBS secobs)
				: this()
			{
				// Copies matching properties from the database entity. The flag marks this as a
				// real observation, not a work-order label.
				CopyProperties(secobs);
				IsWorkorderLabel = false;
			}

			public ReportObservation(decimal distance, string workorderText, Color workorderColor)
				: this()
			{
				// Work-order label rows carry only a distance, a text and a packed colour. Their
				// IsWorkorderLabel flag gives them extra bottom spacing in the layout.
				OBS_Distance = distance;
				WO_Text = workorderText;
				WO_Color = LinearGraphShape.LLColorInt(workorderColor);
				IsWorkorderLabel = true;
			}

			// custom properties
			public int Symbol;
			/// <summary>
			/// True only for rows made by the work-order constructor. It changes the row's spacing
			/// and ToString.
			/// </summary>
			public bool IsWorkorderLabel { get; set; }
			/// <summary>
			/// Extra space in mm the table adds above and below this row. This is how text rows
			/// line up with their guideline on the graphic, or fill the rest of a page in the
			/// listing.
			/// </summary>
			public decimal spacingTop { get; set; }
			public decimal spacingBottom { get; set; }
			/// <summary>
			/// Paper Y in mm where the guideline leaves the pipe, and where it reaches the text
			/// row. Both are set by CalculateObsPositionOnGraphic.
			/// </summary>
			public decimal GuidelineStartY;
			public decimal GuidelineEndY;

			public int CompareTo(ReportObservation other)
			{
				// Reads OBS_Distance.Value directly, so every observation being sorted needs a
				// distance. The work-order label constructor always sets one.
				int res = OBS_Distance.Value.CompareTo(other.OBS_Distance.Value);
				if (res != 0)
					return res;
				return stableSortNr.CompareTo(other.stableSortNr);
			}

			public override string ToString()
			{
				// Labels show their work-order text and observations show their observation text,
				// each prefixed by the distance.
				string text = (IsWorkorderLabel) ? WO_Text : OBS_Observation;
				return ($"{OBS_Distance} {text}");
			}
		}

		/// <summary>
		/// One picture reference plus the observation data needed to caption it on its own.
		/// </summary>
		public class ReportPicture
		{
			public string Key { get; set; }
			public string FileNo { get; set; }
			public string FileName { get; set; }
			public string FilePath { get; set; }
			public string FileType { get; set; }
			public decimal ObsDistance { get; set; }
			public string ObsText { get; set; }
			public string ObsTimecode { get; set; }
			public string ObsOpCode { get; set; }
			public string ObsUnit { get; set; }
			public int? PhotoNumber { get; set; }

			public ReportPicture()
			{
				// Empty
			}
		}

		//containts info about obs/picture and section/inspection necessary for print
		protected class SectionInspectionHeader : WCEntityObjectBase
		{
			/// <summary>
			/// Copies matching properties from the section, the inspection and the project. It then
			/// creates the three child lists, which PrepareDataSet_part1 fills.
			/// </summary>
			public SectionInspectionHeader(SECTION section, SECINSP inspection, PROJECT project)
			{
				CopyProperties(section, inspection, project);
				Observations = new List<ReportObservation>();
				JobVariants = new List<JobVariantLL>();
				DrawPictures = new List<DrawPicture>();
			}

			public Guid OBJ_PK { get; set; }
			public int? OBJ_SortOrder { get; set; }
			public string OBJ_Key { get; set; }
			public string OBJ_AssetNumber { get; set; }
			public Guid? OBJ_FromNode_REF { get; set; }
			public Guid? OBJ_ToNode_REF { get; set; }
			public DateTime? OBJ_ConstructionDate { get; set; }
			public Guid? OBJ_FromLocation_REF { get; set; }
			public string OBJ_FromMap { get; set; }
			public decimal? OBJ_Length { get; set; }
			public string OBJ_Material { get; set; }
			public decimal? OBJ_PipeLength { get; set; }
			public string OBJ_Profile { get; set; }
			public string OBJ_SectionType { get; set; }
			public string OBJ_Situation { get; set; }
			public string OBJ_Usage { get; set; }
			public string OBJ_Fixing { get; set; }
			public string OBJ_ConnectionType { get; set; }
			public string OBJ_Surface { get; set; }
			public string OBJ_Shape { get; set; }
			public string OBJ_LiningType { get; set; }
			public string OBJ_Importance { get; set; }
			public decimal? OBJ_Size1 { get; set; }
			public decimal? OBJ_Size2 { get; set; }
			public string OBJ_DrainageArea { get; set; }
			public string OBJ_Locality { get; set; }
			public string OBJ_Type { get; set; }
			public string OBJ_Ownership { get; set; }
			public string OBJ_PipeJointLength { get; set; }
			public DateTime? OBJ_RenewDate { get; set; }
			public string OBJ_FinalCategory { get; set; }
			public string OBJ_LiningMaterial { get; set; }
			public bool? OBJ_Steep { get; set; }
			public int? OBJ_FlowDir { get; set; }
			public decimal? OBJ_FromNodeDepth { get; set; }
			public decimal? OBJ_ToNodeDepth { get; set; }
			public string OBJ_Drainage { get; set; }
			public decimal? OBJ_ClockPos { get; set; }
			public string OBJ_Spare1 { get; set; }
			public string OBJ_Spare2 { get; set; }
			public string OBJ_Spare3 { get; set; }
			public string OBJ_Spare4 { get; set; }
			public string OBJ_Spare5 { get; set; }
			public string OBJ_Spare6 { get; set; }
			public string OBJ_Spare7 { get; set; }
			public string OBJ_Spare8 { get; set; }
			public string OBJ_Spare9 { get; set; }
			public string OBJ_Spare10 { get; set; }
			public string OBJ_Group { get; set; }
			public string OBJ_System { get; set; }
			public string OBJ_WasteWaterType { get; set; }
			public string OBJ_SoilType { get; set; }
			public string OBJ_ProtectionArea { get; set; }
			public string OBJ_ChannelType { get; set; }
			public string OBJ_State { get; set; }
			public string OBJ_ChannelGully { get; set; }
			public string OBJ_Protection { get; set; }
			public string OBJ_Lining { get; set; }
			public string OBJ_Criticality { get; set; }
			public string OBJ_OldKey { get; set; }
			public string OBJ_SatType { get; set; }
			public string OBJ_SatSoilType { get; set; }
			public string OBJ_AccessPoint { get; set; }
			public string OBJ_TakeOffReference { get; set; }
			public string OBJ_Difficulty { get; set; }
			public decimal? OBJ_Inclination { get; set; }
			public decimal? OBJ_RealLength { get; set; }
			public decimal? OBJ_CMPLength { get; set; }
			public DateTime? OBJ_Spare11 { get; set; }
			public DateTime? OBJ_Spare12 { get; set; }
			public DateTime? OBJ_Spare13 { get; set; }
			public decimal? OBJ_Spare14 { get; set; }
			public decimal? OBJ_Spare15 { get; set; }
			public decimal? OBJ_Spare16 { get; set; }
			public bool? OBJ_Spare17 { get; set; }
			public bool? OBJ_Spare18 { get; set; }
			public bool? OBJ_Spare19 { get; set; }
			public bool? OBJ_Spare20 { get; set; }
			public string OBJ_CountryKey { get; set; }
			public string OBJ_Country { get; set; }
			public string OBJ_DistrictKey { get; set; }
			public string OBJ_District { get; set; }
			public string OBJ_CommunityKey { get; set; }
			public string OBJ_Community { get; set; }
			public string OBJ_CityKey { get; set; }
			public string OBJ_City { get; set; }
			public string OBJ_StreetKey { get; set; }
			public string OBJ_Street { get; set; }
			public string OBJ_DivisionKey { get; set; }
			public string OBJ_Division { get; set; }
			public string OBJ_Shape_WKT { get; set; }
			public string OBJ_Memo { get; set; }
			public decimal? OBJ_Distance { get; set; }
			public string OBJ_Number { get; set; }
			public string OBJ_SectionID { get; set; }
			public string OBJ_FromConnectionPointName { get; set; }
			public string OBJ_FromConnectionPointID { get; set; }
			public string OBJ_ToConnectionPointName { get; set; }
			public string OBJ_ToConnectionPointID { get; set; }
			public string OBJ_BuildingID { get; set; }
			public string OBJ_SewerID { get; set; }
			public string OBJ_SewerName { get; set; }
			public string OBJ_SectionName { get; set; }
			public string OBJ_GroupNo { get; set; }
			public string OBJ_PipeType { get; set; }
			public decimal? OBJ_Rating { get; set; }
			public string OBJ_ConstructionYearText { get; set; }

			public string INS_Key { get; set; }
			public int? INS_SortOrder { get; set; }
			public Guid? INS_Camera_REF { get; set; }
			public int? INS_Cleaned { get; set; }
			public string INS_CleanedMethod { get; set; }
			public Guid? INS_Equipment_REF { get; set; }
			public decimal? INS_InspectedLength { get; set; }
			public decimal? INS_EstimatedLength { get; set; }
			public int? INS_InspectionDir { get; set; }
			public Guid? INS_Job_FK { get; set; }
			public string INS_Memo { get; set; }
			public string INS_Method { get; set; }
			public Guid? INS_Operator_REF { get; set; }
			public Guid INS_PK { get; set; }
			public string INS_Purpose { get; set; }
			public DateTime? INS_StartDate { get; set; }
			public DateTime? INS_StartTime { get; set; }
			public string INS_Weather { get; set; }
			public string INS_Observer { get; set; }
			public string INS_PhotoRef { get; set; }
			public string INS_Drainage { get; set; }
			public string INS_RehabMethod { get; set; }
			public decimal? INS_CameraPreset { get; set; }
			public string INS_VideoRef { get; set; }
			public int? INS_SheetNumber { get; set; }
			public System.DateTime? INS_CleanedDate { get; set; }
			public string INS_ProcessingState { get; set; }
			public string INS_SoftwareVersion { get; set; }
			public string INS_AxialRef { get; set; }
			public string INS_AbortReason { get; set; }
			public string INS_Atmosphere { get; set; }
			public int? INS_MaterialOrigin { get; set; }
			public int? INS_ShapeOrigin { get; set; }
			public string INS_Spare1 { get; set; }
			public string INS_Spare2 { get; set; }
			public string INS_Spare3 { get; set; }
			public string INS_Spare4 { get; set; }
			public string INS_Spare5 { get; set; }
			public string INS_Spare6 { get; set; }
			public string INS_Spare7 { get; set; }
			public string INS_Spare8 { get; set; }
			public string INS_Spare9 { get; set; }
			public string INS_Spare10 { get; set; }
			public decimal? INS_FromNodeDepthCust { get; set; }
			public decimal? INS_ToNodeDepthCust { get; set; }
			public decimal? INS_HeightDiff { get; set; }
			public string INS_HeightMeaLocationOperator { get; set; }
			public string INS_HeightMeaLocationClient { get; set; }
			public string INS_HeightQuality { get; set; }
			public string INS_ProcessingMemo { get; set; }
			public string INS_Temperature { get; set; }
			public string INS_VideoType { get; set; }
			public string INS_VideoMedia { get; set; }
			public string INS_PhotoMedia { get; set; }
			public string INS_MapNumber { get; set; }
			public string INS_Standard { get; set; }
			public string INS_RadialRef { get; set; }
			public string PRJ_Key { get; set; }
			public string PRJ_Number { get; set; }
			public string INS_ReviewedBy { get; set; }
			public string INS_RateText { get; set; }
			public string INS_State { get; set; }
			public string INS_Operating { get; set; }
			public string INS_SectionType { get; set; }
			public string INS_RateManual { get; set; }
			public string INS_Sat { get; set; }
			public string INS_SatInUse { get; set; }
			public string INS_SatNo { get; set; }
			public string INS_Repair { get; set; }
			public string INS_Material { get; set; }
			public string INS_SurveyType { get; set; }
			public string INS_OrderType { get; set; }
			public string INS_Documentation { get; set; }
			public string INS_Difficulty { get; set; }
			public string INS_Usage { get; set; }
			public string INS_ProjectNo { get; set; }
			public string INS_GroupNo { get; set; }
			public string INS_ConstructionNo { get; set; }
			public string INS_OrderNumber { get; set; }
			public int? INS_StartYear { get; set; }
			public decimal? INS_Size1 { get; set; }
			public decimal? INS_Size2 { get; set; }
            public decimal? INS_Spare14 { get; set; }
            public decimal? INS_Spare15 { get; set; }
            public decimal? INS_Spare16 { get; set; }
            public DateTime? INS_ReviewDate { get; set; }
			public DateTime? INS_Spare11 { get; set; }
			public DateTime? INS_Spare12 { get; set; }
			public DateTime? INS_Spare13 { get; set; }
			public DateTime? INS_RehabDate { get; set; }
			public DateTime? INS_RateDate { get; set; }
			public decimal? INS_RateValue { get; set; }
			public string INS_RateVisa { get; set; }
			public string INS_ContractNumber { get; set; }
			public int? INS_JointsTested { get; set; }
			public int? INS_JointsPassed { get; set; }
			public int? INS_JointsFailed { get; set; }
			public decimal? INS_TotalGallonsUsed { get; set; }
			public decimal? INS_StructuralManualGrade { get; set; }
			public decimal? INS_ServiceManualGrade { get; set; }
			public string INS_RapportNumber { get; set; }
			public string INS_RapportType { get; set; }
			public decimal? INS_HighestGrade { get; set; }
			public decimal? INS_StatWaterLevel { get; set; }
			public string INS_StatWaterType { get; set; }
			public string INS_Lining { get; set; }
			public string INS_LiningType { get; set; }
			public string INS_LiningMaterial { get; set; }
			public string INS_Present { get; set; }
			public string INS_ReviewerCertificateNumber { get; set; }
			public string INS_SurfaceCondition { get; set; }
			public decimal? INS_ErrorValue { get; set; }
			public decimal? INS_CorrectionValue { get; set; }
			public string PRJ_WebLink { get; set; }
			public decimal V_INS_Distance1stAbandonedCode { get; set; }
			public decimal V_INS_Distance2ndAbandonedCode { get; set; }

			/// <summary>
			/// True when at least one variant survived the empty-variant filter in
			/// PrepareWorkOrders.
			/// </summary>
			public bool hasJobVariants { get { return JobVariants.Count > 0 ? true : false; } }

            [DataObjectCloningExclude]
			public List<ReportObservation> Observations { get; set; }

            [DataObjectCloningExclude]
			public List<JobVariantLL> JobVariants { get; set; }

            [DataObjectCloningExclude]
			public List<DrawPicture> DrawPictures { get; set; }

			/// <summary>
			/// Video file name set by PrepareDataSet_part1 when a media file exists.
			/// </summary>
			public string VideoFileName { get; set; }
			public string VideoStart { get; set; }
			public string VideoEnd { get; set; }
		}

		/// <summary>
		/// Job variant with its own list of work orders, used both in the listing and for the
		/// graph.
		/// </summary>
		protected class JobVariantLL : JobVariant
		{
			public List<Workorder> JobPositions { get; set; }
			/// <summary>
			/// Hides the base Unknown() to return the report's own type. Its Guid.Empty key
			/// collects positions without a variant.
			/// </summary>
			public static new JobVariantLL Unknown()
			{
				var ret = new JobVariantLL { JV_PK = Guid.Empty, JV_Key = "Unknown" };
				ret.JV_Description = ret.JV_Key;
				return ret;
			}

            public JobVariantLL() : base()
            {
                JobPositions = new List<Workorder>();
            }

            /// <summary>
            /// Copies the variant's properties after the parameterless constructor has created an
            /// empty JobPositions list.
            /// </summary>
            public JobVariantLL(JobVariant jobvar) : this()
            {
                CopyProperties(jobvar);
            }
		}

		/// <summary>
		/// One job position drawn as a bar beside the pipe and, for the selected variant, listed as
		/// one or two labels.
		/// </summary>
		[System.Diagnostics.DebuggerDisplay("Workorder {POS_Type,nq} {(isSectionGeneral) ? \"SG\" : \"  \",nq} {POS_Text1} at {POS_Distance},{POS_Length}")]
		protected class Workorder : LinearGraphObject
		{
			public Workorder(JOBPOS jobpos)
			{
				CopyProperties(jobpos);
				// JobVariant_FK is the key PrepareWorkOrders uses to find this position's variant.
				JobVariant_FK = POS_JobVariant_FK.DataField();
			}

			public Guid POS_PK { get; set; }
			public Nullable<Guid> POS_JobVariant_FK { get; set; }
			public string POS_Type { get; set; }
			public string POS_Position { get; set; }
			public string POS_Text1 { get; set; }
			public string POS_Text2 { get; set; }
			public Nullable<decimal> POS_Quantity1 { get; set; }
			public string POS_Unit { get; set; }
			public string POS_ObjectType { get; set; }
			public Nullable<decimal> POS_Price1 { get; set; }
			public Nullable<decimal> POS_Total1 { get; set; }
			public Nullable<decimal> POS_ObjectLength { get; set; }
			public Nullable<decimal> POS_Length { get; set; }
			public Nullable<decimal> POS_Distance { get; set; }
			public Nullable<int> POS_Color { get; set; }

			/// <summary>
			/// Engine colour packed with red in the low byte, see LLColorInt.
			/// </summary>
			public int WO_Color { get { return LinearGraphShape.LLColorInt(DrawColor); } }

			[Browsable(false)]
			public Guid JobVariant_FK { get; set; }
			/// <summary>
			/// Section-general positions are excluded from the graph and the labels by
			/// GetVariantOnGraph.
			/// </summary>
			[Browsable(false)]
			public bool isSectionGeneral { get { return V_POS_Type; } }

			public bool V_POS_Type { get; set; }

			/// <summary>
			/// Marks a position that covers the whole object: it starts at distance 0 and its
			/// nonzero length equals POS_ObjectLength. For example, 0 / 48 / 48 qualifies, while 0
			/// / 20 / 48 does not.
			/// </summary>
			[Browsable(false)]
			public override bool WholeLength { get { return POS_Distance.HasValue && POS_Distance.Value == 0 && POS_ObjectLength.HasValue && Length != 0 && POS_ObjectLength.Value == Length; } }
			[Browsable(false)]
			public override decimal Length { get { return POS_Length.DataField(); } }
			[Browsable(false)]
			public override decimal Distance { get { return POS_Distance.DataField(); } }
			/// <summary>
			/// A stored colour has its alpha forced to 255. Positions without a colour are drawn in
			/// DeepPink.
			/// </summary>
			[Browsable(false)]
			public override Color DrawColor { get { return POS_Color.HasValue ? (Color.FromArgb(0xff, Color.FromArgb(POS_Color.Value))) : Color.DeepPink; } }

			/// <summary>
			/// One label for a point position and two for a span. For example, text "Lining" at 12
			/// m with length 5 gives "Lining - Start" at 12 and "Lining - End" at 17, with the
			/// translated words.
			/// </summary>
			public List<ReportObservation> GetLabels()
			{
				string translationCLASSNAME = "TORLATIX.App.ValvaRia.VX.PIPEGRAPH.PipeNetworkDrawing";
				string start = (Translation.Txt(translationCLASSNAME, "WorkOrder-Start", "Start"));
				string end = (Translation.Txt(translationCLASSNAME, "WorkOrder-End", "End"));
				decimal distance = POS_Distance.DataField();
				List<ReportObservation> ret = new List<ReportObservation>();
				if (this.Length == 0)
				{
					ret.Add(new ReportObservation(distance, POS_Text1, DrawColor));
				}
				else
				{
					ret.Add(new ReportObservation(distance, POS_Text1 + " - " + start, DrawColor));
					ret.Add(new ReportObservation(distance + Length, POS_Text1 + " - " + end, DrawColor));
				}
				return ret;
			}

			/// <summary>
			/// Each object supplies its own shape type, which fixes the fill style.
			/// </summary>
			public override LinearGraphShape newShape()
			{
				return new WorkorderShape();
			}
		}

		/// <summary>
		/// Continuous defect spanning from its smallest to its largest observed distance.
		/// Observations sharing the CD code without its first character are merged into one.
		/// </summary>
		protected class ContDefect : LinearGraphObject, IComparable<ContDefect>
		{
			protected string Name { get; set; }
			public decimal DistanceMax { get; set; }
			protected decimal DistanceStart { get; set; }


			/// <summary>
			/// Starts as a zero-length span at the first distance seen.
			/// </summary>
			public ContDefect(string startId, decimal distance)
			{
				Name = startId;
				DistanceStart = distance;
				DistanceMax = distance;
			}

			/// <summary>
			/// Widens the span to include the distance. For example, a span of 3–7 with a distance
			/// of 1.5 becomes 1.5–7.
			/// </summary>
			public void AdjustLength(decimal distance)
			{
				DistanceStart = Math.Min(DistanceStart, distance);
				DistanceMax = Math.Max(DistanceMax, distance);
			}

			/// <summary>
			/// Orders by start distance, which MergeContDefectObjects needs for its single pass.
			/// </summary>
			public int CompareTo(ContDefect other)
			{
				return DistanceStart.CompareTo(other.DistanceStart);
			}

			/// <summary>
			/// Length is end minus start, so a defect seen only once has length 0 and is drawn as a
			/// short centred mark.
			/// </summary>
			public override decimal Distance { get { return DistanceStart; } }
			public override decimal Length { get { return DistanceMax - DistanceStart; } }
			public override Color DrawColor { get { return Color.DarkGray; } }

			public override LinearGraphShape newShape()
			{
				return new ContDefectShape();
			}
		}

		/// <summary>
		/// Base for anything drawn as a bar in a lane beside the pipe. Its CompareTo decides the
		/// order in which lanes are assigned.
		/// </summary>
		protected abstract class LinearGraphObject : WCEntityObjectBase, IComparable<LinearGraphObject>, IStableSort
		{
			[Browsable(false)]
			public abstract decimal Length { get; }
			[Browsable(false)]
			public abstract decimal Distance { get; }
			[Browsable(false)]
			public abstract Color DrawColor { get; }
			[Browsable(false)]
			public int stableSortNr { get; set; }
			[Browsable(false)]
			public virtual bool WholeLength { get { return false; } }

			public abstract LinearGraphShape newShape();

			/// <summary>
			/// Orders whole-length items first, then items with a length from longest to shortest,
			/// then point items, with stableSortNr breaking ties. For example, whole-length A, 5 m
			/// B, 2 m C and point D sort as A, B, C, D, so long bars take the inner lanes.
			/// </summary>
			public int CompareTo(LinearGraphObject other)
			{
				if (this.WholeLength)
				{
					if (other.WholeLength)
						return stableSortNr.CompareTo(other.stableSortNr);
					else
						return -1;
				}
				else if (this.Length > 0)
				{
					if (other.WholeLength)
						return 1;
					else if (other.Length > 0)
					{
						// want to sort in reverse order, so
						int res = other.Length.CompareTo(this.Length);
						return (res == 0) ? stableSortNr.CompareTo(other.stableSortNr) : res;
					}
					else
						return -1;
				}
				else
				{
					if (other.WholeLength)
						return 1;
					else if (other.Length > 0)
						return 1;
					else
						return stableSortNr.CompareTo(other.stableSortNr);
				}
			}
		}

		/// <summary>
		/// Fill and frame settings that LL_Rectangle receives for one shape.
		/// </summary>
		protected class RectangleStyle
		{
			public string fillColor;
			public bool frameSolid;
			public string frameColor;
			public string frameWidth;
			public string fillPattern;
		}

		/// <summary>
		/// Pair of mirrored rectangles either side of the pipe. X is in paper mm, while Y and
		/// Height are in metres along the pipe until drawing converts them.
		/// </summary>
		protected abstract class LinearGraphShape
		{
			/// <summary>
			/// Shared by all shapes. DrawDynamicItems sets both before building shapes, and they
			/// must be set before any LaneNr is assigned.
			/// </summary>
			public static float PipeCenterX;
			public static float LaneZeroOffsetX;

			/// <summary>
			/// Right-hand rectangle. Left, Width, Top and Height below read and write it.
			/// </summary>
			public RectangleF MainRectangle;
			/// <summary>
			/// Left-hand mirror image of the main rectangle, refreshed only when LaneNr is set.
			/// </summary>
			public RectangleF m_leftRectangle;
			public Color DrawColor;

			int m_laneNr;
			/// <summary>
			/// Setting the lane immediately recomputes both rectangles, so Top and Height must
			/// already be final.
			/// </summary>
			public int LaneNr
			{
				get { return m_laneNr; }
				set { m_laneNr = value;	RepositionRectangles();	}
			}

			public float Left { get { return this.MainRectangle.X; } set { this.MainRectangle.X = value; } }
			public float Width { get { return this.MainRectangle.Width; } set { this.MainRectangle.Width = value; } }
			public float Right { get { return this.MainRectangle.Right; } }
			public float Top { get { return this.MainRectangle.Y; } set { this.MainRectangle.Y = value; } }
			public float Height { get { return this.MainRectangle.Height; } set { this.MainRectangle.Height = value; } }
			public float Bottom { get { return this.MainRectangle.Bottom; } }

			protected abstract RectangleStyle getRectangleStyle();


			/// <summary>
			/// Each lane is 1.5 mm wide with a 0.75 mm gap. With LaneZeroOffsetX 2.25, lane 0
			/// starts 2.25 mm and lane 1 starts 4.5 mm right of the centre. The left copy mirrors
			/// this, ending the same distance left of the centre.
			/// </summary>
			private void RepositionRectangles()
			{
				Width = 1.5f;
				float deltaLeft = LaneZeroOffsetX + (Width + 0.75f) * LaneNr;

				Left = PipeCenterX + deltaLeft;

				m_leftRectangle.Y = Top;
				m_leftRectangle.Width = Width;
				m_leftRectangle.X = PipeCenterX - deltaLeft - m_leftRectangle.Width;
				m_leftRectangle.Height = Height;
			}

			/// <summary>
			/// Draws only the parts of both rectangles that fall inside the page's metre span.
			/// </summary>
			public void CreateLLObjects(RectangleF pageRect, Action<RectangleF, RectangleStyle> drawRectangle)
			{
				CreateIntersectionObject(MainRectangle, pageRect, drawRectangle);
				CreateIntersectionObject(m_leftRectangle, pageRect, drawRectangle);
			}

			private void CreateIntersectionObject(RectangleF workorderRectangle, RectangleF pageRect, Action<RectangleF, RectangleStyle> drawRectangle)
			{
				// The page rectangle spans X 0 to 100, so the intersection mainly clips Y. An
				// empty result skips drawing.
				var res = RectangleF.Intersect(workorderRectangle, pageRect);
				if (res.Width == 0)
					return;

				drawRectangle(res, getRectangleStyle());
			}

			/// <summary>
			/// Engine colour text, for example Color.Red gives "RGB(255,0,0)".
			/// </summary>
			public static string LLColorRGB(Color color)
			{
				return string.Format("RGB({0},{1},{2})", color.R, color.G, color.B);
			}
			/// <summary>
			/// Packs blue into the high byte and red into the low byte. Red gives 255, green gives
			/// 65280 and blue gives 16711680.
			/// </summary>
			public static int LLColorInt(Color color)
			{
				return (color.B << 16) + (color.G << 8) + (color.R);
			}
		}

		/// <summary>
		/// Solid fill in the work order's own colour, with no frame.
		/// </summary>
		protected class WorkorderShape : LinearGraphShape
		{
			protected override RectangleStyle getRectangleStyle()
			{
				return new RectangleStyle { fillColor = LLColorRGB(DrawColor) };
			}
		}

		/// <summary>
		/// Dark grey with a framed, patterned fill. The style object is shared by all
		/// continuous-defect shapes.
		/// </summary>
		protected class ContDefectShape : LinearGraphShape
		{
			protected static string drawColor = LLColorRGB(Color.DarkGray);
			protected static RectangleStyle rectStyle = new RectangleStyle
			{
				fillColor = drawColor,
				frameSolid = true,
				frameColor = drawColor,
				fillPattern = "121"
			};

			protected override RectangleStyle getRectangleStyle()
			{
				return rectStyle;
			}
		}

		//
		//	Layer management
		//
		public class ReportPage
		{
			/// <summary>
			/// 1-based page number. Page 1 uses the Y1 start positions and every other page uses
			/// YN.
			/// </summary>
			public int pageNo; // starts with 1 for the first page
			/// <summary>
			/// noOfObsOnPage counts this page's observations, and noOfObsCumulative counts those on
			/// this and all earlier pages, measured from m_startObsIndex.
			/// </summary>
			public int noOfObsOnPage;
			public int noOfObsCumulative; // number of observations printed so far - including this page

			// for the report engine; calculated
			public int printFromIndex; // index of first item to print on page
			public int printToIndex; // index of last  item to print on page
			/// <summary>
			/// Distances of the first and last observations on the page, or the page's pipe span in
			/// fixed-scale mode.
			/// </summary>
			public decimal printFromDistance;
			public decimal printToDistance;
			/// <summary>
			/// Span of pipe in metres that this page draws. Observation positions are measured from
			/// printPipeStart.
			/// </summary>
			public decimal printPipeStart;
			public decimal printPipeEnd;
			/// <summary>
			/// A 100-wide rectangle covering the page's metre span, used to clip shapes and
			/// uninspected areas to this page.
			/// </summary>
			public RectangleF pageRect()
			{
				return new RectangleF(0, (float)printPipeStart, 100, (float)(printPipeEnd - printPipeStart));
			}

			public override string ToString()
			{
				return $"ReportPage {pageNo}: {printPipeStart}-{printPipeEnd} [{printFromIndex}-{printToIndex}]";
			}
		}
        
        //
        //	Layer management
        //
		protected void FillReportPageCollection(int iScale = 0)
		{
			// Splits the observations into pages. With iScale 0 it fills each page up to its row
			// capacity and then places the page borders halfway between neighbouring pages'
			// observations. With a fixed scale it cuts the pipe into lengths that fit each page
			// and stops at any page whose rows are full.
			ReportPage pageData = null;
			int noOfObservation = 0;
			if (m_observationList.Count > 0)
			{
				noOfObservation = m_endObsIndex - m_startObsIndex + 1;
			}

			// With no observations there is one page with indexes -1 that shows the whole printed
			// span.
			if (noOfObservation == 0)
			{
				pageData = new ReportPage();
				pageData.pageNo = 1;
				pageData.noOfObsOnPage = 0;
				pageData.noOfObsCumulative = 0;
				pageData.printFromIndex = -1;
				pageData.printToIndex = -1;
				pageData.printFromDistance = m_sectionStartAtDist;
				pageData.printToDistance = m_sectionStartAtDist + m_sectionLengthToPrint;
				pageData.printPipeStart = m_sectionStartAtDist;
				pageData.printPipeEnd = m_sectionStartAtDist + m_sectionLengthToPrint;
				m_reportPages.Add(pageData);
				return;
			}
			// iterate through observations
#pragma warning disable S1481 // Unused local variables should be removed
			int pageNo = 0, nextPageObservationsCount = m_noOfObsOnPage1, i = m_startObsIndex;
			// Metres of pipe one page holds at the given scale. For example, 143 mm at 1:200 gives
			// 28.6 m on page 1. With iScale 0 these are 0 and unused.
			decimal sectionLengthToPrint = m_sectionLengthToPrint, pipeHeightPageUnscaled1 = m_pipeLengthPage1 * iScale / 1000, pipeHeightPageUnscaledN = m_pipeLengthPageN * iScale / 1000;
			decimal deltaLength = Math.Min(sectionLengthToPrint, pipeHeightPageUnscaled1), pipeStart = m_sectionStartAtDist;

            // Observations printed at a manhole centre are treated as lying at the first or last
            // regular distance, so they sort onto the first or last page.
            decimal firstRegularDistance = m_sectionStartAtDist;
			atFirstRegularObs(obs => firstRegularDistance = obs.Distance);
			decimal lastRegularDistance = m_sectionStartAtDist + m_sectionLengthToPrint;
			atLastRegularObs(obs => lastRegularDistance = obs.Distance);

			// Unscaled mode loops until every observation is placed, while scaled mode loops until
			// the whole pipe length is consumed, even across pages with no observations.
			while (iScale == 0 ? i <= m_endObsIndex : sectionLengthToPrint > 0)
			{
				pageData = new ReportPage();
				++pageNo;
				pageData.pageNo = pageNo;
				pageData.noOfObsOnPage = 0;
				pageData.printFromIndex = Math.Min(m_endObsIndex, i);
				pageData.printPipeStart = pipeStart;
				while (i <= m_endObsIndex)
				{
					// A scaled page stops at the first observation beyond its pipe span.
					var distance = getDistanceObservation(m_observationList[i], firstRegularDistance, lastRegularDistance);
					if (iScale != 0 && distance > pipeStart + deltaLength)
						break;
					// have encountered OBS...
					int j = i + 1;
					// Counts the run of observations sharing this distance, so that they stay
					// together on one page.
					for (; j <= m_endObsIndex; ++j)
						if (getDistanceObservation(m_observationList[j], firstRegularDistance, lastRegularDistance) != distance)
							break;
					int difference = j - i;
					// For example, 16 rows used, a capacity of 17 and a run of 3 do not fit. The
					// page ends at 16, and the run starts the next page.
					if (difference + pageData.noOfObsOnPage <= nextPageObservationsCount)
					{
						pageData.noOfObsOnPage += difference;
						i += difference;
					}
					else
					{
						// The page's pipe ends at the distance where the run that did not fit
						// begins.
						deltaLength = distance - pageData.printPipeStart;

						// A run longer than a whole page can never fit, so the current page is
						// filled to capacity and the rest of the run continues on the next page.
						if (difference > nextPageObservationsCount)
						{
							// the observations on page exceed the observation capacity of the current page, while capacity of next page is full, too.
							int toAddOnPage = nextPageObservationsCount - pageData.noOfObsOnPage;
							pageData.noOfObsOnPage += toAddOnPage;
							i += toAddOnPage;
						}
						break;
					}
				}
				// Pages are consecutive: each page's pipe starts where the previous one ended.
				pageData.printPipeEnd = pipeStart + deltaLength;
				pipeStart = pageData.printPipeEnd;
				pageData.noOfObsCumulative = i - m_startObsIndex;
				pageData.printToIndex = i - 1;
				// In unscaled mode the page covers the distances of its first and last
				// observation. Scaled mode uses the pipe span instead.
				pageData.printFromDistance = (iScale == 0) ? getDistanceObservation(m_observationList[pageData.printFromIndex], firstRegularDistance, lastRegularDistance) : pageData.printPipeStart;
				pageData.printToDistance = (iScale == 0) ? getDistanceObservation(m_observationList[pageData.printToIndex], firstRegularDistance, lastRegularDistance) : pageData.printPipeEnd;
				m_reportPages.Add(pageData);

				// Only the first page uses the page 1 capacity. Later pages use the N values.
				nextPageObservationsCount = m_noOfObsOnPageN;
				sectionLengthToPrint -= deltaLength;
				deltaLength = Math.Min(sectionLengthToPrint, pipeHeightPageUnscaledN);
			}

			// Scaled pages keep their length-based spans. Only unscaled pages get the midpoint
			// borders below.
			if (iScale != 0)
				return;

			decimal gap = 0;
			pageData = m_reportPages[0];
			pageData.printPipeStart = m_sectionStartAtDist;
			// A single page spans the whole printed length.
			if (pageNo == 1)
			{
				pageData.printPipeEnd = m_sectionStartAtDist + m_sectionLengthToPrint;
				return;
			}
			// The border goes halfway between neighbours. For example, page 1 ending at an
			// observation at 40 m and page 2 starting at 46 m gives gap 3, so page 1 ends and page
			// 2 starts at 43 m.
			gap = (m_reportPages[1].printFromDistance - pageData.printToDistance) * 0.5m;
			pageData.printPipeEnd = pageData.printToDistance + gap;
			// pages between the first and the last
			for (int pgIndex = 1; pgIndex < m_reportPages.Count; ++pgIndex)
			{
				pageData = m_reportPages[pgIndex];
				// Uses the gap computed for the previous border, so each page starts exactly where
				// the previous page ended.
				pageData.printPipeStart = pageData.printFromDistance - gap;
				if (pgIndex == (pageNo - 1))
				{
					// last page
					pageData.printPipeEnd = m_sectionStartAtDist + m_sectionLengthToPrint;
				}
				else
				{
					// some other page apart from the last
					gap = (m_reportPages[pgIndex+1].printFromDistance-pageData.printToDistance) * 0.5m;
					pageData.printPipeEnd = pageData.printToDistance + gap;
				}
			}
#pragma warning restore S1481 // Unused local variables should be removed
		}

        /// <summary>
        /// Distance used for pagination. Observations printed at a manhole centre are moved to the
        /// first regular distance when they lie before it, otherwise to the last regular distance.
        /// </summary>
        private decimal getDistanceObservation(ReportObservation obs, decimal firstRegularDistance, decimal lastRegularDistance)
        {
            var distance = obs.Distance;
            if (!ShouldPrintAtManholeCenter(obs))
                return distance;

            if (distance < firstRegularDistance)
                return firstRegularDistance;

            return lastRegularDistance;
        }

        #region Miscellaneous Methods

        /// <summary>
        /// Picks the smallest whole scale at which each page's pipe span fits its paper height, and
        /// never less than 50. For example, 50 m on page 1 with 143 mm gives ceil(50000 / 143) =
        /// 350, so the scale is 1:350.
        /// </summary>
        protected int CalculateOptimumScale()
		{
#pragma warning disable S1481 // Unused local variables should be removed
			decimal sectionReservedForFirstPage, sectionReservedForOtherPages, sectionReserved;
			sectionReservedForFirstPage = sectionReservedForOtherPages = 0;
			// calculate pipe length allocated for each report page in current scale
			decimal pipeLength;
			// Page 1 has its own paper height, so it is kept separate. The largest of the
			// remaining pages decides the N part.
			for (int index = 0; index < m_reportPages.Count; ++index)
			{
				pipeLength = m_reportPages[index].printPipeEnd - m_reportPages[index].printPipeStart;
				if (index == 0)
					sectionReservedForFirstPage = pipeLength;
				else
					sectionReservedForOtherPages = Math.Max(sectionReservedForOtherPages, pipeLength);
			}
			decimal ret1 = Math.Ceiling(sectionReservedForFirstPage * 1000 / m_pipeLengthPage1);
			decimal ret2 = Math.Ceiling(sectionReservedForOtherPages * 1000 / m_pipeLengthPageN);
			return (int)Math.Max(Math.Max(ret1, ret2), 50);
#pragma warning restore S1481 // Unused local variables should be removed
		}

		/// <summary>
		/// Paper mm for a length in metres. For example, 7 m at 1:200 gives 35 mm.
		/// </summary>
		public decimal ScalePipeLengthMtoPaperMM(decimal pipeM)
		{
			return pipeM * 1000 / m_graphicScale;
		}

		/// <summary>
		/// Paper Y in mm of a pipe distance on the given page. For example, on page 2 starting at
		/// 43 m, 50 m at 1:200 gives 35 + 59 = 94 mm with the default YN.
		/// </summary>
		protected decimal positionPipeMtoPaperMM(decimal pipeM, ReportPage reportPage)
		{
			// convert pipeM to paperMM
			decimal initialY = (reportPage.pageNo == 1) ? m_pipeGraphicStartY1 : m_pipeGraphicStartYN;
			return ScalePipeLengthMtoPaperMM(pipeM - reportPage.printPipeStart) + initialY;
		}
		#endregion Miscellaneous Methods

		#region Printing Methods

		/// <summary>
		/// Sets, for every observation, where its guideline leaves the pipe and which text row it
		/// reaches. The text rows keep at least one row pitch apart and stay between the page's
		/// observation start and the observation end. It also sets the spacing that moves table
		/// rows to those positions.
		/// </summary>
		protected void CalculateObsPositionOnGraphic()
		{
#pragma warning disable S1481 // Unused local variables should be removed
			List<decimal> availableGuideLineLengths = new List<decimal>();
			// Page 1 text may start no higher than Y1. The value switches to YN after the first
			// page.
			decimal obsCumulativeY = m_observationStartY1;
			// Observations at a manhole centre start their guideline half an icon beyond the pipe
			// end, at the node symbol.
			decimal heightOffset = m_manholeIconSizeYMM * 0.5m;
			for (int pgIndex = 0; pgIndex < m_reportPages.Count; ++pgIndex)
			{
                ReportPage currentPage = m_reportPages[pgIndex];
				// may be no OBS at all or none on this page, anyway do not do any calculations
				if (currentPage.noOfObsOnPage != 0)
				{
					availableGuideLineLengths.Clear();
					for (int i = currentPage.printFromIndex; i <= currentPage.printToIndex; ++i)
					{
						if (ShouldPrintAtManholeCenter(m_observationList[i]))
						{
							// A manhole-centre observation at the start distance, within 1 mm,
							// attaches above the page's pipe start. Otherwise it attaches below
							// the pipe end.
							m_observationList[i].GuidelineStartY = m_observationList[i].Distance <= m_sectionStartAtDist + 1m / 1000 ? 
								positionPipeMtoPaperMM(currentPage.printPipeStart, currentPage) - heightOffset :
								positionPipeMtoPaperMM(currentPage.printPipeEnd, currentPage) + heightOffset;
						}
						else
							m_observationList[i].GuidelineStartY = positionPipeMtoPaperMM(m_observationList[i].Distance, currentPage);
						// Each text row's top is placed one text line above where its guideline
						// meets the pipe, so the line ends at the text baseline.
						availableGuideLineLengths.Add(m_observationList[i].GuidelineStartY - m_textLineHeightMM);
					}
					// handle first observation (qualifying for a potential overlap):
					// guideline must not exceed the normal position of the observation
					if (availableGuideLineLengths[0] < obsCumulativeY)
						availableGuideLineLengths[0] = obsCumulativeY;
					// Forward pass: each row is pushed down to at least one pitch below the
					// previous row. For example, wanted tops 116.5, 118.5 and 121.5 with a 10 mm
					// pitch become 116.5, 126.5 and 136.5.
					for (int j = 1; j < availableGuideLineLengths.Count; ++j)
						availableGuideLineLengths[j] = Math.Max(availableGuideLineLengths[j], availableGuideLineLengths[j - 1] + m_obsLineSpaceMM);

					// Backward pass: the last row is pulled up to fit before the observation end,
					// then each earlier row is kept at least one pitch above the next.
					if (availableGuideLineLengths[availableGuideLineLengths.Count - 1] + m_obsLineSpaceMM > m_observationEnd)
						availableGuideLineLengths[availableGuideLineLengths.Count - 1] = m_observationEnd - m_obsLineSpaceMM;
					for (int j = availableGuideLineLengths.Count - 2; j >= 0; --j)
						availableGuideLineLengths[j] = Math.Min(availableGuideLineLengths[j], availableGuideLineLengths[j + 1] - m_obsLineSpaceMM);

					int guideIndex = currentPage.printFromIndex;
					for (int obsIndex = 0; guideIndex <= currentPage.printToIndex; ++obsIndex, ++guideIndex)
					{
						// The guideline ends one text line below the final row top.
						m_observationList[guideIndex].GuidelineEndY = availableGuideLineLengths[obsIndex] + m_textLineHeightMM;
						// Only the first row on a page gets top spacing, moving it from the page's
						// start Y down to its row. In the example above, 116.5 - 98 gives 18.5 mm.
						m_observationList[guideIndex].spacingTop = (obsIndex == 0) ? availableGuideLineLengths[obsIndex] - obsCumulativeY : 0;
						// Bottom spacing is the gap beyond one pitch to the next row, or to the
						// observation end for the last row on the page.
						m_observationList[guideIndex].spacingBottom = ((guideIndex == currentPage.printToIndex) ? m_observationEnd : availableGuideLineLengths[obsIndex + 1]) - availableGuideLineLengths[obsIndex] - m_obsLineSpaceMM;
						// Work-order rows are fixed to one text line high, so the missing pitch
						// minus text height is added to keep the rows below in place.
						if (m_observationList[guideIndex].IsWorkorderLabel)
							m_observationList[guideIndex].spacingBottom += m_obsLineSpaceMM - m_textLineHeightMM;
					}
				}
                obsCumulativeY = m_observationStartYN;
            }
		}
#pragma warning restore S1481 // Unused local variables should be removed

		/// <summary>
		/// Listing layout: rows are not aligned to a graphic. Only the last row on each page is
		/// padded to the observation end, and work-order rows are padded to a full pitch.
		/// </summary>
		protected void CalculateObsPositionOnListing()
		{
			for (int pg = 0; pg < m_reportPages.Count; ++pg)
			{
				ReportPage currentPage = m_reportPages[pg];
				if (currentPage.noOfObsOnPage == 0)
				{
					// may be no OBS at all or none on this page, anyway do not do any calculations
					continue;
				}

				decimal obsStartY = currentPage.pageNo == 1 ? m_observationStartY1 : m_observationStartYN;
				decimal spaceNeededForObs = currentPage.noOfObsOnPage * m_obsLineSpaceMM;

				// For example, 17 rows at 10 mm from Y1 98 on a page ending at 274 give the last
				// row 274 - (98 + 170) = 6 mm of bottom space.
				m_observationList[currentPage.printToIndex].spacingBottom = m_observationEnd - (obsStartY + spaceNeededForObs);

				for (int i = currentPage.printFromIndex; i <= currentPage.printToIndex; ++i)
					if (m_observationList[i].IsWorkorderLabel)
						m_observationList[i].spacingBottom += m_obsLineSpaceMM - m_textLineHeightMM;
			}
		}

		/// <summary>
		/// Computes the observation column widths in engine units from the options. Widths of
		/// hidden columns are handed to the text column, or split between text and picture when
		/// pictures are shown.
		/// </summary>
		protected void SetColumnWidth()
		{
			// With small pictures the text column is narrower, and the picture and time code
			// columns are removed without handing their width on.
			m_colWidthObsText = m_printOptions.PrintSmallPicture ? 62000 : 73000;
			m_colWidthOpcode = 15000;
			m_colWidthTimecode = 14000;
			m_colWidthPicture = 14000;
			m_colWidthGrade = 14000;
			if (m_printOptions.PrintSmallPicture)
			{
				m_colWidthPicture = 0;
				m_colWidthTimecode = 0;
				return;
			}

			int spareWidth = 0;
			if (!m_printOptions.ShowObsCode)
			{
				spareWidth += m_colWidthOpcode;
				m_colWidthOpcode = 0;
			}
			if (!m_printOptions.ShowTimecode)
			{
				spareWidth += m_colWidthTimecode;
				m_colWidthTimecode = 0;
			}
			if (!m_printOptions.ShowGrade)
			{
				spareWidth += m_colWidthGrade;
				m_colWidthGrade = 0;
			}
			if (!m_printOptions.ShowPicture)
			{
				spareWidth += m_colWidthPicture;
				m_colWidthPicture = 0;
			}

			// For example, with op-code and time code hidden, the spare 29000 is halved, giving a
			// picture width of 28500 and a text width of 87500.
			if (m_printOptions.ShowPicture)
			{
				spareWidth /= 2;
				m_colWidthPicture += spareWidth;
			}
			m_colWidthObsText += spareWidth;
		}

		/// <summary>
		/// Finds the first field whose contents contain the name, ignoring case. A prefix such as
		/// "OBS_PIC" therefore matches whichever picture field comes first.
		/// </summary>
		private bool FindReportColumn(string colName, TableLineData lineData, out int colIndex)
		{
			for (int i = 0; i < lineData.Fields.Count; ++i)
			{
				if (((TableFieldText)lineData.Fields[i]).Contents.IndexOf(colName, StringComparison.InvariantCultureIgnoreCase) >= 0)
				{
					colIndex = i;
					return true;
				}
			}
			colIndex = -1;
			return false;
		}

		/// <summary>
		/// Hides a column found by name in both the header and the given data lines. Nothing
		/// happens when the name does not occur.
		/// </summary>
		private void DisableReportColumn(string colName, ref int spareWidth, ref int noOfInvisibleColumn, TableLineHeader lineHeader, params TableLineData[] lineData)
		{
			if (!FindReportColumn(colName, lineData[0], out int colIndex))
				return;

			DisableReportColumn(colIndex, ref spareWidth, ref noOfInvisibleColumn, lineHeader, lineData);
		}

		/// <summary>
		/// Hides the column by setting its condition to "False" and adds its width from the first
		/// data line to spareWidth, counting it as invisible.
		/// </summary>
		private void DisableReportColumn(int colIndex, ref int spareWidth, ref int noOfInvisibleColumn, TableLineHeader lineHeader, params TableLineData[] lineData)
		{
			foreach (TableLineData line in lineData)
				line.Fields[colIndex].Condition = "False";
			lineHeader.Fields[colIndex].Condition = "False";
			// Engine widths are stored as strings, so they are converted to add them up.
			spareWidth += Convert.ToInt32(lineData[0].Fields[colIndex].Width);
			noOfInvisibleColumn += 1;
		}

		/// <summary>
		/// Widens a named column by extraWidth in the header and every given data line.
		/// </summary>
		private void IncreaseReportColumnWith(string colName, int extraWidth, TableLineHeader lineHeader, params TableLineData[] lineData)
		{
			if (!FindReportColumn(colName, lineData[0], out int colIndex))
				return;

			lineHeader.Fields[colIndex].Width = AdjustReportColumnWidth(lineHeader.Fields[colIndex].Width, extraWidth);
			foreach (TableLineData line in lineData)
				line.Fields[colIndex].Width = AdjustReportColumnWidth(line.Fields[colIndex].Width, extraWidth);
		}

		/// <summary>
		/// Writes the new width back as text, using the fixed culture.
		/// </summary>
		private string AdjustReportColumnWidth(string width, int extraWidth)
		{
			return (Convert.ToInt32(width) + extraWidth).ToString(m_cultureInfo);
		}

		/// <summary>
		/// Hides columns that the options switch off in the engine table itself, and shares the
		/// freed width out among the remaining columns from index 3 on.
		/// </summary>
		protected void SetReportContainerColumnWidth(SubItemTable table)
		{
			string colOpCode = "OBS_OpCode";
			string colTimeCtr = "OBS_TimeCtr";
			string colPicture = "OBS_PIC";
			string colObservation = "OBS_Observation";
			int spareWidth = 0;
			int noOfInvisibleColumn = 0;
			bool graphicalLayout = m_printOptions.GraphicalLayout;
			// The small-picture layout uses its own header and data line pair, so the right pair
			// is edited.
			TableLineHeader obsHeader = table.Lines.Header[m_printOptions.PrintSmallPicture ? "ObsHeaderSmallPicture" : "ObsHeader"];
			TableLineData obsData = table.Lines.Data[m_printOptions.PrintSmallPicture ? "ObsDataSmallPicture" : "ObsData"];
			TableLineData workorderData = table.Lines.Data["Workorder"];

			// Outside the graphical layout, column 1 is hidden, also in the work-order line. Its
			// width goes entirely to the observation text column, and the counters are reset so it
			// is not shared again.
			if (!graphicalLayout)
			{
				DisableReportColumn(1, ref spareWidth, ref noOfInvisibleColumn, obsHeader, obsData, workorderData);
				IncreaseReportColumnWith(colObservation, spareWidth, obsHeader, obsData);
				spareWidth = 0;
				noOfInvisibleColumn = 0;
			}
			if (!m_printOptions.ShowObsCode)
				DisableReportColumn(colOpCode, ref spareWidth, ref noOfInvisibleColumn, obsHeader, obsData);
			if (!m_printOptions.ShowTimecode)
				DisableReportColumn(colTimeCtr, ref spareWidth, ref noOfInvisibleColumn, obsHeader, obsData);
			// Picture columns are removed only when small pictures are not printed, because that
			// layout has no such column to hide.
			if (!m_printOptions.ShowPicture && !m_printOptions.PrintSmallPicture)
				DisableReportColumn(colPicture, ref spareWidth, ref noOfInvisibleColumn, obsHeader, obsData);
			// The grade column is taken to be the last field of the data line.
			if (!m_printOptions.ShowGrade)
				DisableReportColumn(obsData.Fields.Count - 1, ref spareWidth, ref noOfInvisibleColumn, obsHeader, obsData);

			// The first three columns take no share. For example, 28000 spare over 4 visible
			// columns gives 7000 each, and any remainder of the integer division is left unused.
			int noOfVisibleColumns = obsData.Fields.Count - noOfInvisibleColumn - 3;
			int extraWidth = spareWidth / noOfVisibleColumns;
			for (int col = 3; col < obsData.Fields.Count; ++col)
			{
				TableFieldText field = (TableFieldText)obsData.Fields[col];
				if (!field.Condition.Equals("false", StringComparison.InvariantCultureIgnoreCase))
				{
					field.Width = AdjustReportColumnWidth(field.Width, extraWidth);
					obsHeader.Fields[col].Width = AdjustReportColumnWidth(obsHeader.Fields[col].Width, extraWidth);
				}
			}
		}

		#region Dynamic printing Methods

		/// <summary>
		/// Draws the guideline for one observation as three connected lines: across the pipe at the
		/// guideline start, slanting to the text row, then a short horizontal line along the row.
		/// </summary>
		protected void PrintObservationGuideline(ProjectList projList, int obsIndex, int layerID)
		{
			m_LL_Objects = projList.Objects;
			m_LL_layerID = layerID;

			// create two lines joined in an L shape:
			decimal pipeStartX, pipeDiameter;
			// Virtual, so derived reports can change where and how wide the first segment crosses
			// the pipe.
			GuideLine1(obsIndex, out pipeStartX, out pipeDiameter);

			int beginGuideLine1 = (int)pipeStartX;
			int lengthGuideLine1 = (int)pipeDiameter;
			int endLine1 = beginGuideLine1 + lengthGuideLine1;
			// The slanted line ends 15 mm right of the pipe's left edge, converted to engine
			// units. The third segment starts there.
			int pipeCenterX = (int)((m_pipeGraphicStartX + 15) * 1000);
			int observationStartY = (int)(m_observationList[obsIndex].GuidelineStartY * 1000);
			int observationEndY = (int)(m_observationList[obsIndex].GuidelineEndY * 1000);
			// The slanted line's box runs from the higher to the lower Y. The direction value
			// picks which diagonal of that box is drawn, depending on whether the text row lies
			// above the guideline start.
			string directionLine2 = observationEndY < observationStartY ? "1" : "0";
			// line 1
			LL_Line(beginGuideLine1, observationStartY, lengthGuideLine1, 0, m_black, "100");

			// line 2
			LL_Line(endLine1, Math.Min(observationEndY, observationStartY), pipeCenterX - endLine1, Math.Abs(observationStartY - observationEndY), m_black, "100", directionLine2);

			// line 3
			LL_Line(pipeCenterX, observationEndY, m_pipeGraphicGuideLine3WidthSCM, 0, m_black, "100");
		}

		/// <summary>
		/// The first segment spans the full pipe width from its left edge, in engine units.
		/// </summary>
		protected virtual void GuideLine1(int obsIndex, out decimal pipeStartX, out decimal pipeDiameter)
		{
			pipeStartX = m_pipeGraphicStartX * 1000;
			pipeDiameter = m_pipeGraphicWidthMM * 1000;
		}

		#region PrintObservationSymbol methods

		/// <summary>
		/// Changes number only when a clock position matches. 12 takes priority, then 7–11, then
		/// 1–5, checking either position. For example, positions 3 and 9 give val_7_11, and 6 or
		/// unparsed positions leave number unchanged.
		/// </summary>
		private void ValueByClockPos(ref int number, int clock1, int clock2, int val_12, int val_7_11, int val_1_5)
		{
			if (clock1 == 12 || clock2 == 12)
				number = val_12;

			else if (clock1 >= 7 && clock1 <= 11 || clock2 >= 7 && clock2 <= 11)
				number = val_7_11;

			else if (clock1 >= 1 && clock1 <= 5 || clock2 >= 1 && clock2 <= 5)
				number = val_1_5;
		}

		/// <summary>
		/// Chooses the drawing number for an observation: first from its code-type flags and clock
		/// positions, then from the first configured symbol whose op-code pattern matches. A
		/// matched LeftIn or CLeftIn key is resolved again by clock position.
		/// </summary>
		private int AssignObservationSymbol(int obsIndex)
		{
			string clockpos1 = m_observationList[obsIndex].ClockPosition1;
			string clockpos2 = m_observationList[obsIndex].ClockPosition2;
			string opCode = m_observationList[obsIndex].OpCode;
			long obsCodeType = m_observationList[obsIndex].CodeTypeFlag;
			int number = 0;
			string symbolKey = "";

			// A clock position that cannot be parsed becomes 0, which matches no clock range.
			int.TryParse(clockpos1, out int clock1);
			int.TryParse(clockpos2, out int clock2);

			if (obsCodeType.CheckCodeType(CodeTypeFlag.ConnectionType))		// Connection lateral			OBS_CONNECTION_LATERAL = 1
				number = 13;
			else if (obsCodeType.CheckCodeType(CodeTypeFlag.DEF_CRACK))		// Cracks						DEF_CRACK = 8
				ValueByClockPos(ref number, clock1, clock2, 5, 1, 3);
			else if (obsCodeType.CheckCodeType(CodeTypeFlag.DEF_DEFORMATION))		// Deformation					DEF_DEFORMATION = 16
				ValueByClockPos(ref number, clock1, clock2, 5, 6, 8);
			else if (obsCodeType.CheckCodeType(CodeTypeFlag.OBS_JOINT))	// Joint														OBS_JOINT = 32
				number = 10;
			else// not found
				number = 0;

			// symbolKey is still empty at this point, so the configured symbol list is searched
			// every time.
			if (symbolKey == "")
			{
				string symbol;
				// DrawDynamicItems_Init loads this list for the inspection template, so it must
				// run before any symbol is printed.
				foreach (USRSYMBOL symbolItem in m_printSettings.ObsSymbolListByObscode)
				{
					symbol = symbolItem.SYM_ObsCode_Value;
					if (m_printSettings.SymbolMatch(symbol, opCode))
					{
						symbolKey = symbolItem.SYM_Key;
						break;
					}
				}
			}
			// handle LeftIn and CLeftIn:
			if (symbolKey.ToUpperInvariant() == "LEFTIN")
				ValueByClockPos(ref number, clock1, clock2, 5, 1, 3);
			else if (symbolKey.ToUpperInvariant() == "CLEFTIN")
				ValueByClockPos(ref number, clock1, clock2, 5, 6, 8);
			else
				number = ConvertObsSymbolKeyToNumber(symbolKey, number);

			return number;
		}

		#region Node symbols
		/// <summary>
		/// Maps a "PIC_n" key to n for the listed manhole keys, ignoring case. Any other key
		/// returns the default.
		/// </summary>
		private int ConvertNodeSymbolKeyToNumber(string symbolKey, int defaultSymbolNumber)
		{
			int ret = 0; //Blank
			switch(symbolKey.ToUpperInvariant())
			{
				//Manholes
				case "PIC_1":
				case "PIC_2":
				case "PIC_3":
				case "PIC_4":
				case "PIC_5":
				case "PIC_6":
				case "PIC_7":
				case "PIC_11":
				case "PIC_21":
				case "PIC_12":
				case "PIC_22":
				case "PIC_13":
				case "PIC_23":
				case "PIC_14":
				case "PIC_24":
				case "PIC_15":
				case "PIC_16":
				case "PIC_17":
				case "PIC_18":
				case "PIC_19":
				case "PIC_20":
					// Removes "PIC_", so "pic_12" gives 12.
					int.TryParse(symbolKey.Substring(4), out ret);
					break;

				default:
					ret = defaultSymbolNumber;
					break;
			}
			return ret;
		}
		#endregion Node symbols

		#region Observation symbols
		/// <summary>
		/// Maps the listed "SYMBOL_n" keys to n, ignoring case. Any other key, including an empty
		/// one, keeps the number chosen from the flags.
		/// </summary>
		private int ConvertObsSymbolKeyToNumber(string symbolKey, int defaultSymbolNumber)
		{
			int ret = 0; //Blank
			switch (symbolKey.ToUpperInvariant())
			{
				//Oval filled
				case "SYMBOL_10":

				//Oval empty
				case "SYMBOL_13":

				//Filled G80
				case "SYMBOL_100":

				//Filled G40
				case "SYMBOL_110":

				//Squares G10, G20, G30, G60 and G70
				case "SYMBOL_101":
				case "SYMBOL_102":
				case "SYMBOL_103":
				case "SYMBOL_104":
				case "SYMBOL_105":
				//Squares G80 and G40
				case "SYMBOL_106":
				case "SYMBOL_107":
				case "SYMBOL_108":
				case "SYMBOL_109":
					// Removes "SYMBOL_", so "Symbol_105" gives 105.
					int.TryParse(symbolKey.Substring(7), out ret);
					break;

				default:
					ret = defaultSymbolNumber;
					break;
			}
			return ret;
		}

		#endregion Observation symbols

		/// <summary>
		/// Draws the symbol of one observation at its guideline start. It is called twice per page,
		/// once before the pipe rectangle is drawn for numbers 1–4 and 6–9 and once after it for
		/// all other numbers, so the side symbols end up under the pipe.
		/// </summary>
		protected void PrintObservationSymbol(ProjectList projList, int obsIndex, int layerID, int x1, bool drawSymbolsBelowPipe = false)
		{
            // Symbols are placed from a point 1.25 mm right of the pipe's left edge, which is the
            // pipe centre with the 2.5 mm width.
            int x0 = x1 + 1250;

            m_LL_Objects = projList.Objects;
            m_LL_layerID = layerID;

			// Y is taken from GuidelineStartY, so CalculateObsPositionOnGraphic must have run
			// first.
			int y0 = (int)(m_observationList[obsIndex].GuidelineStartY * 1000);//bottom line 
            
            // assign symbol:
			int number = AssignObservationSymbol(obsIndex);

			if (m_WaterFlowSymbol == 2)  // do not print symbol for right to left dir - because it is not mirrored
			{
				if (number == 1)
					number = 2;
				if (number == 3)
					number = 4;
				if (number == 6)
					number = 7;
				if (number == 8)
					number = 9;
			}

			// Image symbols are always 4.7 by 4.2 mm and offset from the pipe centre as each case
			// below sets.
			Action<int, int, string> drawPngSymbol = (x, y, fileName) => LL_Drawing_Symbol(x, y, 4700, 4200, fileName);
			// Fills a rectangle and draws both of its vertical sides in black.
			Action<int, int, int, int, string> drawRectWithLines = (x, y, w, h, color) =>
			{
				LL_Rectangle(x, y, w, h, color);
				LL_Line(x, y, 0, h, m_black, "100", direction: "3");
				LL_Line(x + w, y, 0, h, m_black, "100", direction: "3");
			};

            // Numbers drawn in the call with drawSymbolsBelowPipe true. Any number not in this
            // list, including 0, is drawn only in the other call.
            var listBelowPipe = new List<int> {
                1, 2, 3, 4, 6, 7, 8, 9
            };           

            // some observations need to be printed under and some over the pipe walls
            if (listBelowPipe.Contains(number) != drawSymbolsBelowPipe)
                return;
			// A number without a case, such as 0, draws nothing.
			switch (number)
			{
				case 1:     //Ledning rørende bund fra venstre reversinspektion - black filled tube like this but on left side of pipe (showing left)
					drawPngSymbol(x0 + 1220, y0 - 2800, "LeftIn.png");
					break;
				case 2:     // Bund fra venstre - black tube that spans only half way up on left side of pipe (showing left)
					drawPngSymbol(x0 + 1220, y0 - 1400, "LeftAgainst.png");
					break;
				case 3:     // Bund fra højre reversinspektion - black filled tube but on right side of pipe
					drawPngSymbol(x0 - 5800, y0 - 2800, "RightIn.png");
					break;
				case 4:     // Bund fra højre - black tube that spans only half way up on right side of pipe
					drawPngSymbol(x0 - 5800, y0 - 1400, "RightAgainst.png");
					break;
				case 5:     // Top - open circle on 12 of the pipe
					LL_Ellipse(x0 - 1000, y0 - 1000, 2000, 2000, m_white, null, null, "0");
                    break;
				case 6:     // Top / Circumference - blue filled tube fitting the curved walls on top
					drawPngSymbol(x0 + 1230, y0 - 2800, "CLeftIn.bmp");
					break;
				case 7:     // Reverse inspection: Circumference - blue tube that spans only half way up on left side of pipe
					drawPngSymbol(x0 + 1230, y0 - 1200, "CLeftAgainst.bmp");
					break;
				case 8:     // Circumference - blue filled tube fitting the curved walls on top but on the right side
					drawPngSymbol(x0 - 5840, y0 - 2800, "CRightIn.bmp");
					break;
				case 9:     // Reverse inspection: Circumference - blue tube that spans only half way up but on right side of pipe
					drawPngSymbol(x0 - 5800, y0 - 1200, "CRightAgainst.bmp");
					break;
				case 10:    // neutral color ring: short black circle on 12 of the pipe
					LL_Ellipse(x0 - 2500, y0 - 2500, 5000, 5000, m_black, null, null, "127");
					break;
				case 13:    // Connection Lateral
					DrawSymbolsForAbandoned(obsIndex, x1, y0);
					break;

				//Start of Section Termination observation
				case 100:   //dark grey filled circle - Fjernet lokal leder
					LL_Ellipse(x0 - 5000, y0 - 5000, 10000, 10000, m_darkGrey, null, "100");
					break;
				case 101:   //light grey filled circle - Blandingsledning (både I og Z) - Fjernet lokal leder
					LL_Ellipse(x0 - 5000, y0 - 5000, 10000, 10000, m_lightGrey, null, "100");
					break;
				case 102:   // Own Symbol (quarter circle quarter square)
					LL_Drawing_Symbol(x0 - 2500, y0 - 1250, 5000, 2500, "Symbol_102_new.bmp");
					break;
				case 103:   // open green square - Stikledning i funktion
					drawRectWithLines(x1, y0 - 1200, 2500, 2400, "RGB(127, 202, 109)");
					break;
				case 104:   // open blue square - Overgangsledning
					drawRectWithLines(x1, y0 - 1200, 2500, 2400, "RGB(97, 95, 222)");
					break;
				case 105:   // open red square - Tilstoppet ledning/stikledning
					drawRectWithLines(x1, y0 - 1200, 2500, 2400, "RGB(223, 95, 94)");
					break;
				case 106:   // cross (tilsluttet tilstoppet ledning/stikledning)
					LL_Line(x0 - 1700, y0 - 1700, 3400, 3400, m_red, "600", "0");
					LL_Line(x0 - 1700, y0 - 1700, 3400, 3400, m_red, "600", "1");
					break;
				case 107:   // open yellow square - Sektion er ikke relevant at gennemføre
					drawRectWithLines(x1, y0 - 1200, 2500, 2400, "RGB(223, 176, 96)");
					break;
				case 108:   // open purple square - Forskelligt inspektions system
					drawRectWithLines(x1, y0 - 1200, 2500, 2400, "RGB(223, 94, 210)");
					break;
				case 109:   // open purple square - Sektion ikke besigtiget, levnene på overfladen
					drawRectWithLines(x1, y0 - 1200, 2500, 2400, "RGB(187, 95, 222)");
					break;
				case 110:   // open greenish square - Fjernet leder ej besigtiget hidtil - Fjernet leder Delvist besigtiget
					drawRectWithLines(x1, y0 - 1200, 2500, 2400, "RGB(218, 223, 95)");
					break;

					//End of Section Termination observation
			}
		}

		/// <summary>
		/// Draws the connection mark for an abandoned lateral. When an earlier connection exists,
		/// or when a later relevant observation spans a distance, it draws a red double diagonal.
		/// When the next relevant observation is not a connection, it queues four green dashes to
		/// draw on top.
		/// </summary>
		private void DrawSymbolsForAbandoned(int obsIndex, int x1, int printY)
		{
            var currentObservation = m_observationList[obsIndex];
			// Any connection observation closer to the start than this one decides at once for the
			// diagonal.
			if (m_observationList.Any(o => o.Distance < currentObservation.Distance && o.CodeTypeFlag.CheckCodeType(CodeTypeFlag.ConnectionType)))
			{// draw from right-bottom to left-top (from filled-circle-symbol to open-circle-symbol) 
				DrawDiagonalLineForAbandoned(x1, printY);
				return;
			}
			// The next observation further along that is neither the appended abort-end
			// observation nor excluded by the code-type test.
			var nextNotAbortObs = m_observationList.FirstOrDefault(o => o.Distance > currentObservation.Distance 
						&& o.OBS_Observation != m_printSettings.ReportAbortEndOfPipe
						&& !o.CodeTypeFlag.CheckCodeType(default(CodeTypeFlag)));
			decimal[] height = { 0, 0 };
			// Without a later observation the span runs to the section length, which only differs
			// from the current distance when this is not at the end.
			if (nextNotAbortObs == null)
			{
				height[0] = currentObservation.Distance;
				height[1] = GetSection().Length;
			}
			else
			{
				height[0] = currentObservation.Distance;
				if (nextNotAbortObs.CodeTypeFlag.CheckCodeType(CodeTypeFlag.ConnectionType))
				{// have normal line
					height[1] = nextNotAbortObs.Distance;
				}
				else
				{// have dotted line
					height[1] = currentObservation.Distance;
				}
			}
			// Equal ends mean the next observation is not a connection, so the mark is drawn as
			// dashes.
			if (height[1] == height[0] && nextNotAbortObs != null)
			{
				// Four 1.5 mm dashes, 3 mm apart, queued for DrawOnTop so that they lie above the
				// pipe and the other symbols on the page.
				m_drawListOnTop.Add(() => LL_Line(x1 - 4000, printY, 1500, 0, m_green, "650"));
				m_drawListOnTop.Add(() => LL_Line(x1 - 1000, printY, 1500, 0, m_green, "650"));
				m_drawListOnTop.Add(() => LL_Line(x1 + 2000, printY, 1500, 0, m_green, "650"));
				m_drawListOnTop.Add(() => LL_Line(x1 + 5000, printY, 1500, 0, m_green, "650"));
			}
			else
			{// draw from right-bottom to left-top (from filled-circle-symbol to open-circle-symbol) 
				DrawDiagonalLineForAbandoned(x1, printY);
			}
		}

        /// <summary>
        /// Two parallel red diagonals 6 mm wide, offset by 0.5 mm.
        /// </summary>
        private void DrawDiagonalLineForAbandoned(int x1, int printY)
        {
            LL_Line(x1 - 1750, printY - 1000, 6000, 1000, m_red, "400", "1");
            LL_Line(x1 - 1750, printY - 500, 6000, 1000, m_red, "400", "1");
        }

        #endregion PrintObservationSymbol methods
        /// <summary>
        /// Every engine object gets its box in engine units and the current layer, so it appears
        /// only on that layer's page.
        /// </summary>
        protected void LL_init_ObjectBase(ObjectBase obj, int x, int y, int w, int h)
		{
			obj.Position.Set(x, y, w, h);
			obj.LayerId = m_LL_layerID;
		}


		/// <summary>
		/// Unset styles default to a light grey fill, a black frame and width "200". The fill
		/// pattern stays at the engine default unless one is given.
		/// </summary>
		protected void LL_Ellipse(int x, int y, int w, int h, string fillColor = null,
									 string frameColor = null, string frameWidth = null, string fillPattern = null)
		{
			ObjectEllipse newObj = new ObjectEllipse(m_LL_Objects);
			newObj.Filling.Color = fillColor ?? m_lightGrey;
			newObj.Frame.Color = frameColor ?? m_black;
			newObj.Frame.Width = frameWidth ?? "200";
			if (fillPattern != null)
				newObj.Filling.Pattern = fillPattern;
			LL_init_ObjectBase(newObj, x, y, w, h);
		}

		/// <summary>
		/// The frame is drawn only when frameSolid is set. The frame colour and width are then
		/// applied, defaulting to black and "200".
		/// </summary>
		public void LL_Rectangle(int x, int y, int w, int h, string fillColor, bool frameSolid = false,
									   string frameColor = null, string frameWidth = null, string fillPattern = null)
		{
			ObjectRectangle newObj = new ObjectRectangle(m_LL_Objects);
			newObj.Filling.Color = fillColor;
			newObj.Frame.Style = (frameSolid) ? "1" : "0";
			if (frameSolid)
				newObj.Frame.Color = frameColor ?? m_black;
			if (frameSolid)
				newObj.Frame.Width = frameWidth ?? "200";
			if (fillPattern != null)
				newObj.Filling.Pattern = fillPattern;
			LL_init_ObjectBase(newObj, x, y, w, h);
		}

		/// <summary>
		/// Draws only the two vertical sides as dashed lines, with no top or bottom edge.
		/// </summary>
		protected void LL_DashedRectangle(int x, int y, int w, int h, string frameColor = null, string frameWidth = null)
		{
			LL_Line(x, y, 0, h, frameColor, frameWidth, null, this.m_dashedLine);
			LL_Line(x + w, y, 0, h, frameColor, frameWidth, null, this.m_dashedLine);
		}

		/// <summary>
		/// Black and width "200" by default. Direction and line type stay at engine defaults unless
		/// given.
		/// </summary>
		protected void LL_Line(int x, int y, int w, int h, string lineColor = null, string lineWidth = null, string direction = null, string lineType = null)
		{
			ObjectLine newObj = new ObjectLine(m_LL_Objects);
			newObj.Color = lineColor ?? m_black;
			newObj.Width = lineWidth ?? "200";
			if (direction != null)
				newObj.LineDirection = direction;
			if (lineType != null)
				newObj.LineType = lineType;
			LL_init_ObjectBase(newObj, x, y, w, h);
		}
		#endregion Dynamic printing Methods

        //
        // for graphic only
        //
        protected void LL_Drawing_Symbol(int x, int y, int w, int h, string fileName, bool displaySettings = false)
		{
			// Symbol files are always looked up in the Symbol folder of the common resources path.
			LL_Drawing(x, y, w, h, Path.Combine(m_printSettings.CommonResourcesPath, "Symbol", fileName), displaySettings);
		}
		/// <summary>
		/// Adds an image object. When ResizeImage produces an image, it is passed as a uniquely
		/// named report variable; otherwise the object refers to the file path directly.
		/// </summary>
		public void LL_Drawing(int x, int y, int w, int h, string fullPath, bool displaySettings = false)
		// internally: create drawing, and set picture property
		{
			ObjectDrawing newObj = new ObjectDrawing(m_LL_Objects);
            var img = ResizeImage(m_printSettings, fullPath, w, h, 300);
            if (img != null)
            {
				// A new temporary name for each drawing, so images on different pages do not
				// replace each other's variables.
				string variableKey = "Pictures.Section." + BaseReport.ComposeTemporaryPictureFileName();
				m_LLMain.LL.Variables.Add(variableKey, img);
				newObj.Source.Mode = "2"; // Image from compound document variable
				newObj.Source.Variable = variableKey;
            }
            else
            {
				newObj.Source.FileInfo.FileName = fullPath;
			}
			// Optional settings that keep the aspect ratio and scale the image into the box.
			if (displaySettings)
			{
				newObj.Source.Display.Isotropic = "true";
				newObj.Source.Display.Alignment = "0";
				newObj.Source.Display.OriginalSize = "false";
			}
			LL_init_ObjectBase(newObj, x, y, w, h);
		}


		//
		// for graphic only
		//
		public ObjectText LL_Text(int x, int y, int w, int h)
		{
			// create an ObjectText
			ObjectText newObj = new ObjectText(m_LL_Objects);
			// Positions the text object and returns it so that callers can add paragraphs.
			LL_init_ObjectBase(newObj, x, y, w, h);
			return newObj; // return object to receive paragraphs later
		}

		/// <summary>
		/// Adds a paragraph whose contents are an engine string literal. Each embedded double quote
		/// becomes a Chr$(34) join: He said "x" becomes "He said " + Chr$(34) + "x" + Chr$(34) +
		/// "".
		/// </summary>
		public Paragraph LL_ParaContent(ObjectText oText, string text)
		{
			// create a paragraph in a text frame and set properties
			Paragraph p = oText.Paragraphs.AddNew();
			// Although list& label expression syntax does not support single quoted strings, the normal double quote(")
			// can be used even as compound document variable - but not in Basic.Text, or 
			// substitution syntax help converting it: (the textValue must be surrounded by double quotes before passed to function)

			p.Contents = $"\"{text.Replace("\"", "\" + Chr$(34) +  \"")}\"";
			return p;
		}

		/// <summary>
		/// Switch between normal print or with variables set on configuration
		/// </summary>
		/// <param name="symbolNumber">set the number of default symbol</param>
		/// <param name="nodePK"></param>
		/// <param name="projList">from listlabel</param>
		/// <param name="layerID"></param>
		/// <param name="pipeY"></param>
		/// <param name="nodeKeyFormat"></param>
		/// <param name="startNode"></param>
		protected bool PrintNodeSymbol(int symbolNumber, ProjectList projList, int layerID, decimal pipeY, Guid nodePK, string nodeKeyFormat, bool startNode)
		{
			// Draws a start or end node at pipeY, in engine units, using the node's custom symbol
			// when one is available, otherwise the built-in symbol number. It then adds the node
			// name, and returns whether a custom symbol was used.
			m_LL_Objects = projList.Objects;
			m_LL_layerID = layerID;

			int pipeCenterX = (int)(m_pipeGraphicCentreX * 1000);
			int pipeLeft = (int)(m_pipeGraphicStartX * 1000);
			int w = m_customSymbolWidthHeight;
			int h = m_customSymbolWidthHeight;
			// A start node's box sits above the pipe start, while an end node's box starts at the
			// pipe end.
			int y = (int)pipeY - (startNode ? h : 0);

			// Sign is +1 for the start node and -1 for the end node. It shifts symbols toward the
			// pipe when they are centred on the node.
			int sign = startNode ? 1 : -1;
			int gap = 2500;
			// Number -10 is drawn as symbol 4.
			if (symbolNumber == -10)
				symbolNumber = 4;
			bool customSymbol = PrintCustomNodeSymbol(nodePK, pipeCenterX, w, y, h, startNode);
			if (!customSymbol)
			{
				// The built-in symbols recompute y from pipeY with their own heights.
				y = (int)pipeY;
				switch (symbolNumber)
				{
					// Each case moves a start symbol up by its own height. With
					// PipeStartAtNodeCenter it moves the symbol half a height back toward the
					// pipe, so the pipe end meets the symbol centre. For example, case 2 at a
					// start node gives pipeY - 10000 + 5000.
					case 1: //MANHOLE - shown as a filled circle overlapping by 50% at pipe start or end
						w = 2500;
						h = 2500;
						y -= (startNode ? h : 0);
						if (m_printOptions.PipeStartAtNodeCenter)
							y += sign * h / 2;
						LL_Ellipse(pipeCenterX - w / 2, y, w, h);
						break;
					case 2: // MANHOLE Black filled circle diameter = 50cm
						w = 10000;
						h = 10000;
						y -= (startNode ? h : 0);
						if (m_printOptions.PipeStartAtNodeCenter)
							y += sign * h / 2;
						LL_Ellipse(pipeCenterX - w / 2, y, w, h);
						break;
					// Two stacked circles, the small one at the outer end. The centre shift uses
					// half the small circle, 1250.
					case 3:  // Drop Manhole Black filled circle diameter = 25cm + black filled circle diameter = 50cm
						h = 7500;
						y -= (startNode ? h : 0);
						if (m_printOptions.PipeStartAtNodeCenter)
							y += sign * 1250;
						LL_Ellipse(pipeCenterX - 1250, y + (startNode ? 5000 : 0), 2500, 2500);
						LL_Ellipse(pipeCenterX - 2500, y + (startNode ? 0 : 2500), 5000, 5000);
						break;
					// A light grey bar framed top and bottom, capped by narrow ellipses at both
					// ends, spanning from 8 mm left of the pipe edge to 10.5 mm right of it.
					case 4: // A black circle around light grey shape + light grey rectangle
						h = 5000;
						y -= (startNode ? h : 0);
						if (m_printOptions.PipeStartAtNodeCenter)
							y += sign * h / 2;
						LL_Ellipse(pipeLeft - 8000, y, 2000, h);
						LL_Rectangle(pipeLeft - 7000, y, 16500, h, m_lightGrey);
						LL_Line(pipeLeft - 7000, y, 16500, 0);
						LL_Line(pipeLeft - 7000, y + h, 16500, 0);
						LL_Ellipse(pipeLeft + 8500, y, 2000, h);
						break;

					case 5:
					case 6:
					case 7:
					case 11:    // Rehabilitated
					case 12:
					case 13:    // Rehabilitated
					case 14:    // Rehabilitated
					case 15:
					case 16:
					case 17:
					case 18:
					case 19:
					case 20:
					case 21:	
						// Bitmap symbols named pic_<n>.bmp. Numbers 6 and 7 are 10 mm wide, the
						// others 5 mm, and number 5 is 5.4 mm high.
						w = symbolNumber == 6 || symbolNumber == 7 ? 10000 : 5000;
						h = symbolNumber == 5 ? 5400 : 5000;
						y -= (startNode ? h : 0);
						if (m_printOptions.PipeStartAtNodeCenter)
							y += sign * h / 2;
                        LL_Drawing_Symbol(pipeCenterX - w / 2, y, w, h, "pic_" + symbolNumber.ToString() + ".bmp");
						break;
					case 22: // MANHOLE - White filled circle 10m, with black filled circle 6m - shown as a filled circle overlapping by 50% at pipe start or end
						w = 10000;
						h = 10000;
						y -= (startNode ? h : 0);
						if (m_printOptions.PipeStartAtNodeCenter)
							y += sign * h / 2;
						LL_Ellipse(pipeCenterX - w / 2, y, w, h);
						LL_Ellipse(pipeCenterX - 3000, y + (startNode ? (h - 6000) : 0), 6000, 6000, m_darkGrey);
						break;
					// Two red diagonals just beyond the pipe end, no symbol box and no change to
					// y.
					case 23: // dichromatic diagonal line (from white light top right to black bottom left)
						LL_Line(pipeCenterX - 3000, y + sign * 1000, 6000, 1000, m_red, "400", direction: "1");
						LL_Line(pipeCenterX - 3000, y + sign * 500, 6000, 1000, m_red, "400", direction: "1");
						break;
					case 24:
						h = 2500;
						y -= (startNode ? h : 0);
						if (m_printOptions.PipeStartAtNodeCenter)
							y += sign * h / 2;
						LL_Line(pipeCenterX - 7500, y + h / 2, 15000, 0, m_red, "1500");
						LL_Ellipse(pipeCenterX - 1250, y, 2500, 2500, m_white);
						break;

						// Custom Manhole 
					case 25:
						// y is not adjusted here, so this symbol starts at the pipe end point for
						// both node kinds.
						w = 10000;
						h = 10000;
						LL_Drawing_Symbol(pipeCenterX - w / 2, y, w, h, "pic_" + symbolNumber.ToString() + ".png");
						break;

				}
			}
            // The name is centred 2.5 mm beyond the symbol: above y for a start node and below y +
            // h for an end node.
            PrintNodeName(nodePK, projList, layerID, y + (startNode ? -gap : h + gap), nodeKeyFormat);
            return customSymbol;
		}

		#region Custom Symbols
		/// <summary>
		/// Draws the node's custom symbol and returns true, or returns false without drawing when
		/// none is available.
		/// </summary>
		protected bool PrintCustomNodeSymbol(Guid nodePK, int centreX, int w, int y, int h, bool isStartNode)
		{
			string customSymbolPath = GetCustomSymbolPath(nodePK);
			if (string.IsNullOrEmpty(customSymbolPath))
				return false;

			LL_Drawing_Symbol(centreX - w / 2, y, w, h, customSymbolPath);
			return true;
		}

		/// <summary>
		/// Looks up the symbol by node id and by the node type caption from the template. Returns
		/// null when the node is not found.
		/// </summary>
		private string GetCustomSymbolPath(Guid nodePk)
		{
			var node = PrintingQueriesHelper.GetNodeByPK(nodePk, m_printSettings);
			if (node == null)
				return null;

			// The type is translated to the caption shown to users, which is what
			// ManholeSymbolStore is keyed by.
			string userVisibleNodeType = m_printSettings.GetTemplateValueByKey("NOD", "NODE", "OBJ_NodeType", node.OBJ_NodeType.DataField(), false);
			// The id is the asset number for IsStrang projects and the node key otherwise, the
			// same choice PrintNodeName uses.
			string nodeId = m_printSettings.IsStrang ? node.OBJ_AssetNumber.DataField() : node.OBJ_Key.DataField();

			return ManholeSymbolStore.GetSymbolPathFor(nodeId, userVisibleNodeType);
		}

		/// <summary>
		/// Runs the full lookup every time it is called.
		/// </summary>
		private bool IsNodeCustomSymbolAvailable(Guid nodePk)
		{
			return !string.IsNullOrEmpty(GetCustomSymbolPath(nodePk));
		}

		#endregion Custom Symbols
		#region StartNode/EndNode

		/// <summary>
		/// Start symbol for the node where the inspection starts, see GetNodeSymbols.
		/// </summary>
		protected bool PrintStartNodeSymbol(int symbolNumber, ProjectList projList, int layerID, decimal pipeStartY, string nodeKeyFormat)
		{
			return PrintNodeSymbol(symbolNumber, projList, layerID, pipeStartY, m_NodeInspStartAt, nodeKeyFormat, true);
		}

		/// <summary>
		/// End symbol for the node where the inspection ends.
		/// </summary>
		protected bool PrintEndNodeSymbol(int symbolNumber, ProjectList projList, int layerID, decimal pipeEndY, string nodeKeyFormat)
		{
			return PrintNodeSymbol(symbolNumber, projList, layerID, pipeEndY, m_NodeInspEndAt, nodeKeyFormat, false);
		}

		#endregion StartNode/EndNode

        /// <summary>
        /// Writes the node's name, bold at 8 pt, centred on the pipe at centerY. Names wider than
        /// 28 mm are wrapped into as many lines as they need.
        /// </summary>
        protected void PrintNodeName(Guid nodePK, ProjectList projList, int layerID, int centerY, string nodeKeyFormat)
        {
            if (nodePK == Guid.Empty)
                return;

            // The node is read without a deleted filter, unlike PrintNodeInfo.
            var nodeRef = m_printSettings.ProjectDatabase.ExecuteFunc(context => context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePK));
            var node = new Node(nodeRef);
            if (!BaseObjects.IsValid(node))
                return;

            // Placeholder format for ParseNodeFormat: the asset number for IsStrang projects and
            // the node key otherwise.
            string defaultFormat = "{{node,OBJ_AssetNumber}}";
            if (m_printSettings.IsStrang == false)
                defaultFormat = "{{node,OBJ_Key}}";

            if (string.IsNullOrWhiteSpace(nodeKeyFormat))
                nodeKeyFormat = defaultFormat;

            // An empty result, for example an empty key, prints nothing.
            string nodeName = ParseNodeFormat(node, nodeKeyFormat);
            if (nodeName.Length == 0) return;

            ObjectText oText = projList.Objects.AddNewText();
            // estimate bounds to set useful size
            using (Font font = new Font("Arial", 8))
            {
                // Measures with GDI at 96 pixels per inch to estimate the box. For example, 150 px
                // gives 150 / 96 * 25.4 = 39.7 mm, truncated to 39.
                SizeF size = (SizeF)TextRenderer.MeasureText(nodeName, font);
                int txtLargestWidthMM = (int)(size.Width / 96 * 25.4f);
                int txtLargestHeightMM = (int)(size.Height / 96 * 25.4f);

                const decimal oText_WidthMM = 28;
                Paragraph para = LL_ParaContent(oText, nodeName);
                int nrOfLines;
                // In that example 39 > 28, so it uses ceil(39 / 28) = 2 lines and a width capped
                // at 28 mm, with forced wrapping.
                if (txtLargestWidthMM > oText_WidthMM)  // Allow two lines 
                {
                    nrOfLines = (int)(Math.Ceiling(txtLargestWidthMM / oText_WidthMM));
                    txtLargestWidthMM = (int)oText_WidthMM;
                    para.Wrapping.Line = "1";
                    para.Wrapping.Force = "true";
                }
                else
                {
                    nrOfLines = 1;
                    para.Wrapping.Line = "0";
                }

                int pipeCenterX = (int)(m_pipeGraphicCentreX * 1000);
                int w2Line = (int)(txtLargestWidthMM * 1000);
                int h2Line = (int)(txtLargestHeightMM * 1000);
                // The box is centred horizontally on the pipe centre and vertically on centerY,
                // with a height of lines times the measured line height.
                oText.Position.Set(pipeCenterX - w2Line / 2, centerY - ((nrOfLines * h2Line) / 2), w2Line, nrOfLines * h2Line);
                para.Font.Size = "8";
                para.Alignment = "1"; // 0 - left, 1 - center, 2 - right
                para.Font.Bold = "true";
                oText.LayerId = layerID;
            }
        }

        /// <summary>
        /// Places a node info paragraph 5 mm left of the pipe centre at yCoordMM. It is 100 mm
        /// wide, with its height taken from the measured text and line wrapping on.
        /// </summary>
        protected void PrintNodeInfoParagraph(string nodeInfo, ProjectList projList, int layerID, decimal yCoordMM)
		{
			ObjectText oText = projList.Objects.AddNewText();
			// estimate bounds to set useful size
			using (Font font = new Font("Arial", 8))
			{
				SizeF size = (SizeF)TextRenderer.MeasureText(nodeInfo, font);
				decimal txtWidthMM = (decimal)(size.Width / 96 * 25.4);
				decimal txtHeightMM = (decimal)(size.Height / 96 * 25.4);

				// Only the measured height is used; the width is fixed at 100 mm.
				oText.Position.Set((int)((m_pipeGraphicCentreX - 5m) * 1000), (int)(yCoordMM * 1000), 100 * 1000, (int)(txtHeightMM * 1000));
			}

			Paragraph p = LL_ParaContent(oText, nodeInfo);
			p.Font.Size = "8";
			p.Alignment = "0"; // 0 - left, 1 - center, 2 - right
			p.Font.Bold = "true";
			p.Wrapping.Line = "1";
			oText.LayerId = layerID;
		}

		/// <summary>
		/// Prints node info for a node that is not deleted. Without a format it prints "Depth: "
		/// plus the depth to invert, otherwise the parsed format.
		/// </summary>
		protected void PrintNodeInfo(Guid nodeRef, ProjectList projList, int layerID, decimal yCoordMM, string nodeInfoFormat)
		{
			if (nodeRef == Guid.Empty)
				return;

			var nodeObject = m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.NODE.FirstOrDefault(n => n.OBJ_PK == nodeRef && n.OBJ_Deleted == null));
			var node = new Node(nodeObject);
			if (!BaseObjects.IsValid(node))
				return;

			string text;
			// A null format is passed for depth, so its plain ToString text is used.
			if (string.IsNullOrEmpty(nodeInfoFormat))
				text = "Depth: " + GetValueFromObject(node, "node", "OBJ_DepthToInvert", null);
			else
				text = ParseNodeFormat(node, nodeInfoFormat);

			PrintNodeInfoParagraph(text, projList, layerID, yCoordMM);
		}

		/// <summary>
		/// Replaces each {{source,field,format}} with a value and each {[source,field]} with a
		/// template caption. For example, "{{node,OBJ_Key}}" gives the key, and
		/// "{{node,OBJ_DepthToInvert,0.00}}" formats it with "0.00".
		/// </summary>
		private string ParseNodeFormat(Business.Node node, string textFormat)
		{
			string result = textFormat;
			// Source names take only letters and underscores, and field names also digits. The
			// optional format runs up to the first "}".
			Regex rx = new Regex(@"(?<type>{{|{\[)(?<source>[a-z_A-Z]+),(?<field>[a-z_A-Z0-9]+),?(?<format>[^}]*)(}}|]})");
			for (var match = rx.Match(textFormat); match.Success; match = match.NextMatch())
			{
				// Every match with the same text is replaced at once, so a placeholder used twice
				// is looked up once per match but ends up identical.
				var value = match.Groups["type"].Value == "{[" 
					? m_LLMain.GetTemplateCaption_Extern(match.Groups["source"].Value, match.Groups["field"].Value) 
					: GetValueFromObject(node, match.Groups["source"].Value, match.Groups["field"].Value, match.Groups["format"].Value);

				result = result.Replace(match.Value, value);
			}

			return result;
		}

		/// <summary>
		/// Reads node fields from the node, and inspection or section fields through
		/// m_objectAndInspection. An unknown source gives an empty string.
		/// </summary>
		private string GetValueFromObject(Business.Node node, string source, string field, string format)
		{
			string value = String.Empty;
			switch (source)
			{
				case "node":
					value = convertByFormat(node[field], format);
					break;
				case "inspection":
				case "section":
					value = convertByFormat(m_objectAndInspection[source, field], format);
					break;
			}
			return value;
		}

		/// <summary>
		/// Null gives an empty string. Otherwise the value is formatted with a composite format
		/// such as "{0:0.00}", or with ToString when no format is given.
		/// </summary>
		private string convertByFormat(object obj, string format)
		{
			if (obj == null)
				return String.Empty;
			if (!String.IsNullOrEmpty(format))
				return String.Format("{0:" + format + "}", obj);
			else
				return obj.ToString();
		}

		#endregion Printing Methods


		/// <summary>
		/// Returns the colour of the list entry matching this section's value in the colour field,
		/// as "RGB(r,g,b)". When the field is not list-based or nothing matches, it returns
		/// defaultColour.
		/// </summary>
		protected string GetPipeColour(string defaultColour)
		{
            string result = defaultColour;

            // Only the first matching template column is used.
            var uSRCOLs = m_printSettings.GetTemplateColumn(m_inspection.TemplatePK, "SECTION", selectedDatabaseFieldColor);
            int col = -1;
            if (uSRCOLs.Length > 0)
            {
                // The flags decide whether the value is compared with the list's internal code,
                // its item, or its caption.
                ListClassTypeFlag type = (ListClassTypeFlag)uSRCOLs[0].COL_DataSourceType.Value;
                if ((type & ListClassTypeFlag.SimpleList) == ListClassTypeFlag.SimpleList || (type & ListClassTypeFlag.TranslatedList) == ListClassTypeFlag.TranslatedList)
                {
                    bool typeIsInternal = (type & ListClassTypeFlag.HasInternals) == ListClassTypeFlag.HasInternals;
                    bool typeIsItem = (type & ListClassTypeFlag.TranslatedList) == ListClassTypeFlag.TranslatedList;
                    string inspection = GetPipeColourItemType();
                    string classNum = uSRCOLs[0].COL_DataSource;
                    var usrlistWorking = m_printSettings.SystemDatabase.GetWorkingList(classNum, m_printSettings.ProjectDatabase, listVariantRef);
                    // Entries are checked in LIST_Item order, and the first match wins even when
                    // it has no colour, in which case the default is kept.
                    foreach (USRLIST usrlist in usrlistWorking.OrderBy(x=>x.LIST_Item))
                    {
                        if (typeIsInternal)
                        {
                            if (inspection != usrlist.LIST_Internal)
                                continue;
                        }
                        else if (typeIsItem)
                        {
                            if (inspection != usrlist.LIST_Item)
                                continue;
                        }
                        else
                        {
                            if (inspection != usrlist.LIST_Caption)
                                continue;
                        }

                        col = usrlist.LIST_Color.HasValue ? usrlist.LIST_Color.Value : -1;
                        break;
                    }
                }
            }

            if (col != -1)
            {
                // The stored integer is read as ARGB and only its red, green and blue parts are
                // kept.
                Color color = Color.FromArgb(col);
                result = @"RGB(" + color.R.ToString() + @"," + color.G.ToString() + @"," + color.B.ToString() + ")";
            }
            return result;
		}

		/// <summary>
		/// Value of the colour field: from the DataTable's first row when that table exists,
		/// otherwise from the header. Any field name other than OBJ_Drainage and OBJ_Usage reads
		/// OBJ_SectionType.
		/// </summary>
		private string GetPipeColourItemType()
		{
			if (m_tblSectionInspection != null)
				return m_tblSectionInspection.Rows[0][selectedDatabaseFieldColor].ToString();

			switch (selectedDatabaseFieldColor)
			{
				case "OBJ_Drainage":
					return m_sectionInspectionHeader[0].OBJ_Drainage;
				case "OBJ_Usage":
					return m_sectionInspectionHeader[0].OBJ_Usage;
				default:
					return m_sectionInspectionHeader[0].OBJ_SectionType;
			}
		}

		/// <summary>
		/// Parses "RGB(r,g,b)" by removing the four-character prefix and the closing bracket, then
		/// splitting on commas. For example, "RGB(191,191,191)" gives 191, 191, 191.
		/// </summary>
		private void GetRGBValues(string rgbString, out byte red, out byte green, out byte blue)
		{
			rgbString = rgbString.Remove(0, 4);
			rgbString = rgbString.Remove(rgbString.Length - 1);
			var colourNumbers = rgbString.Split(',');
			if (colourNumbers.Length == 0)
			{
				red = 0;
				green = 0;
				blue = 0;
				return;
			}
			red = Convert.ToByte(colourNumbers[0]);
			green = Convert.ToByte(colourNumbers[1]);
			blue = Convert.ToByte(colourNumbers[2]);
		}

		/// <summary>
		/// Sets the observation bounds and the start distance, and returns the pipe length to
		/// print. When some observations print at a manhole centre, the span is cut to the first
		/// and last regular observation, unless the inspection was aborted.
		/// </summary>
		protected virtual decimal GetPipeLengthToPrint()
		{
			// With no observations both bounds stay 0 and the full section length is returned.
			m_startObsIndex = 0;
			m_endObsIndex = 0;
			// printing from distance to length
			m_abandonedIndex = -1;
			decimal lengthToPrint = m_section.Length;
			if (m_observationList.Count == 0)
				return lengthToPrint;
			// update start, end and length to print according to status with abortInspection-Codes
			m_sectionStartAtDist = 0;
			// Only when such observations exist does the start move to the first regular
			// observation's distance.
			bool observationAtManhole = m_observationList.Any(f => ShouldPrintAtManholeCenter(f));
			if (observationAtManhole)
				atFirstRegularObs(obs => m_sectionStartAtDist = obs.Distance);
			m_endObsIndex = m_observationList.Count - 1;
			if (m_abortInspection)
			{
				m_abandonedIndex = m_abordIdx[0];
			}
			// For example, regular observations from 2 m to 47 m give a start of 2 and a length of
			// 45. An aborted inspection keeps the full section length.
			if (observationAtManhole && m_abandonedIndex < 0)
			{
				atLastRegularObs(obs => lengthToPrint = obs.Distance - m_sectionStartAtDist);
			}
			// A single observation at a negative distance keeps the full length with one
			// observation.
			if (m_observationList[0].Distance < 0 && m_observationList.Count == 1)
			{// have point only abandoned at end
				m_startObsIndex = 0;
				m_endObsIndex = 0;
				lengthToPrint = m_section.Length;
			}
			return lengthToPrint;
		}

        /// <summary>
        /// Decides from the code-type flags, with a missing value read as 0.
        /// </summary>
        private bool ShouldPrintAtManholeCenter(ReportObservation obs)
        {
            return ObservationHelpers.ShouldPrintAtManholeCenter((CodeTypeFlag)(obs.OBS_CodeTypeFlags ?? 0));
        }

        /// <summary>
        /// Runs the action on the first observation not printed at a manhole centre, or not at all
        /// when every observation is.
        /// </summary>
        private void atFirstRegularObs(Action<ReportObservation> action)
        {
            var firstRegularObservation = m_observationList.FirstOrDefault(f => !ShouldPrintAtManholeCenter(f));
            if (firstRegularObservation != null)
                action(firstRegularObservation);
        }

        /// <summary>
        /// Same for the last such observation.
        /// </summary>
        private void atLastRegularObs(Action<ReportObservation> action)
        {
            var lastRegularObservation = m_observationList.LastOrDefault(f => !ShouldPrintAtManholeCenter(f));
            if (lastRegularObservation != null)
                action(lastRegularObservation);
        }

        /// <summary>
        /// Must run before the layout, since m_printOptions is read almost everywhere. It also
        /// resets the combined-observation flag from the chosen option set.
        /// </summary>
        public virtual void SetPrintingOptions(bool callFromLAT = false)
		{
			m_callFromLAT = callFromLAT;
			m_printOptions = callFromLAT ? m_printSettings.OptLateralInspection : m_printSettings.OptSectionInspection;
			m_insertCombinedInspection_C_Observations = m_printOptions.ShowCombinedObservations;
		}

        /// <summary>
        /// Sets the flow symbol, default node symbols and which end node the inspection starts
        /// from. Both section node references must have values and resolve to nodes.
        /// </summary>
        protected virtual void GetNodeSymbols()
        {
            m_WaterFlowSymbol = PipeGraphHelper.GetWaterFlowSymbolNumber(m_objectAndInspection.m_section, m_objectAndInspection.m_sectionInspection);

            // Both ends default to symbol 2. The abort symbol is set to 25.
            m_StartNodeSymbol = 2;
            m_EndNodeSymbol = 2;
            m_AbortNodeSymbol = 25;

            Guid fromNodeGuid = m_objectAndInspection.m_section.OBJ_FromNode_REF.Value;
            Guid toNodeGuid = m_objectAndInspection.m_section.OBJ_ToNode_REF.Value;

            var fromNode = PrintingQueriesHelper.GetNodeByPK(fromNodeGuid, m_printSettings);
            var toNode = PrintingQueriesHelper.GetNodeByPK(toNodeGuid, m_printSettings);

            // Results : m_NodeInspStartAt m_NodeInspEndAt
            if (PipeGraphHelper.IsFromNodeStart(m_objectAndInspection.m_section.OBJ_FlowDir.GetValueOrDefault(), m_objectAndInspection.m_sectionInspection.INS_InspectionDir.GetValueOrDefault()))
            {
                // When the helper reports a start at the from-node, the from-node starts the
                // inspection. Otherwise the ends are swapped.
                m_NodeInspStartAt = fromNode.OBJ_PK;
                m_NodeInspEndAt = toNode.OBJ_PK;
            }
            else
            {
                m_NodeInspStartAt = toNode.OBJ_PK;
                m_NodeInspEndAt = fromNode.OBJ_PK;
            }
        }

		/// <summary>
		/// Builds a fresh snapshot on every call, including the calls from the symbol and node
		/// drawing code.
		/// </summary>
		protected ReportSection GetSection()
		{
			ReportSection section = new ReportSection();
			var sectionEF = m_objectAndInspection.m_section;
			section.SectionID = sectionEF.OBJ_PK;
			section.Length = sectionEF.OBJ_Length.DataField();  // m
			section.Counter = sectionEF.OBJ_SortOrder.DataField();
			section.FromNodeREF = sectionEF.OBJ_FromNode_REF.DataField();
			section.ToNodeREF = sectionEF.OBJ_ToNode_REF.DataField();
			section.FlowDir = sectionEF.OBJ_FlowDir.DataField();

			return section;
		}

		/// <summary>
		/// Fresh snapshot of the inspection. TemplatePK feeds the symbol list and colour lookups.
		/// </summary>
		private ReportInspection GetInspection()
		{
			ReportInspection insp = new ReportInspection();
			var inspEF = m_objectAndInspection.m_sectionInspection;
			insp.InspectionID = inspEF.INS_PK;
			insp.InspectionDir = inspEF.INS_InspectionDir.DataField();
			insp.InspectedLength = inspEF.INS_InspectedLength.DataField();
			insp.TemplatePK = inspEF.INS_Template_REF.DataField();
			insp.RapportNumber = inspEF.INS_RapportNumber.DataField();
			insp.RapportType = inspEF.INS_RapportType.DataField();
			return insp;
		}

		/// <summary>
		/// Options first, because SetPrintingVariables in derived reports may depend on them.
		/// </summary>
		protected override void InitializeReportSettings()
        {
			SetPrintingOptions();
			SetPrintingVariables();
		}

		/// <summary>
		/// Standard name from the section template and catalogue.
		/// </summary>
		protected override string GetStandardName()
        {
			return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
		}

		protected override string GetPreviewFileStart()
		{
			return "PreviewSecInsp";
		}

		/// <summary>
		/// Loads the observation symbol list for the template and resolves the node symbols. Both
		/// are needed before pages are drawn.
		/// </summary>
		protected virtual void DrawDynamicItems_Init()
		{
			m_printSettings.GetSymbolLists(m_inspection.TemplatePK);
			GetNodeSymbols();
		}

		/// <summary>
		/// Lays out the dynamic part of the report: reads layout variables from the project,
		/// derives geometry, paginates, positions rows, adjusts the observation table, builds lane
		/// shapes and draws every page on its own layer. It then prints small pictures and updates
		/// the page count.
		/// </summary>
		protected override void DrawDynamicItems(ProjectList projList)
		{
			// even if parameter "@pageLayout" == 0 vary all values, because they may be used as conditions
			// read the values from report file
			// remove leadig/trailing double quotes
			string reg = "\"?a4\\s*\\?\\s*(?<a4>\\d+(\\.\\d+)?)\\s*:\\s*(?<letter>\\d+(\\.\\d+)?)\"?";
			// Holds @nodeInfo until the loop ends, when it may fill both node info texts.
			string tmpNodeInfo = "";
			// A value of the form "a4 ? 98 : 90", quotes allowed, picks the A4 number or the
			// letter number. For example, on A4 this gives 98. Other contents are parsed as plain
			// numbers, and a failed parse gives 0.
			foreach (UserVariable vItem in projList.UserVariables)
			{
				decimal value = 0m;
				var m = Regex.Match(vItem.Contents, reg);
				if (m.Success)
				{
					// Numbers are parsed with the invariant culture, so the report file always
					// uses a dot.
					value = decimal.Parse(m.Groups[(m_printSettings.PaperA4)?"a4":"letter"].Value, CultureInfo.InvariantCulture);
				}
				else
				{
					decimal.TryParse(vItem.Contents, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
				}

				switch (vItem.Name)
				{
					case "@observationStartY1":
						this.m_observationStartY1 = value;
						break;
					case "@observationStartYN":
						this.m_observationStartYN = value;
						break;
					case "@observationEnd":
						this.m_observationEnd = value;
						break;
					case "@printNodeInfo":
						this.m_printNodeInfo = value;
						break;
					case "@printGraphic":
						this.m_printGraphic = value;
						break;
					case "@nodeInfo":
						tmpNodeInfo = vItem.Contents.Trim(new char[] { '"' });
						break;
					case "@fromNodeInfo":
						this.m_fromNodeInfo = vItem.Contents.Trim(new char[] { '"' });
						break;
					case "@toNodeInfo":
						this.m_toNodeInfo = vItem.Contents.Trim(new char[] { '"' });
						break;
					case "@fromNodeKey":
						this.m_fromNodeKey = vItem.Contents.Trim(new char[] { '"' });
						break;
					case "@toNodeKey":
						this.m_toNodeKey = vItem.Contents.Trim(new char[] { '"' });
						break;
					// The guideline width is given in mm and stored in engine units.
					case "@guideLine3Width":
						this.m_pipeGraphicGuideLine3WidthSCM = (int)(value * 1000);
						break;

				}
			}

			// @nodeInfo applies to both ends only when neither specific text was given.
			if (string.IsNullOrEmpty(m_fromNodeInfo) && string.IsNullOrEmpty(m_toNodeInfo) && !string.IsNullOrEmpty(tmpNodeInfo))
			{
				m_fromNodeInfo = tmpNodeInfo;
				m_toNodeInfo = tmpNodeInfo;
			}

			if (m_printGraphic == 0m)
				return;

			// Must come after the overrides above, since every derived value depends on them.
			DerivedPrintingVariables();

			bool graphicalLayout = m_printOptions.GraphicalLayout;
			m_section = GetSection();
			m_inspection = GetInspection();
			// The DataTable path is used when a derived report built one. Otherwise the header's
			// observations are used, with pictures attached in place.
			m_observationList = (m_tblObservations != null) ?
				GetObservations(m_tblObservations) : GetObservations(m_sectionInspectionHeader[0].Observations);

			// Sets the observation bounds and start distance used by pagination.
			m_sectionLengthToPrint = GetPipeLengthToPrint();
			// reset Observation table
			ResetObsTable();

			if (graphicalLayout)
			{
                // Scale 0 means automatic: pages are split by row count first, then the scale is
                // chosen to fit each page's span. A fixed scale splits pages by pipe length
                // instead.
                if (m_printOptions.Scale == 0)
                {
                    FillReportPageCollection();
                    m_graphicScale = CalculateOptimumScale();
                }
                else
                {
                    m_graphicScale = m_printOptions.Scale;
                    FillReportPageCollection((int)m_graphicScale);
                }

                // Needs the pages and the scale, and sets the row spacing the table lines use.
                CalculateObsPositionOnGraphic();
                // Forces the engine to produce at least as many pages as were laid out.
                SetPageNumberOnReport(projList);
            }
            else
            {
                // Listing layout paginates by row count only, and its row spacing pads page ends.
                FillReportPageCollection();
                CalculateObsPositionOnListing();
            }
            // Later drawing helpers write to this collection.
            m_LL_Objects = projList.Objects;
			// do layer layout
			DrawDynamicItems_Init();
			decimal[] spacingToNext = null;
			if (graphicalLayout)
			{
				// In the graphical layout a page without observations, when others exist, gets its
				// whole observation area as header spacing. That pushes the table to the next page
				// and leaves the page to the pipe graphic.
				spacingToNext = new decimal[m_reportPages.Count];
				for (int pg = 0; pg < m_reportPages.Count; ++pg)
				{
					ReportPage currentPage = m_reportPages[pg];
					spacingToNext[pg] = m_observationList.Count > 0 && currentPage.noOfObsOnPage == 0 ? (m_observationEnd - (currentPage.pageNo == 1 ? m_observationStartY1 : m_observationStartYN)) : 0;
				}
			}

			// set page-wrap for large OBS-Texts (as this is default for subReport):
			ObjectReportContainer container = m_LL_Objects["container"] as ObjectReportContainer;
			// there could be 'other' items in SubItem-Table when printing LAT ...
			string spacingRes = "";
			// Without a container named "container", the table is left unchanged.
			if (container != null)
			{
				SubItemTable arrivedTable = (SubItemTable)container.SubItems[0];
				// Lateral reports can hold several tables, so the one with id "Observations" is
				// searched. When none is found, the table is not changed.
				if (m_callFromLAT)
				{
					arrivedTable = null;
					foreach (SubItemBase s in container.SubItems)
					{
						if (s.TableId == "Observations")
						{
							arrivedTable = (SubItemTable)s;
							break;
						}
					}
				}

				if (arrivedTable != null)
				{
					// prepare position of the constant-row-height lines in last column
					string SCM_OBS_RowHeight = "UnitFromSCM(" + (m_obsLineSpaceMM * 1000).ToString(m_cultureInfo) + ")";
					// Row heights written as engine expressions in thousandths of mm. For example,
					// the 10 mm pitch becomes UnitFromSCM(10000).
					string SCM_ManholeName_RowHeight = "UnitFromSCM(" + (m_textLineHeightMM * 1000).ToString(m_cultureInfo) + ")";

					// reposition Guidelinespacer of Observation Table - here we also need the spacer within observation table to separate pages (because we know how many lines are available)
					spacingRes = graphicalLayout ? SpacingToExpression(spacingToNext, 0, 0) : "0";

					// spacer below each conditional header
					SetHeaderBottomSpace(spacingRes, arrivedTable.Lines.Header["ObsHeader"]);
					// Both header variants get the same per-page spacing expression and the scale
					// caption.
					SetHeaderBottomSpace(spacingRes, arrivedTable.Lines.Header["ObsHeaderSmallPicture"]);

					// posiiton Guideline-Spacer of observation table
					spacingRes = "0";
					// Observation rows get the fixed pitch height, and work-order rows one text
					// line, which the spacing code compensates for.
					SetFixedHeight(spacingRes, SCM_OBS_RowHeight, arrivedTable.Lines.Data["ObsData"]);
					SetFixedHeight(spacingRes, SCM_OBS_RowHeight, arrivedTable.Lines.Data["ObsDataSmallPicture"]);
					SetFixedHeight(spacingRes, SCM_ManholeName_RowHeight, arrivedTable.Lines.Data["Workorder"]);

					// Set Column width
					SetReportContainerColumnWidth(arrivedTable);
				}
			}

			if (graphicalLayout)
			{
				// Lane geometry shared by every shape. The zero lane starts 1 mm beyond the pipe's
				// half width, which is 2.25 mm with the default 2.5 mm pipe.
				LinearGraphShape.PipeCenterX = (float)m_pipeGraphicCentreX;
				LinearGraphShape.LaneZeroOffsetX = (float)(m_pipeGraphicCentreX - m_pipeGraphicStartX) + 1.0f;
				ConstructLinearGraphShapes();
			}

			// One layer and one set of drawings per page.
			CreateLayerAndPrintDynamicItems(projList, m_reportPages);

			// Print small pictures if required
			if (m_printOptions.PrintSmallPicture)
			{
                var prt = new SmallPicturesPrinter(this);
                prt.PrintSmallPictures(projList);
				m_LL.Variables["Report.ShowPlaceholderForObsPictures"] = prt.ShowPlaceholderForObsPictures;
            }

			// Replaces the placeholder count set in AddVariablesReport.
			m_LL.Variables["Pages.TotalReportPages"] = m_reportPages.Count;
		}

		/// <summary>
		/// Sets the fixed height of every field in the line. Nothing happens for a missing line.
		/// </summary>
		private void SetFixedHeight(string condSpace, string height, TableLineData lineData)
		{
			if (lineData == null)
				return;

			foreach (var item in lineData.Fields)
			{
				((TableFieldText)item).FixedHeight = height;
			}
		}
		
        /// <summary>
		/// define cond expression for last column in assigned Observation table depending on lays
		/// </summary>
		/// <param name="spacings"></param>
		/// <param name="final"></param>
		/// <param name="fixedValue"></param>
		/// <returns></returns>
		private string SpacingToExpression(decimal[] spacings, int final, int fixedValue)
		{
			// Builds a nested Cond chain by page number. For example, spacings [0, 215] give
			// Cond(Page() = 1, UnitFromSCM(0), Cond(Page() = 2, UnitFromSCM(215000),
			// UnitFromSCM(0))).
			var expr2 = "UnitFromSCM(" + (final * 1000).ToString(m_cultureInfo) + ")";

			// Works from the last page inwards so that page 1 ends up as the outermost condition.
			for (int i = m_reportPages.Count - 1; i >= 0; --i)
			{
				string condition = "Page() = " + (i + 1).ToString();
				string consequence = "UnitFromSCM(" + (((spacings[i] - fixedValue) * 1000).ToString(m_cultureInfo)) + ")";
				expr2 = "Cond(" + condition + ", " +
					consequence + ", " +
					expr2 + ")";
			}
			return expr2;
		}

		/// <summary>
		/// Text for the header scale cell: "1:n" in the graphical layout, otherwise an empty string
		/// literal.
		/// </summary>
		private string GetTxtScaleContents()
		{
			return $"\"{(m_printOptions.GraphicalLayout ? "1:" + m_graphicScale.ToString(m_cultureInfo) : "")}\"";
		}

		/// <summary>
		/// Sets the header's bottom spacing expression and writes the scale text into its field 1.
		/// </summary>
		private void SetHeaderBottomSpace(string cond, TableLineHeader lineHeader)
		{
			if (lineHeader == null)
				return;

			lineHeader.ReservedSpace.Bottom = cond;
			((TableFieldText)lineHeader.Fields[1]).Contents = GetTxtScaleContents();
		}

		/// <summary>
		/// Engine parameter for the minimum page count.
		/// </summary>
		public void SetPageNumberOnReport(ProjectList projList)
		{
			projList.ProjectParameters["LL.MinPageCount"].Contents = m_reportPages.Count.ToString();
		}

		/// <summary>
		/// Pipe span in metres that was not inspected, as a 100-wide rectangle. It runs from the
		/// abort distance to the printed length for an abort, or to the uninspected end for a
		/// combined inspection. Otherwise it is empty.
		/// </summary>
		RectangleF GetRectangleForUninspected()
		{
			var ret = new RectangleF();

			// if the section has only G80, no further GuidLine is drawn
			if (m_combinedInspection || m_abortInspection)
			{
                decimal lengthToPrint = m_abortInspection ? m_sectionLengthToPrint : m_uninspectedEndDistance;
#pragma warning disable S4275 // Getters and setters should access the expected fields
                ret = new RectangleF(0, m_abortInspectionDistance, 100, (float)lengthToPrint - m_abortInspectionDistance);
#pragma warning restore S4275 // Getters and setters should access the expected fields
            }
            return ret;
		}

		/// <summary>
		/// Creates each page's layer before drawing, because the LL_ helpers tag objects with the
		/// current layer.
		/// </summary>
		private void CreateLayerAndPrintDynamicItems(ProjectList projList, List<ReportPage> pageList)
		{
			for (int reportPageIndex = 0; reportPageIndex < pageList.Count; ++reportPageIndex)
			{
				ReportPage reportPage = pageList[reportPageIndex];
				int layerID = CreateLayer(projList, reportPage, reportPageIndex);

			    DrawDynamicItemsOnPage(reportPage, reportPageIndex, layerID, m_printOptions.GraphicalLayout, projList, GetRectangleForUninspected());
            }
		}

		/// <summary>
		/// Layer named Layer1, Layer2… with the condition Page() = n. Its id also becomes the
		/// current layer for the helpers.
		/// </summary>
		public int CreateLayer(ProjectList projList, ReportPage reportPage, int pageNo)
		{
			Layer newObj = new Layer(projList.Layers);
			newObj.Name = "Layer" + (pageNo + 1).ToString();
			newObj.Condition = "Page() = " + (pageNo + 1).ToString(); // page 1, 2 - Page(), as defined in Basic - not Section-Table: running number of page
			int ret = Convert.ToInt32(newObj.LayerId);

			m_LL_layerID = ret;
			return ret;
        }

        /// <summary>
        /// Draws one page: the flow arrow and, in the graphical layout, the lower symbols, the
        /// pipe, the uninspected overlay, node symbols, upper symbols, lane shapes, guidelines and
        /// queued on-top objects. The order sets what covers what.
        /// </summary>
        protected virtual void DrawDynamicItemsOnPage(ReportPage reportPage, int pageNr, int layerID, bool graphicalLayout, ProjectList projList, RectangleF uninspectedRect)
        {
            decimal y0 = (reportPage.pageNo == 1) ? m_pipeGraphicStartY1 : m_pipeGraphicStartYN;
            // Without the graphic, the pipe height is the rows times the pitch. With it, the
            // height is the page's pipe span at the current scale.
            decimal h1p0 = reportPage.noOfObsOnPage * m_obsLineSpaceMM;

            if (graphicalLayout)
                h1p0 = ScalePipeLengthMtoPaperMM(reportPage.printPipeEnd - reportPage.printPipeStart);

            int h1 = (int)(h1p0 * 1000);
            int y = (int)(y0 * 1000);
            int x1 = (int)(m_pipeGraphicStartX * 1000);
            int nodeStartY = y;
            int nodeHeight = h1;
            // A custom start symbol moves the pipe rectangle up by half its size and lengthens it.
            // A custom end symbol lengthens it further, so the pipe reaches both symbol centres.
            nodeStartY = IsNodeCustomSymbolAvailable(m_NodeInspStartAt) ? nodeStartY - m_customSymbolWidthHeight / 2 : nodeStartY;
            nodeHeight = IsNodeCustomSymbolAvailable(m_NodeInspStartAt) ? nodeHeight + m_customSymbolWidthHeight / 2 : nodeHeight;
            nodeHeight = IsNodeCustomSymbolAvailable(m_NodeInspEndAt) ? nodeHeight + m_customSymbolWidthHeight / 2 : nodeHeight;
            // print water flow symbol:
            string waterFlowSymbol = PipeGraphHelper.GetSymbolFilename(m_WaterFlowSymbol);

            // The flow arrow sits 10 mm left of the pipe centre.
            int x = x1 - 1250 - 8750;
            int y2 = y;
            int h2 = 32 * 1000;
            // The 32 mm arrow is centred on the pipe when the pipe is at least 42 mm tall. For
            // example, a 100 mm pipe puts it 34 mm below the pipe start; otherwise it starts at
            // the pipe start.
            if (h1 >= h2 + 10 * 1000)
            {
                y2 = y + (h1 - h2) / 2;
            }

            LL_Drawing_Symbol(x, y2, 3000, 32000, waterFlowSymbol);

            // draw all other stuff:
            if (!graphicalLayout)
                return;

            // Left edge of the pipe in engine units, passed as the reference X for the symbols.
            decimal otherstuff = m_pipeGraphicStartX * 1000;
            // Lower symbols are created before the pipe rectangle so that the pipe is drawn over
            // them.
            if (reportPage.noOfObsOnPage > 0)
            {
                for (int i = reportPage.printFromIndex; i <= reportPage.printToIndex; ++i)
                {
                    this.PrintObservationSymbol(projList, i, layerID, (int)otherstuff, true);
                }
            }

            // draw pipe section - grey rectangle with vertical joint line:
            LL_Rectangle(x1, nodeStartY, 2500, nodeHeight, GetPipeColour(m_lightGrey), true);

            // effectively remove parts of the pipe that was not inspected by color change:
            if (m_combinedInspection || m_abortInspection)
            {
                // A white rectangle with dashed sides over the uninspected span of this page.
                DrawUninspectedPipe(reportPage, uninspectedRect);
            }

            // mark start- and end-node with according symbols
            PrintNodeSymbolsAndInfo(projList, layerID, pageNr, reportPage, y, h1);

            if (reportPage.noOfObsOnPage > 0)
            {
                for (int i = reportPage.printFromIndex; i <= reportPage.printToIndex; ++i)
                {
                    this.PrintObservationSymbol(projList, i, layerID, (int)otherstuff);
                }
            }

            //Draw linear graph shapes
            foreach (var item in m_linearGraphShapes)
            {
                // Shape rectangles hold X in mm and Y in pipe metres. They are clipped to the page
                // span, then converted to paper positions and heights at the current scale.
                item.CreateLLObjects(reportPage.pageRect(),
                    (rect, style) => LL_Rectangle((int)(rect.X * 1000), (int)(positionPipeMtoPaperMM((decimal)rect.Y, reportPage) * 1000), (int)(rect.Width * 1000), (int)(ScalePipeLengthMtoPaperMM((decimal)rect.Height) * 1000),
                      style.fillColor, style.frameSolid, style.frameColor, style.frameWidth, style.fillPattern));
            }

            // DrawOnTop must come last: it runs the queued actions after every other object on
            // this page.
            GuidelinesOnPage(projList, reportPage, layerID);
            
            // -- Draw LL objects from private property on top 
            DrawOnTop();
        }

        /// <summary>
        /// Prints the start node on the first page and the end node on the last page, with their
        /// names and, when enabled, node info lines. The from-node and to-node texts are swapped
        /// when the inspection starts at the section's to-node.
        /// </summary>
        private void PrintNodeSymbolsAndInfo(ProjectList projList, int layerID, int pageNr, ReportPage reportPage, decimal pipeStartY, decimal pipeLength)
        {
            // The incoming values are in engine units, so these are converted back to mm for the
            // info positions.
            int y = (int)(pipeStartY / 1000);
            int h1 = (int)(pipeLength / 1000);

            GuidelinesOnPage(projList, reportPage, layerID);

            string nodeInfoText = m_fromNodeInfo;
            string manholeKeyText = this.m_toNodeInfo;
            string manChymKeyText = m_fromNodeKey;
            string manholeChymKeyTag = this.m_toNodeKey;
            // The report variables are named after the section's from and to nodes, so they follow
            // the inspection direction here.
            if (this.m_NodeInspStartAt == m_section.ToNodeREF)
            {
                nodeInfoText = m_toNodeInfo;
                manholeKeyText = this.m_fromNodeInfo;
                manChymKeyText = m_toNodeKey;
                manholeChymKeyTag = this.m_fromNodeKey;
            }

            // Node info moves by half an icon when the pipe meets node centres, unless a custom
            // symbol was used.
            decimal adjustNameBy = m_printOptions.PipeStartAtNodeCenter ? m_manholeIconSizeYMM * 0.5m : 0;

            if (pageNr == 0)
            {
                //- print start Node
                bool nodeInfoPrinted = PrintStartNodeSymbol(m_StartNodeSymbol, projList, layerID, pipeStartY, manChymKeyText);

                //- print Node Existing
                if (m_printNodeInfo != 0)
                {
                    PrintNodeInfo(this.m_NodeInspStartAt, projList, layerID, m_observationStartY1 + this.m_spaceManholeMargin - 1 + (nodeInfoPrinted ? 0 : adjustNameBy), nodeInfoText);
                }
            }
            if (pageNr == this.m_reportPages.Count - 1)
            {
                //- print end Node and node Info or abortInspection
                if (m_abandonedIndex < 0 || (m_abandonedIndex >= 0 && GetSection().Length != GetInspection().InspectedLength))
                {
                    // The end node is skipped only for an aborted inspection whose inspected
                    // length equals the section length.
                    bool nodeInfoPrinted = PrintEndNodeSymbol(m_EndNodeSymbol, projList, layerID, pipeStartY + pipeLength, manholeChymKeyTag);

                    if (m_printNodeInfo != 0)
                    {
                        // The end-node info goes below the text of the last observation in the
                        // list, and is kept at least 2 mm plus one text line above the observation
                        // end.
                        decimal lastObservationPlaceY = m_observationList.Select(x => x.GuidelineEndY).LastOrDefault() + m_textLineHeightMM;
                        decimal printCalculatedY = (y + h1) + m_spaceManholeAndText - m_textLineHeightMM - 1 - (nodeInfoPrinted ? 0 : adjustNameBy);
                        if (printCalculatedY < lastObservationPlaceY)
                            printCalculatedY = lastObservationPlaceY;
                        printCalculatedY = Math.Min(printCalculatedY, m_observationEnd - m_textLineHeightMM - 2);
                        this.PrintNodeInfo(this.m_NodeInspEndAt, projList, layerID, printCalculatedY, manholeKeyText);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the queued drawings in order, then clears the queue so that the next page starts
        /// empty.
        /// </summary>
        private void DrawOnTop()
        {
            m_drawListOnTop.ForEach(act => act());
            m_drawListOnTop.Clear();
        }

        /// <summary>
        /// Drawings queued to run after all other objects on the current page, filled by
        /// DrawSymbolsForAbandoned.
        /// </summary>
        protected List<Action> m_drawListOnTop = new List<Action>();

        /// <summary>
        /// Draws the guidelines of every observation on the page. Pages without observations get
        /// none.
        /// </summary>
        protected void GuidelinesOnPage(ProjectList projList, ReportPage reportPage, int layerID)
		{
			if (reportPage.noOfObsOnPage > 0)
			{
				for (int i = reportPage.printFromIndex; i <= reportPage.printToIndex; ++i)
				{
					this.PrintObservationGuideline(projList, i, layerID);
				}
			}
		}

        /// <summary>
        /// paint a colour-overlay over the part of the pipe that was not properly inspected 
        /// (because inspection was aborted prematurely)
        /// </summary>
        /// <param name="reportPage">current Page of all pages of the report</param>
        private void DrawUninspectedPipe(ReportPage reportPage, RectangleF uninspectedRect)
		{
			// The overlay starts at the pipe's left edge with the pipe's 2.5 mm width.
			int _pipeStartX = (int)(m_pipeGraphicStartX * 1000);
			DrawPipeRectangle(reportPage, uninspectedRect, 2500, m_white, true, m_white, null, null, true, _pipeStartX);
		}

		/// <summary>
		/// Draws the part of a metre-based rectangle that falls on this page at the current scale.
		/// It skips pages the rectangle does not reach and optionally adds dashed sides.
		/// </summary>
		protected void DrawPipeRectangle(ReportPage reportPage, RectangleF rect, int width, string fillColor, bool frameSolid = false, string frameColor = null, string frameWidth = null, string fillPattern = null, bool dashedFrame = false, int _pipeStartX = 0)
		{
			var currentRect = RectangleF.Intersect(reportPage.pageRect(), rect);
			if (currentRect.Height == 0)
				return;

			// set width
			if (width == 0)
				width = (int)(currentRect.Width * 1000);

			// The top and height are converted from pipe metres to paper mm and then to engine
			// units.
			int _pipeUninspectedY = (int)(positionPipeMtoPaperMM((decimal)currentRect.Top, reportPage) * 1000);
			int _pipeUninspectedLength = (int)(ScalePipeLengthMtoPaperMM((decimal)currentRect.Height) * 1000);

			LL_Rectangle(_pipeStartX, _pipeUninspectedY, width, _pipeUninspectedLength, fillColor, frameSolid, frameColor, frameWidth, fillPattern);
			if (dashedFrame)
				LL_DashedRectangle(_pipeStartX, _pipeUninspectedY, width, _pipeUninspectedLength, m_black);
		}

		/// <summary>
		/// Groups observations into continuous defects by their CD code without the first
		/// character, spanning the smallest to the largest distance. It then optionally merges
		/// close ones.
		/// </summary>
		private void ConstructContDefectObjects()
		{
			if (!m_printOptions.ShowContinuousDefects)
				return;

            Dictionary<string, ContDefect> tmpContDefs = new Dictionary<string, ContDefect>();

			foreach (var obs in m_observationList)
			{
				if (obs.OBS_Distance == null)
					continue;

				decimal distance = obs.OBS_Distance.Value;

				string entryCode = obs.OBS_CD_Code1;
				// Codes shorter than two characters have no serial part and are skipped.
				if (string.IsNullOrWhiteSpace(entryCode) || entryCode.Length < 2)
					continue;
				// For example, "A1" and "B1" both have the key "1" and become one defect named
				// after the first code seen.
				string serialCode = entryCode.Substring(1);

				ContDefect contDef;
				if (tmpContDefs.TryGetValue(serialCode, out contDef))
					contDef.AdjustLength(distance);
				else
				{
					contDef = new ContDefect(entryCode, distance);
					tmpContDefs[serialCode] = contDef;
				}

			}

			m_contDefects = tmpContDefs.Select(t => t.Value).ToList();

			if (m_printOptions.ShowContinuousDefectsMerged)
				MergeContDefectObjects();
		}

		/// <summary>
		/// combines contDefects that require only one G40, repeated only with small distance between
		/// resulting ContDefect is single, with full length and repeated G60 are removed
		/// </summary>
		private void MergeContDefectObjects()
		{
			// Merges defects that start no more than 0.1 m after the current merged span ends. For
			// example, 2–5 and 5.08–7 become 2–7, while 5.2–7 stays separate.
			if (m_contDefects.Count < 2)
				return;

			// Sorting by start distance lets one pass compare each defect only with the latest
			// merged span.
			m_contDefects.Sort();

			Stack<ContDefect> listOfContinuousDefects = new Stack<ContDefect>();
			listOfContinuousDefects.Push(m_contDefects[0]);

			foreach (var item in m_contDefects.Skip(1))
			{
				ContDefect lastOccurrence = listOfContinuousDefects.Peek();
				if (item.Distance > lastOccurrence.DistanceMax + 0.1m)
					listOfContinuousDefects.Push(item);
				else
					lastOccurrence.AdjustLength(item.DistanceMax);
			}
			m_contDefects = new List<ContDefect>(listOfContinuousDefects);
		}

		/// <summary>
		/// Builds the lane shapes for the graph's work orders and continuous defects. It sorts them
		/// so that whole-length and long items are placed first, then gives each one the lowest
		/// lane not used by an overlapping shape.
		/// </summary>
		protected void ConstructLinearGraphShapes()
		{
			m_linearGraphShapes.Clear();

			// sort description by start-position in ascending order
			// collect data
			List<LinearGraphObject> items = new List<LinearGraphObject>();
			// Uses the same filtered variant as the labels, so the bars and labels agree.
			var variantOnGraph = GetVariantOnGraph(m_sectionInspectionHeader[0]);
			if (variantOnGraph != null)
				items.AddRange(variantOnGraph.JobPositions);

			ConstructContDefectObjects();
			items.AddRange(m_contDefects);

			// Ordering from LinearGraphObject.CompareTo: long items claim the inner lanes before
			// short and point items.
			items.StableSort();

			// fit rectangles into this array
			float distanceToCoverYmm = 3f * (float)m_graphicScale * 0.001f;
			// Scale must already be set: point items get a height worth 3 mm on paper, for example
			// 0.6 m at 1:200, centred on their distance.
			foreach (LinearGraphObject item in items)
			{
				LinearGraphShape shape = item.newShape();
				shape.MainRectangle = new RectangleF(0, 0, 1, 1);
				shape.Top = (float)item.Distance;
				shape.Height = 3 * (float)m_graphicScale * 0.001f;
				if (item.Length > 0)
				{
					shape.Height = (float)item.Length;
				}
				else
				{
					shape.Top -= shape.Height * 0.5f;
				}
				shape.DrawColor = item.DrawColor;

				// Now perform a fit-test :
				float marginYmm = distanceToCoverYmm;
				// The test box adds a 3 mm-equivalent margin above and below, so shapes that
				// nearly touch still take separate lanes.
				RectangleF fittingRect = new RectangleF(0, (shape.Top - marginYmm), 1, shape.Height + 2 * marginYmm);
				Dictionary<int, bool> usedLanes = new Dictionary<int, bool>();
				foreach (var ll in m_linearGraphShapes)
				{
					// The test box is moved onto each shape's X, so only vertical overlap decides
					// whether that shape's lane is taken.
					fittingRect.X = ll.Left;
					if (ll.MainRectangle.IntersectsWith(fittingRect))
						usedLanes[ll.LaneNr] = true;
				}
				// find smallest free lane
				int laneNr = 0;
				// Takes the smallest lane number with no overlapping shape. For example, lanes 0
				// and 2 taken gives lane 1.
				while (usedLanes.ContainsKey(laneNr))
					++laneNr;
				// set it
				shape.LaneNr = laneNr;

				m_linearGraphShapes.Add(shape);
			}
		}
    }
}
