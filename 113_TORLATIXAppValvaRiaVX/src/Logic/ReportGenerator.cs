/*
 * Turns a user's field selection into tables of sections, laterals and nodes and delivers them as
 * a preview dialog or as Excel, CSV, XML or PDF files. The constructor loads the data-exchange
 * configuration and picks the template and the view names from the active tab. PopulateFields then
 * fills a picker grid with cells tagged by FieldObject. From the chosen FieldControls, PrepareData
 * builds the filtered export model and applies the inspection quick filters, and each preview or
 * export writes an XML configuration to a temp folder with CreateXml. ExcelExportDataCreator turns
 * that configuration and the model into one DataTable per object type, which the preview,
 * workbook, CSV, XML and PDF writers render, so PrepareData must run before any preview or export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Config;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using static TORLATIX.Core.Translation;
using PrintColumn = TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator.PrintColumn;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	/// <summary>
	/// Instances hold state between calls. m_xmlDoc is rebuilt by each CreateXml call and is read
	/// by the XML helper methods. m_ExportModel is set by PrepareData and read by both data-table
	/// builders. m_valuesFromTemplate is refreshed from ReportGeneratorConfig at the start of each
	/// preview or export.
	/// </summary>
	public class ReportGenerator
	{
		/// <summary>
		/// Passed as the first argument to every Txt and Msg call in this class.
		/// </summary>
		private const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ReportGeneratorDialog";
		private readonly ILogger _logger = Logger.Get<ReportGenerator>(VXComponent.ReportGenerator);
		/// <summary>
		/// View names that PopulateFields matches against the template's view names.
		/// SECTION_LATERAL_VIEW, SECTION_LATERAL_INSPECTION_VIEW, NODE_VIEW and
		/// NODE_INSPECTION_VIEW are also the keys of RequiredGridFields.
		/// </summary>
		public const String SECTION_LATERAL_VIEW = "detail_s";
		public const String SECTION_LATERAL_OBSERVATION_VIEW = "grid_so";
		public const String SECTION_LATERAL_INSPECTION_VIEW = "detail_s_inspection";
		public const String SECTION_LATERAL_STATISTICS_VIEW = "grid_s_statistics";
		public const String NODE_VIEW = "detail_n";
		public const String NODE_INSPECTION_VIEW = "detail_n_inspection";
		public const String NODE_OBSERVATION_VIEW = "grid_no";
		public const String NODE_STATISTICS_VIEW = "grid_n_statistics";
		public const String NODE_ENTRY_VIEW = "detail_n_entry";
		/// <summary>
		/// The trailing asterisk marks a wildcard. PopulateFields sends this name to
		/// PopulateFromMultipleViews, which drops the asterisk and merges every template view whose
		/// name starts with "detail_n_part_".
		/// </summary>
		public const String NODE_PART_VIEW = "detail_n_part_*";
		/// <summary>
		/// Bound columns that never become picker cells, on both the single-view path and the
		/// multi-view path.
		/// </summary>
		private readonly String[] GRID_FIELDS_TO_REMOVE = new[] { "STA_Type"};
		/// <summary>
		/// Reference columns that CreateDataForSection always puts into the section table.
		/// RemoveColumnsFromDataTable drops each of them from the output tables unless the user
		/// picked the same column; a picked one is kept and captioned with its picker label.
		/// </summary>
		private readonly String[] FOREIGN_COLUMN_TO_REMOVE = new[] { "OBJ_FromLocation_REF" , "OBJ_FromNode_REF", "OBJ_ToNode_REF" };
		/// <summary>
		/// These names are the keys of the filePaths dictionary built in ExportToPdf and the
		/// suffixes of the PDF file names. SECTION and NODE are also written as the view name
		/// attribute in the generated XML, and SECTION also names the section table there.
		/// </summary>
		private const String SECTION = "SECTION";
		private const String LATERAL = "LATERAL";
		private const String NODE = "NODE";
		private const String CONNECTOR = "CONNECTOR";
		private const String REGION = "REGION";
		private const String SURFACE = "SURFACE";
		private const String PROJECTDATA = "PROJECTDATA";
		private const String JOBINFORMATION = "JOBINFORMATION";
		/// <summary>
		/// File name of the XML configuration, written into a new GUID-named temp folder for each
		/// preview or export.
		/// </summary>
		private const String TEMP_FILENAME = "temp.xml";

		/// <summary>
		/// These prefixes are matched with String.Contains, not as prefixes. Any stored column with
		/// "OBS", "OMM" or "STA" anywhere in its name turns on the matching data in the IsInclude
		/// checks.
		/// </summary>
		private const String OBSERVATION_FIELD_PREFIX = "OBS";
		private const String OBSERVATION_MEDIA_FIELD_PREFIX = "OMM";
		private const String STATISTIC_FIELD_PREFIX = "STA";

		/// <summary>
		/// Relative path; LoadConfig joins it to V9DataStructure.RootFolder to form the config
		/// path.
		/// </summary>
		private const String DATAEXCHANGEDIRECTORY = "Common\\DataExchange";
		/// <summary>
		/// Passed to the database calls in LoadConfig and handed on by PrepareData to
		/// PrepareExportModel.
		/// </summary>
		private ErrorLogger m_errorLogger = new ErrorLogger();

		private readonly WCProject m_currentProject;
		private readonly Guid m_currentTemplate;
		private readonly String[] m_currentViews;
		private FileName m_fileName;
		private DbConnectionProperties m_dbConnectionProperties;
		private ConfigInfo m_configInfo;
		private ReportGeneratorExportModel m_ExportModel;

		/// <summary>
		/// Fields forced into the picker grid for four views, keyed by view name. Each pair maps a
		/// bound column to its default caption. CreateRequiredFieldsInGridView adds a pair only
		/// when no grid cell already carries that bound column, so a column the template already
		/// provides is not added twice.
		/// </summary>
		private readonly Dictionary<string, KeyValuePair<string, string>[]> RequiredGridFields = new Dictionary<string, KeyValuePair<string, string>[]>
		{
			{SECTION_LATERAL_INSPECTION_VIEW, (new KeyValuePair<string, string>[] { 
																					new KeyValuePair<string, string>("V_INS_ScanPath",      Txt(CLASS_NAME, "RequiredGridFieldsVObsScanPath", "ScanEx Path")),
																					new KeyValuePair<string, string>("V_INS_Completed",     Txt(CLASS_NAME, "RequiredGridFieldsVInsCompleted", "Survey Complete")),
																					new KeyValuePair<string, string>("V_INS_Abandoned",     Txt(CLASS_NAME, "RequiredGridFieldsVInsAbandoned", "Survey Abandoned")),
																					new KeyValuePair<string, string>("INS_SortOrder",       Txt(CLASS_NAME, "RequiredGridFieldsSortOrder", "Inspection Nr")),
																					new KeyValuePair<string, string>("DOC_Filename.SECINSP", Txt(CLASS_NAME, "RequiredGridFieldsSectionInsReportName", "Inspection PDF Filename")),
																					new KeyValuePair<string, string>(ExportConsts.InspectionVideoNamesField, Txt(CLASS_NAME, "RequiredGridFieldsSectionInsVideos", "Inspection Video(s)"))}) },
			{NODE_INSPECTION_VIEW, (new KeyValuePair<string, string>[] { 
																					new KeyValuePair<string, string>("V_INS_ScanPath",      Txt(CLASS_NAME, "RequiredGridFieldsVObsScanPath", "ScanEx Path")),
																					new KeyValuePair<string, string>("DOC_Filename.NODINSP", Txt(CLASS_NAME, "RequiredGridFieldsNodeInsReportName", "Inspection PDF Filename")),
																					new KeyValuePair<string, string>("NodeInsVideos", Txt(CLASS_NAME, "RequiredGridFieldsNodeInsVideos", "Inspection Video(s)"))}) },
			{SECTION_LATERAL_VIEW, (new KeyValuePair<string, string>[] { 
																					new KeyValuePair<string, string>("DOC_Filename.SECTION", Txt(CLASS_NAME, "RequiredFieldsSectionReportName", "Section PDF Filename"))}) },
			{NODE_VIEW, (new KeyValuePair<string, string>[] { 
																					new KeyValuePair<string, string>("DOC_Filename.NODE", Txt(CLASS_NAME, "RequiredFieldsNodeReportName", "Node PDF Filename"))}) },
		};

		/// <summary>
		/// Chooses the data route. Section and Lateral use the section tables, and Node uses the
		/// node tables. In the data-table and PDF paths any value other than Section or Lateral
		/// falls into the node branch. CreateXml writes a view with no tables and no name for any
		/// value it does not list.
		/// </summary>
		public TORLATIX.Core.SewerItemType TypeOfSelection { get; set; }

		/// <summary>
		/// LoadConfig runs first and needs no project. m_currentProject must be assigned before
		/// GetCurrentTemplate and GetCurrentViews, because both read its ActiveSecLatNod. Both
		/// throw InvalidOperationException for any tab other than SEC, LAT or NOD, and construction
		/// then fails.
		/// </summary>
		public ReportGenerator(Form parentForm, WCProject currentProject)
		{
			_parentForm = parentForm;
			LoadConfig();
			m_currentProject = currentProject;
			m_currentTemplate = GetCurrentTemplate();
			m_currentViews = GetCurrentViews();
			m_projectUnit = currentProject.ProjectUnit();
		}

		public Guid CurrentTemplate { get { return m_currentTemplate; } }

		/// <summary>
		/// Builds a template column on the spot with a single caption item. It is used for the
		/// observation fields that PopulateFields adds beyond the template's own view.
		/// </summary>
		private TemplateColumn GetTemplateColumn(string caption, String boundPropertyName, TemplateColumnDataType type)
		{
			return new TemplateColumn
			{
				Caption = new TemplateTextCollection()
				{
					Items = new List<TemplateTextItem>() { new TemplateTextItem() { Value = caption } }
				},
				BoundProperty = new TemplateBoundProperty() { PropertyName = boundPropertyName },
				DataType = type
			};
		}

		/// <summary>
		/// Only the two observation field types get the twelve extra OBS_ columns listed below.
		/// Every other field type gets an empty sequence.
		/// </summary>
		private IEnumerable<TemplateColumn> GetAdditionalTemplateColumns(FieldType fieldType)
		{
			if (fieldType == FieldType.SectionObservation || fieldType == FieldType.NodeObservation)
			{
				return new List<TemplateColumn>()
				{
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldClock1", "Clock 1")                , "OBS_ClockPos1" , TemplateColumnDataType.Integer),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldClock2", "Clock 2"                ), "OBS_ClockPos2" , TemplateColumnDataType.Integer),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldChar1" , "Char 1"                 ), "OBS_Char1"     , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldChar2" , "Char 2"                 ), "OBS_Char2"     , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldQuant1", "Quant 1"                ), "OBS_Q1_Value"  , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldQuant2", "Quant 2"                ), "OBS_Q2_Value"  , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldQuant3", "Quant 3"                ), "OBS_Q3_Value"  , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldOther1", "Other 1"                ), "OBS_O1_Value"  , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldOther2", "Other 2"                ), "OBS_O2_Value"  , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldOther3", "Other 3"                ), "OBS_O3_Value"  , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldCD"    , "CD"                     ), "OBS_CD_Code1"  , TemplateColumnDataType.Text  ),
					GetTemplateColumn(Txt(CLASS_NAME, "ObsFieldAtJoint", "At Joint"              ), "OBS_AtJoint"   , TemplateColumnDataType.Boolean  ),
				};
			}
			return Enumerable.Empty<TemplateColumn>();
		}

		/// <summary>
		/// Fills the picker grid row by row with one cell per available field. Each cell is tagged
		/// with a FieldObject holding the bound column, the field type and the data type. A view
		/// name not in m_currentViews leaves the grid untouched. Cells are added in this order:
		/// template columns with any extra observation columns, the two media cells for section
		/// observations, missing required fields, and finally plugin fields for the two observation
		/// views.
		/// </summary>
		public void PopulateFields(DataGridView gridView, String currentViewName, FieldType fieldType)
		{
			String viewName = m_currentViews.FirstOrDefault(v => v == currentViewName);
			if (viewName == null)
			{
				return;
			}

			Int32 cellIndex = 0;
			Int32 rowIndex = 0;

			// Among the current views, only NODE_PART_VIEW carries an asterisk.
			if (viewName.Contains("*"))
			{
				PopulateFromMultipleViews(gridView, viewName, fieldType);
			}
			else
			{
				// A first row is added up front; AddCellToRow adds more rows whenever the current
				// row is full.
				rowIndex = gridView.Rows.Add();


				var template = m_currentProject.GetMergedWCTemplate(m_currentTemplate);
				// On this path columns are filtered by the current user's level. The multi-view
				// path uses IsVisible instead and does not check the user level.
				var userPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel;

				var selectedView = template.Views.FirstOrDefault(view => view.Name == viewName);
				var views = selectedView?.Columns?.Where(col => col.IsVisibleToUser(userPermissions)) ?? Enumerable.Empty<TemplateColumn>();


				// The template's columns come first and the extra observation columns follow them,
				// so the extras always sit after the template order.
				var templateCols = views.Concat(GetAdditionalTemplateColumns(fieldType));
				// Concat never yields null, so this returns early only when there is neither a
				// view column nor an extra column. In that case the media, required and plugin
				// fields are skipped as well.
				if (templateCols == null || templateCols.Count() == 0)
				{
					return;
				}

				foreach (TemplateColumn column in templateCols)
				{
					if (!GRID_FIELDS_TO_REMOVE.Contains(column.GetBoundColumn()))
					{
						cellIndex = AddCellToRow(gridView, fieldType, cellIndex, column.GetCaption(), column.GetBoundColumn(), column.DataType, ref rowIndex);
					}
				}
			}

			// Runs after both paths. cellIndex and rowIndex carry on from where the template cells
			// stopped, so the next cells continue the same row.
			PopulateFieldsSecObsmm(gridView, fieldType, ref cellIndex, ref rowIndex);

			CreateRequiredFieldsInGridView(gridView, currentViewName, fieldType, cellIndex, rowIndex);

			// Plugins receive the current section template name and may add fields through
			// NewFields. Each pair is added with its key as the bound column and its value as the
			// caption, typed as text.
			if (currentViewName == SECTION_LATERAL_OBSERVATION_VIEW || currentViewName == NODE_OBSERVATION_VIEW)
			{
				var pluginModel = new PluginModelReportGenerator();
				pluginModel.CurrentTemplateKey = WCProject.CurrentProject.CurrentTemplateSection.Name;

				PluginRunner.RunPlugins(new PluginContext(pluginModel,PluginExecutionType.ReportGeneratorPopulateFields));

				foreach (var newField in pluginModel.NewFields)
				{
					cellIndex = AddCellToRow(gridView, fieldType, cellIndex, newField.Value, newField.Key, ref rowIndex);
				}
			}
		}

		/// <summary>
		/// Merges every view whose name starts with the prefix minus its trailing asterisk, adding
		/// each bound column only once. For example, "detail_n_part_*" becomes "detail_n_part_",
		/// and a column that appears in two such views is added only from the first one.
		/// </summary>
		private void PopulateFromMultipleViews(DataGridView gridView, String prefix, FieldType fieldType)
		{
			Int32 cellIndex = 0;
			Int32 rowIndex = gridView.Rows.Add();
			List<String> usedColumns = new List<String>();

			prefix = prefix.Substring(0, prefix.Length - 1);

			var wcTemplate = m_currentProject.GetMergedWCTemplate(m_currentTemplate);
			foreach (var view in wcTemplate.Views.Where(view => view.Name.StartsWith(prefix)))
			{
				// A view with no visible columns is skipped and adds no cells.
				var templateCols = view.Columns.Where(col => col.IsVisible());
				if (templateCols == null || templateCols.Count() == 0)
				{
					continue;
				}

				foreach (TemplateColumn column in templateCols)
				{
					// usedColumns holds bound columns already placed from earlier views, which
					// keeps the merged row free of duplicates.
					if (!GRID_FIELDS_TO_REMOVE.Contains(column.GetBoundColumn()) && !usedColumns.Contains(column.GetBoundColumn()))
					{
						TemplateColumnDataType dataType = column.DataType;

						// For NOP: the template says it is Integer, but the value is actually text
						if (column.GetBoundColumn().StartsWith("NOP_") && !String.IsNullOrEmpty(column.ValueListName))
						{
							dataType = TemplateColumnDataType.Text;
						}

						cellIndex = AddCellToRow(gridView, fieldType, cellIndex, column.GetCaption(), column.GetBoundColumn(), dataType, ref rowIndex);
						usedColumns.Add(column.GetBoundColumn());
					}
				}
			}
		}

		/// <summary>
		/// Both cells are typed SectionObservationMedia whatever fieldType was passed, so
		/// CreateDataForSection later puts them into the SECOBSMM table. Their bound names come
		/// from translation lookups whose defaults are "OMM_FilePath" and "OMM_FileName". With
		/// those defaults, the "OMM" text makes IsIncludeObservationMedia true when either cell is
		/// picked.
		/// </summary>
		private void PopulateFieldsSecObsmm(DataGridView gridView, FieldType fieldType, ref Int32 cellIndex, ref Int32 rowIndex)
		{
			//We add this field after template fields, because is calculated field
			if (fieldType == FieldType.SectionObservation)
			{
				cellIndex = AddCellToRow(gridView, FieldType.SectionObservationMedia, cellIndex, Txt(CLASS_NAME, "exportToExcelScansFilePath", "Scans File Path"), Txt(CLASS_NAME, "exportToExcelOmmFilePath", "OMM_FilePath"), ref rowIndex);
				cellIndex = AddCellToRow(gridView, FieldType.SectionObservationMedia, cellIndex, Txt(CLASS_NAME, "exportToExcelScansFileName", "Scans File Name"), Txt(CLASS_NAME, "exportToExcelOmmFileName", "OMM_FileName"), ref rowIndex);
			}
		}

		/// <summary>
		/// Scans every cell of every row for a FieldObject tag whose StoredObject equals the
		/// required key, skipping cells without such a tag. The break leaves only the cell loop;
		/// the row loop goes on, but the flag stays set.
		/// </summary>
		private void CreateRequiredFieldsInGridView(DataGridView gridView, string currentViewName, FieldType fieldType, int cellIndex, int rowIndex)
		{
			if (RequiredGridFields.ContainsKey(currentViewName))
			{
				foreach (KeyValuePair<string, string> fieldKeyValuePair in RequiredGridFields[currentViewName])
				{
					bool fieldExistsInView = false;
					for (Int32 existingRowIndex = 0; existingRowIndex < gridView.RowCount; existingRowIndex++)
					{
						for (Int32 existingCellIndex = 0; existingCellIndex < gridView.Rows[existingRowIndex].Cells.Count; existingCellIndex++)
						{
							ExcelGenerator.FieldObject fieldObject = gridView.Rows[existingRowIndex].Cells[existingCellIndex].Tag as FieldObject;
							if (fieldObject == null)
							{
								continue;
							}

							if (fieldObject.StoredObject == fieldKeyValuePair.Key)
							{
								fieldExistsInView = true;
								break;
							}
						}
					}

					// If we didn't find field, add in mandatory fields
					if (!fieldExistsInView)
					{
						// A missing required field is appended as a text cell after the existing
						// cells, continuing from the row position passed in.
						cellIndex = AddCellToRow(gridView, fieldType, cellIndex, fieldKeyValuePair.Value, fieldKeyValuePair.Key, ref rowIndex);
					}
				}
			}
		}

		/// <summary>
		/// Uses Text as the data type for fields that have no template type information.
		/// </summary>
		private Int32 AddCellToRow(DataGridView gridView, FieldType fieldType, Int32 cellIndex, String colCaption, String colBoundColumn, ref Int32 rowIndex)
		{
			return AddCellToRow(gridView, fieldType, cellIndex, colCaption, colBoundColumn, TemplateColumnDataType.Text, ref rowIndex);
		}

		/// <summary>
		/// Writes the caption into the next free cell and returns the index after it. When
		/// cellIndex has reached the column count, a new row is added and filling starts again at
		/// cell 0. For example, with 4 grid columns and cellIndex 4, a row is added, rowIndex
		/// becomes that row's index, cell 0 is filled and 1 is returned.
		/// </summary>
		private Int32 AddCellToRow(DataGridView gridView, FieldType fieldType, Int32 cellIndex, String colCaption, String colBoundColumn, TemplateColumnDataType dataType, ref Int32 rowIndex)
		{
			if (cellIndex == gridView.Columns.Count)
			{
				cellIndex = 0;
				rowIndex = gridView.Rows.Add();
			}
			DataGridViewCell cell = gridView.Rows[rowIndex].Cells[cellIndex];
			cell.Value = colCaption;
			// The tooltip shows the caption with the bound column, for example "Clock 1
			// (OBS_ClockPos1)".
			cell.ToolTipText = String.Format("{0} ({1})", colCaption, colBoundColumn);
			
			// OBJ_FlowDir is always tagged as text, whatever data type was passed.
			if (colBoundColumn == "OBJ_FlowDir")
				dataType = TemplateColumnDataType.Text;

			cell.Tag = new FieldObject(colBoundColumn, fieldType, dataType);
			cellIndex++;

			return cellIndex;
		}


		/// <summary>
		/// Builds the ExcelExportConfiguration document: one view element holding table elements
		/// with key columns, joins and one element per filled field. Its saved copy is handed by
		/// path to ExcelExportDataCreator. The method replaces m_xmlDoc, which every Create helper
		/// below writes into, so those helpers may run only inside this call.
		/// </summary>
		public XmlDocument CreateXml(ICollection<FieldControl> fieldControls)
		{
			m_xmlDoc = new XmlDocument();
			XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

			XmlNode rootElem = m_xmlDoc.CreateElement("ExcelExportConfiguration");
			m_xmlDoc.AppendChild(xmldecl);
			m_xmlDoc.AppendChild(rootElem);

			XmlNode viewNode = m_xmlDoc.CreateElement("view");

			// Only filled fields are written. They are numbered 0 to n-1 in TabIndex order, and
			// that number becomes each element's order attribute. For example, filled fields with
			// TabIndex 5, 2 and 9 get Index 1, 0 and 2.
			List<FieldControl> filledFields = fieldControls.Where(f => f.IsFilled).ToList();
			int filledFieldsIndex = 0;
			foreach (FieldControl field in filledFields.OrderBy(f => f.TabIndex))
				field.Index = filledFieldsIndex++;


			switch (TypeOfSelection)
			{
				case TORLATIX.Core.SewerItemType.Section:
				case TORLATIX.Core.SewerItemType.Lateral:
					CreateDataForSection(filledFields, viewNode);
					break;
				case TORLATIX.Core.SewerItemType.Node:
					CreateDataForManhole(filledFields, viewNode);
					break;
			}

			rootElem.AppendChild(viewNode);
			return m_xmlDoc;
		}

		/// <summary>
		/// Must run before any preview or export, because it builds m_ExportModel, which both
		/// data-table builders pass to ExcelExportDataCreator. It also reads the QuickFilter
		/// fields, so they must be set first. Returns true when at least one section, lateral or
		/// node passes the filter.
		/// </summary>
		public bool PrepareData(ICollection<FieldControl> fieldControls)
		{
			var isIncludeStatistic = IsIncludeStatistic(fieldControls);
			var fieldsExpected = GetPropertiesExpectedInResultSet(fieldControls);
			m_configInfo.DataLimitConfig = new DataLimitConfig(ValvaRiaExtensions.ExportContext.ReportGenerator, isIncludeStatistic, fieldsExpected);

			m_ExportModel = PrepareExportModel(m_configInfo, m_dbConnectionProperties, m_errorLogger);

			if (m_ExportModel.FilteredSections.Count() > 0 || m_ExportModel.FilteredNodes.Count() > 0)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Only the filtered sections, laterals and nodes are executed here; every other source is
		/// copied into the model as it stands. Sections and laterals are merged into
		/// FilteredSections with Union, which also drops duplicates under the element type's
		/// equality. The parameters shadow the fields of the same names.
		/// </summary>
		private ReportGeneratorExportModel PrepareExportModel(ConfigInfo m_configInfo, DbConnectionProperties m_dbConnectionProperties, ErrorLogger m_errorLogger)
		{
			var exportDatabase = new ExportDatabaseProvider().GetExportDatabase(m_dbConnectionProperties, TypeOfSelection, m_configInfo);
			ReportGeneratorExportModel model = new ReportGeneratorExportModel(exportDatabase.UserDatabase);

			model.FilteredSections = exportDatabase.FilteredSections.ExecuteQuery().Union(exportDatabase.FilteredLaterals.ExecuteQuery());
			model.FilteredNodes = exportDatabase.FilteredNodes.ExecuteQuery();

			model.Projects = exportDatabase.Projects;
			model.Jobs = exportDatabase.Jobs;
			model.Jobpxs = exportDatabase.Jobpxs;
			model.Sections = exportDatabase.Sections;
			model.SectionInspections = exportDatabase.SectionInspections;
			model.FilterRelatedSectionInspections = exportDatabase.FilterRelatedSectionInspections;
			model.FilterRelatedLateralInspections = exportDatabase.FilterRelatedLateralInspections;
			model.FilterRelatedSectionObservations = exportDatabase.FilterRelatedSectionObservations;
			model.FilterRelatedLateralObservations = exportDatabase.FilterRelatedLateralObservations;
			model.SectionObservations = exportDatabase.SectionObservations;
			model.SectionObservationMedias = exportDatabase.SectionObservationMedias;
			model.SectionStatistics = exportDatabase.SectionStatistics;
			model.FilterRelatedSectionStatistics = exportDatabase.FilterRelatedSectionStatistics;
			model.FilterRelatedLateralStatistics= exportDatabase.FilterRelatedLateralStatistics;
			model.Nodes = exportDatabase.Nodes;
			model.NodeStatistics = exportDatabase.NodeStatistics;
			model.FilterRelatedNodeStatistics= exportDatabase.FilterRelatedNodeStatistics;
			model.NodeInspections = exportDatabase.NodeInspections;
			model.FilterRelatedNodeInspections = exportDatabase.FilterRelatedNodeInspections;
			model.NodeObservations = exportDatabase.NodeObservations;
			model.FilterRelatedNodeObservations = exportDatabase.FilterRelatedNodeObservations;
			model.NodeEntries = exportDatabase.NodeEntries;
			model.FilterRelatedNodeEntries = exportDatabase.FilterRelatedNodeEntries;
			model.NodeParts = exportDatabase.NodeParts;
			model.FilterRelatedNodeParts = exportDatabase.FilterRelatedNodeParts;
			model.NodeObservationMedias = exportDatabase.NodeObservationMedias;
			model.FilterRelatedNodeObservationMedias = exportDatabase.FilterRelatedNodeObservationMedias;
			model.Operators = exportDatabase.Operators;
			model.Participants = exportDatabase.Participants;
			model.Equipments = exportDatabase.Equipments;
			model.Documents = exportDatabase.Documents;

			// Runs last so that the quick filters replace the inspection collections that were
			// just copied.
			AppendInspectionRelatedFilters(model);

			return model;
		}

		/// <summary>
		/// Turns the three quick-filter flags into one predicate. A single flag keeps completed,
		/// abandoned or combined inspections. Without the combined flag, combined inspections are
		/// excluded from the completed and abandoned choices; with it they are no longer excluded.
		/// Completed plus abandoned keeps either state. With no flag set, the identity filter keeps
		/// everything.
		/// </summary>
		private void AppendInspectionRelatedFilters(ReportGeneratorExportModel model)
		{
			Func<IEnumerable<IObjectInspection>, IEnumerable<IObjectInspection>> filter = (IEnumerable<IObjectInspection> insps) => insps;

			if (QuickFilterCompletedInspections && !QuickFilterAbandonedInspections && !QuickFilterCombinedInspections)
				filter = (IEnumerable<IObjectInspection> insps) => insps.Where(ins => ins.V_INS_Completed && !ins.V_INS_Combined);

			else if (!QuickFilterCompletedInspections && QuickFilterAbandonedInspections && !QuickFilterCombinedInspections)
				filter = (IEnumerable<IObjectInspection> insps) => insps.Where(ins => ins.V_INS_Abandoned && !ins.V_INS_Combined);

			else if (!QuickFilterCompletedInspections && !QuickFilterAbandonedInspections && QuickFilterCombinedInspections)
				filter = (IEnumerable<IObjectInspection> insps) => insps.Where(ins => ins.V_INS_Combined);

			else if (QuickFilterCompletedInspections && QuickFilterAbandonedInspections && !QuickFilterCombinedInspections)
				filter = (IEnumerable<IObjectInspection> insps) => insps.Where(ins => (ins.V_INS_Completed || ins.V_INS_Abandoned) && !ins.V_INS_Combined);

			else if (QuickFilterCompletedInspections && !QuickFilterAbandonedInspections && QuickFilterCombinedInspections)
				filter = (IEnumerable<IObjectInspection> insps) => insps.Where(ins => ins.V_INS_Completed);

			else if (!QuickFilterCompletedInspections && QuickFilterAbandonedInspections && QuickFilterCombinedInspections)
				filter = (IEnumerable<IObjectInspection> insps) => insps.Where(ins => ins.V_INS_Abandoned);

			else if (QuickFilterCompletedInspections && QuickFilterAbandonedInspections && QuickFilterCombinedInspections)
				filter = (IEnumerable<IObjectInspection> insps) => insps.Where(ins => ins.V_INS_Completed || ins.V_INS_Abandoned);



			// Wraps the chosen filter, orders by start date and then start time, newest first, and
			// keeps one. Take(1) applies to the whole sequence passed in, so each of the three
			// collections below ends with at most one inspection.
			if (QuickFilterLastInspectionOnly)
			{
				var currentFilterFunc = filter;
				filter = (IEnumerable<IObjectInspection> insps) => currentFilterFunc(insps).OrderByDescending(ins => ins.V_INS_DateOfStart).ThenByDescending(ins => ins.V_INS_TimeOfStart).Take(1);
			}


			// The results are cast back to their concrete types. Where and Cast are deferred, so
			// the filtering runs only when the sequences are enumerated.
			model.FilterRelatedSectionInspections = filter(model.FilterRelatedSectionInspections).Cast<SECINSP>();
			model.FilterRelatedLateralInspections = filter(model.FilterRelatedLateralInspections).Cast<SECINSP>();
			model.FilterRelatedNodeInspections = filter(model.FilterRelatedNodeInspections).Cast<NODINSP>();

		}

		/// <summary>
		/// Collects the last dot-separated part of each non-null StoredObject, without duplicates.
		/// For example, "DOC_Filename.SECINSP" yields "SECINSP", and "OBS_ClockPos1" yields itself.
		/// </summary>
		private static List<string> GetPropertiesExpectedInResultSet(ICollection<FieldControl> fieldControls)
		{
			List<string> properties = new List<string>();
			string[] fieldControlArray = fieldControls.Where(o => o.StoredObject != null).Select(o => o.StoredObject).ToArray();
			foreach(string item in fieldControlArray)
			{
				string[] tempString = item.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				string ss = tempString[tempString.Length - 1];
				properties.Add(ss);
			}
			return properties.Distinct().ToList();
		}

		/// <summary>
		/// Writes the XML configuration to a new temp folder, builds the data tables for the
		/// current selection type and shows one tab per table in the modal preview dialog. The
		/// loading box closes just before the dialog opens.
		/// </summary>
		public void GeneratePreview(ICollection<FieldControl> fieldControls, ICollection<String> columnsToSort)
		{
			m_valuesFromTemplate = ReportGeneratorConfig.IsTakeValuesFromTemplate;

			LoadingBoxGateway.Show(_parentForm, Txt(CLASS_NAME, "PreparinReport", "Preparing report"), 0);

			String tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			if (!Directory.Exists(tempPath))
			{
				Directory.CreateDirectory(tempPath);
			}

			String xmlPath = Path.Combine(tempPath, TEMP_FILENAME);
			CreateXml(fieldControls).Save(xmlPath);

			Boolean isIncludeObservation = IsIncludeObservation(fieldControls);
			Boolean isIncludeStatistic = IsIncludeStatistic(fieldControls);
			Boolean isIncludeObservationMedia = IsIncludeObservationMedia(fieldControls);
			// One PrintColumn per field that has a stored column, in the collection's order. The
			// builders use the column names as ColumnsToPrint and pass the whole array to the
			// template value replacement.
			PrintColumn[] columnsToPrint = fieldControls.Where(p => p.StoredObject != null).ToList().Select(p => new PrintColumn { FieldType = p.FieldType, Caption = p.Label.Text, ColumnName = p.StoredObject, DataType = p.DataType }).ToArray();

			using (var preview = new ReportGeneratorPreviewDialog())
			{
				List<UltraGrid> grids = new List<UltraGrid>();

				// Read values
				switch (TypeOfSelection)
				{
					case TORLATIX.Core.SewerItemType.Section:
					case TORLATIX.Core.SewerItemType.Lateral:
						Dictionary<ExcelConsts.ObjectType, DataTable> sectionDataTable = PrepareSecLatDataTable(isIncludeObservation, isIncludeStatistic, isIncludeObservationMedia, xmlPath, columnsToSort, columnsToPrint);

						// This key exists in the dictionary only when the same config flag was set
						// while the dictionary was built, so both reads must see the same flag
						// value.
						if (ReportGeneratorConfig.IncludeProjectData)
						{
							DataTable projectDataTable = sectionDataTable[ExcelConsts.ProjectData];
							GeneratePreview(preview, projectDataTable, preview.Project);
						}

						if (ReportGeneratorConfig.IncludeJobInfo)
						{
							DataTable jobInfoDataTable = sectionDataTable[ExcelConsts.JobInfo];
							GeneratePreview(preview, jobInfoDataTable, preview.Job);
						}

						DataTable dataResult     = sectionDataTable[ExcelConsts.Section];
						// A missing or empty table gets no tab.
						if (dataResult?.Rows.Count > 0)
						{
							GenerateMainObjectPreview(preview, fieldControls, grids, dataResult, preview.Section);
						}

						DataTable dataResultLat = sectionDataTable[ExcelConsts.Lateral];
						if (dataResultLat?.Rows.Count > 0)
						{
							GenerateMainObjectPreview(preview, fieldControls, grids, dataResultLat, preview.Lateral);
						}

						DataTable dataResultSur = sectionDataTable[ExcelConsts.Surface];
						if (dataResultSur?.Rows.Count > 0)
						{
							GenerateMainObjectPreview(preview, fieldControls, grids, dataResultSur, preview.Surface);
						}
						break;
					default:
						Dictionary<ExcelConsts.ObjectType, DataTable> nodeDataTable = PrepareNodDataTable(columnsToSort, isIncludeObservation, xmlPath, isIncludeStatistic, columnsToPrint);

						if (ReportGeneratorConfig.IncludeProjectData)
						{
							DataTable projectDataTable = nodeDataTable[ExcelConsts.ProjectData];
							GeneratePreview(preview, projectDataTable, preview.Project);
						}

						if (ReportGeneratorConfig.IncludeJobInfo)
						{
							DataTable jobInfoDataTable = nodeDataTable[ExcelConsts.JobInfo];
							GeneratePreview(preview, jobInfoDataTable, preview.Job);
						}

						DataTable dataResultNode = nodeDataTable[ExcelConsts.Node];
						if (dataResultNode?.Rows.Count > 0)
						{
							GenerateMainObjectPreview(preview, fieldControls, grids, dataResultNode, preview.Node);
						}

						DataTable dataResultRegion = nodeDataTable[ExcelConsts.Region];
						if (dataResultRegion?.Rows.Count > 0)
						{
							GenerateMainObjectPreview(preview, fieldControls, grids, dataResultRegion, preview.Regions);
						}

						DataTable dataResultConnector = nodeDataTable[ExcelConsts.Connector];
						if (dataResultConnector?.Rows.Count > 0)
						{
							GenerateMainObjectPreview(preview, fieldControls, grids, dataResultConnector, preview.Connector);
						}
						break;
				}

				LoadingBoxGateway.Close(true);

				preview.ShowDialog(_parentForm);
			}
		}

		/// <summary>
		/// Main object tables also lose unpicked reference columns and get a summary from
		/// SummaryCreator in the project unit. Project and job tables go through the plain overload
		/// below, which does neither.
		/// </summary>
		private void GenerateMainObjectPreview(ReportGeneratorPreviewDialog preview, ICollection<FieldControl> fieldControls, List<UltraGrid> grids, DataTable source, String name)
		{
			RemoveColumnsFromDataTable(fieldControls, source, FOREIGN_COLUMN_TO_REMOVE);
			var grid = preview.AddNewTabWithGrid(name, source);
			SetVisiblePosition(grid, source);
			new SummaryCreator().CreateSummary(grid, m_projectUnit);
			grids.Add(grid);
		}

		private void GeneratePreview(ReportGeneratorPreviewDialog preview, DataTable source, String name)
		{
			var grid = preview.AddNewTabWithGrid(name, source);
			SetVisiblePosition(grid, source);
		}

		/// <summary>
		/// A null row counts as empty, and so does a row in which every value is DBNull. A row
		/// holding an empty string does not.
		/// </summary>
		private static Boolean AreAllColumnsEmpty(DataRow dr)
		{
			return dr == null || dr.ItemArray.All(value => value is DBNull);
		}

		private static Boolean IsIncludeStatistic(ICollection<FieldControl> fieldControls)
		{
			return fieldControls.FirstOrDefault(f => f.StoredObject != null && f.StoredObject.Contains(STATISTIC_FIELD_PREFIX)) != null;
		}

		/// <summary>
		/// Observation media fields also count as observation fields, so picking only media columns
		/// still turns on observation data.
		/// </summary>
		private static Boolean IsIncludeObservation(ICollection<FieldControl> fieldControls)
		{
			return fieldControls.FirstOrDefault(f => f.StoredObject != null && (f.StoredObject.Contains(OBSERVATION_FIELD_PREFIX) || f.StoredObject.Contains(OBSERVATION_MEDIA_FIELD_PREFIX))) != null;
		}

		private static Boolean IsIncludeObservationMedia(ICollection<FieldControl> fieldControls)
		{
			return fieldControls.FirstOrDefault(f => f.StoredObject != null && f.StoredObject.Contains(OBSERVATION_MEDIA_FIELD_PREFIX)) != null;
		}


		/// <summary>
		/// Asks for a target file and dispatches on its extension. .xml and .csv go to their own
		/// writers; anything else, including a name without one of those extensions, is written as
		/// an xlsx workbook. Cancelling the dialog returns true without exporting. The default name
		/// is the database name followed by the current time in yyyyMMdd_HHmmss form, in the
		/// project's Misc\Docu folder.
		/// </summary>
		public Boolean ExportToExcel(ICollection<FieldControl> fieldControls, Form parentForm, ICollection<String> columnsToSort)
		{
			Boolean bIsSuccessful = true;
			String projectPath = String.Format("{0}\\Misc\\Docu", WCProject.CurrentProject.ProjectPath);
			String excelExportFileName = String.Format("{0}_{1}.xlsx", m_fileName.DatabaseName, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
			// Open save as dialog
			using (SaveFileDialog saveAsDialog = new SaveFileDialog())
			{
				saveAsDialog.FileName = excelExportFileName;
				saveAsDialog.InitialDirectory = projectPath;
				saveAsDialog.Filter = "Excel|*.xlsx|CSV File|*.csv|XML File|*.xml";
				if (saveAsDialog.ShowDialog() != DialogResult.OK)
				{
					return true;
				}

				excelExportFileName = saveAsDialog.FileName;
			}
			PrintColumn[] columnsToPrint = fieldControls.Where(p => p.StoredObject != null).ToList().Select(p => new PrintColumn { FieldType = p.FieldType, Caption = p.Label.Text, ColumnName = p.StoredObject, DataType = p.DataType }).ToArray();

			m_valuesFromTemplate = ReportGeneratorConfig.IsTakeValuesFromTemplate;

			// The temp folder made here is deleted below for the XML and Excel paths; ExportCsv
			// deletes it itself.
			String xmlPath = CreateTempXml(fieldControls);

			var isIncludeObservation = IsIncludeObservation(fieldControls);
			var isIncludeStatistic = IsIncludeStatistic(fieldControls);
			var isIncludeObservationMedia = IsIncludeObservationMedia(fieldControls);

			//  Determine export type
			String fileType;
			switch (Path.GetExtension(excelExportFileName).ToLowerInvariant())
			{
				case ".xml":
					{
						fileType = "XML";
						LoadingBoxGateway.Show(parentForm, Txt(CLASS_NAME, "exportToLoadingBoxText", "Export data to {0}", fileType), 0);
						bIsSuccessful = ExportXml(fieldControls, columnsToSort, excelExportFileName, isIncludeObservation, isIncludeStatistic, isIncludeObservationMedia, columnsToPrint, xmlPath);
						break;
					}
				// The CSV branch returns directly, because ExportCsv closes the loading box,
				// removes the temp folder and shows its own message.
				case ".csv":
					{
						LoadingBoxGateway.Show(parentForm, Txt(CLASS_NAME, "exportToLoadingBoxText", "Export data to {0}", "CSV"), 0);
						return ExportCsv(fieldControls, columnsToSort, excelExportFileName, isIncludeObservation, isIncludeStatistic, isIncludeObservationMedia, columnsToPrint, xmlPath);
					}
				default:
					{
						fileType = "Excel";
						LoadingBoxGateway.Show(parentForm, Txt(CLASS_NAME, "exportToLoadingBoxText", "Export data to {0}", fileType), 0);
						bIsSuccessful = ExportExcel(fieldControls, columnsToSort, excelExportFileName, isIncludeObservation, isIncludeStatistic, isIncludeObservationMedia, columnsToPrint, xmlPath);
						break;
					}
			}

			// Reached only on the XML and Excel paths. An exception from either writer skips this
			// cleanup and the closing of the loading box.
			Directory.Delete(Path.GetDirectoryName(xmlPath), true);
			LoadingBoxGateway.Close(false);
			if (bIsSuccessful)
			{
				// On success the file is opened with explorer.exe and its location is logged.
				VXMessageBox.Show(Msg(CLASS_NAME, "reportExportMessage", "{0} file was exported correctly to\n", fileType) + excelExportFileName, "ValvaRia VX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Process.Start(@"explorer.exe", excelExportFileName);
				_logger.Info("Report generated in location: " + excelExportFileName);
			}
			else
			{
				_logger.Error("Report could not be generated");
			}
			return bIsSuccessful;
		}


		/// <summary>
		/// Writes one CSV per non-empty table into a folder named after the chosen file, created
		/// next to it. For example, choosing "Report.csv" creates a folder "Report" holding files
		/// named "Report_&lt;caption&gt;.csv", where the caption comes from the table's object
		/// type. A failure while writing is logged, and false is returned after the same cleanup.
		/// Data preparation runs before the try block.
		/// </summary>
		private bool ExportCsv(ICollection<FieldControl> fieldControls, ICollection<string> columnsToSort, string exportFileName, bool inclObservation, bool inclStatistics, bool inclObservationMedia, PrintColumn[] columnsToPrint, string xmlPath)
		{
			string exportFileNameWithoutExt = Path.GetFileNameWithoutExtension(exportFileName);
			string directoryPath = Path.Combine(Path.GetDirectoryName(exportFileName), exportFileNameWithoutExt);
			CoreLib.CreateDirectory(directoryPath, true);

			var preparedDataTable = GetPreparedDataTable(inclObservation, inclStatistics, inclObservationMedia, columnsToSort, columnsToPrint, xmlPath).Where(x => x.Value.Rows.Count > 0);

			bool bIsSuccessful = true;
			try
			{
				foreach (var pair in preparedDataTable)
				{
					using (CsvWriter csv = new CsvWriter(directoryPath + "\\" + exportFileNameWithoutExt + "_" + pair.Key.Caption + ".csv"))
					{
						RemoveColumnsFromDataTable(fieldControls, pair.Value, FOREIGN_COLUMN_TO_REMOVE);
						// The columns are written before the rows, so the header comes first in
						// each file.
						csv.WriteValues(pair.Value.Columns);

						foreach (DataRow row in pair.Value.Rows)
						{
							csv.WriteValues(row.ItemArray);
						}
					}
				}
			}
			catch (Exception ex)
			{
				bIsSuccessful = false;
				_logger.Error("Report could not be generated");
				_logger.Exception(ex);
			}



			Directory.Delete(Path.GetDirectoryName(xmlPath), true);
			LoadingBoxGateway.Close(false);
			if (!bIsSuccessful)
			{
				return false;
			}
			VXMessageBox.Show(Msg(CLASS_NAME, "reportCsvExportMessage", "CSV files were exported correctly to\n{0}", directoryPath), "ValvaRia VX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			Process.Start(@"explorer.exe", directoryPath);
			_logger.Info("Report generated in location: " + directoryPath);
			return true;
		}

		/// <summary>
		/// Writes every prepared table, empty ones included, under a ValvaRiaReportGenerator root.
		/// Each row becomes one element named after the table caption with its white space removed,
		/// and each column becomes a child element holding the value's ToString, which is empty for
		/// DBNull. Returns true whenever writing finishes; exceptions propagate to the caller.
		/// </summary>
		private bool ExportXml( ICollection<FieldControl> fieldControls, ICollection<string> columnsToSort, string exportFileName, bool inclObservation, bool inclStatistics, bool inclObservationMedia, PrintColumn[] columnsToPrint, string xmlPath)
		{
			var preparedDataTable = GetPreparedDataTable(inclObservation, inclStatistics, inclObservationMedia, columnsToSort, columnsToPrint, xmlPath);

			using (XmlTextWriter textWriter = new XmlTextWriter(exportFileName, Encoding.UTF8) { Formatting = Formatting.Indented })
			{
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement("ValvaRiaReportGenerator");
				foreach(var pair in preparedDataTable)
				{
					RemoveColumnsFromDataTable(fieldControls, pair.Value, FOREIGN_COLUMN_TO_REMOVE);
					foreach (DataRow row in pair.Value.Rows)
					{
						textWriter.WriteStartElement(pair.Key.Caption.RemoveAllWhiteSpaces());
						for (int i = 0; i < row.ItemArray.Length; i++)
						{
							textWriter.WriteElementString(row.Table.Columns[i].ColumnName, row[i].ToString());
						}
						textWriter.WriteEndElement();
					}
				}
				
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();
			}
			
			return true;
		}

		/// <summary>
		/// Adds one worksheet per non-empty table, named by the table caption and headed by the
		/// configured report title. When every table is empty it returns false without saving, and
		/// ExportToExcel then logs an error.
		/// </summary>
		private bool ExportExcel(ICollection<FieldControl> fieldControls, ICollection<String> columnsToSort, String exportFileName, bool inclObservation, bool inclStatistics, bool inclObservationMedia, PrintColumn[] columnsToPrint, String xmlPath)
		{
			var preparedDataTable = GetPreparedDataTable(inclObservation, inclStatistics, inclObservationMedia, columnsToSort, columnsToPrint, xmlPath);

			// Create workbook
			Workbook workbook = new Workbook();
			workbook.SetCurrentFormat(WorkbookFormat.Excel2007);

			// Print worksheets
			foreach (var pair in preparedDataTable)
			{
				RemoveColumnsFromDataTable(fieldControls, pair.Value, FOREIGN_COLUMN_TO_REMOVE);
				PrepareWorksheet(workbook, pair.Value, pair.Key.Caption, ReportGeneratorConfig.ReportTitle);
			}

			if (workbook.Worksheets.Count < 1)
			{
				return false;
			}

			workbook.Save(exportFileName, null);

			return true;
		}

		/// <summary>
		/// Uses the same routing as GeneratePreview and PreparePdfFiles: Section and Lateral use
		/// the section builder, and any other selection uses the node builder.
		/// </summary>
		private Dictionary<ExcelConsts.ObjectType, DataTable> GetPreparedDataTable(bool inclObservation, bool inclStatistics, bool inclObservationMedia, ICollection<string> columnsToSort, PrintColumn[] columnsToPrint, string xmlPath)
		{
			switch (TypeOfSelection)
			{
				case TORLATIX.Core.SewerItemType.Section:
				case TORLATIX.Core.SewerItemType.Lateral:
					return PrepareSecLatDataTable(inclObservation, inclStatistics, inclObservationMedia, xmlPath, columnsToSort, columnsToPrint);
				default:
					return PrepareNodDataTable(columnsToSort, inclObservation, xmlPath, inclStatistics, columnsToPrint);
			}
		}

		/// <summary>
		/// Each call gets its own GUID folder in the temp path; the caller deletes that folder
		/// after use.
		/// </summary>
		private string CreateTempXml(ICollection<FieldControl> fieldControls)
		{
			string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			if (!Directory.Exists(tempPath))
			{
				Directory.CreateDirectory(tempPath);
			}
			string xmlPath = Path.Combine(tempPath, TEMP_FILENAME);
			CreateXml(fieldControls).Save(xmlPath);
			return xmlPath;
		}

		/// <summary>
		/// The chosen file name serves only as a base. One PDF per table is written beside it with
		/// a suffix such as "_SECTION" or "_NODE", and the chosen name itself is never written.
		/// Cancelling returns true. Otherwise the result of PreparePdfFiles is returned, which is
		/// false when no main object table had rows.
		/// </summary>
		public Boolean ExportToPdf(ICollection<FieldControl> fieldControls, Form parentForm, UltraGrid pdfUltraGrid, ICollection<String> columnsToSort)
		{
			m_valuesFromTemplate = ReportGeneratorConfig.IsTakeValuesFromTemplate;

			// Prepare save as dialog
			String projectPath = String.Format("{0}\\Misc\\Docu", WCProject.CurrentProject.ProjectPath);
			String pdfPath = String.Format("{0}_{1}.pdf", m_fileName.DatabaseName, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
			Dictionary<String, String> filePaths = new Dictionary<String, String>();

			// Open save as dialog
			using (SaveFileDialog saveAsDialog = new SaveFileDialog())
			{
				saveAsDialog.FileName = pdfPath;
				saveAsDialog.InitialDirectory = projectPath;
				saveAsDialog.Filter = "PDF | *.pdf";
				if (saveAsDialog.ShowDialog() != DialogResult.OK)
				{
					return true;
				}

				pdfPath = saveAsDialog.FileName;

				projectPath = Path.GetDirectoryName(pdfPath);
				if (!Directory.Exists(projectPath))
				{
					Directory.CreateDirectory(projectPath);
				}

				// All eight paths are registered whatever the selection type; PreparePdfFiles
				// looks up only those for the tables it writes.
				filePaths.Add(SECTION, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), SECTION)));
				filePaths.Add(LATERAL, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), LATERAL)));
				filePaths.Add(NODE, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), NODE)));
				filePaths.Add(REGION, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), REGION)));
				filePaths.Add(CONNECTOR, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), CONNECTOR)));
				filePaths.Add(SURFACE, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), SURFACE)));
				filePaths.Add(PROJECTDATA, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), PROJECTDATA)));
				filePaths.Add(JOBINFORMATION, Path.Combine(projectPath, String.Format("{0}_{1}.pdf", Path.GetFileNameWithoutExtension(pdfPath), JOBINFORMATION)));
			}

			LoadingBoxGateway.Show(parentForm, Txt(CLASS_NAME, "exportToPdfLoadingBoxText", "Export data to PDF"), 0);

			String tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			if (!Directory.Exists(tempPath))
			{
				Directory.CreateDirectory(tempPath);
			}

			String xmlPath = Path.Combine(tempPath, TEMP_FILENAME);
			CreateXml(fieldControls).Save(xmlPath);

			Boolean isIncludeObservation = IsIncludeObservation(fieldControls);
			Boolean isIncludeStatistic = IsIncludeStatistic(fieldControls);
			Boolean isIncludeObservationMedia = IsIncludeObservationMedia(fieldControls);

			Boolean result = PreparePdfFiles(fieldControls, pdfUltraGrid, isIncludeObservation, isIncludeStatistic, xmlPath, filePaths, columnsToSort, isIncludeObservationMedia);
			// The temp folder is removed after the PDFs are created; an exception in
			// PreparePdfFiles leaves it in place.
			Directory.Delete(tempPath, true);
			LoadingBoxGateway.Close(false);
			return result;
		}

		/// <summary>
		/// Renders each table through the one shared UltraGrid. Project and job PDFs are still
		/// written when configured even if every main table is empty, but the result is false in
		/// that case.
		/// </summary>
		private Boolean PreparePdfFiles(ICollection<FieldControl> fieldControls, UltraGrid pdfUltraGrid, Boolean inclObservation, Boolean inclStatistics, String xmlPath, Dictionary<String, String> filePaths, ICollection<String> columnsToSort, Boolean includeObservationMedia)
		{
			Boolean bIsSuccessful = true;

			PrintColumn[] columnsToPrint = fieldControls.Where(p => p.StoredObject != null).ToList().Select(p => new PrintColumn { FieldType = p.FieldType, Caption = p.Label.Text, ColumnName = p.StoredObject, DataType = p.DataType }).ToArray();

			switch (TypeOfSelection)
			{
				case TORLATIX.Core.SewerItemType.Section:
				case TORLATIX.Core.SewerItemType.Lateral:
					{
						Dictionary<ExcelConsts.ObjectType, DataTable> sectionDataTable = PrepareSecLatDataTable(inclObservation, inclStatistics, includeObservationMedia, xmlPath, columnsToSort, columnsToPrint);

						if (ReportGeneratorConfig.IncludeProjectData)
						{
							DataTable projectDataTable = sectionDataTable[ExcelConsts.ProjectData];
							PreparePdf(pdfUltraGrid, filePaths[PROJECTDATA], projectDataTable);
						}

						if (ReportGeneratorConfig.IncludeJobInfo)
						{
							DataTable jobInfoDataTable = sectionDataTable[ExcelConsts.JobInfo];
							PreparePdf(pdfUltraGrid, filePaths[JOBINFORMATION], jobInfoDataTable);
						}

						DataTable dataResult      = sectionDataTable[ExcelConsts.Section];
						if (dataResult?.Rows.Count > 0)
						{
							PrepareSectionLateralPdf(fieldControls, pdfUltraGrid, filePaths[SECTION], dataResult);
						}

						DataTable dataResultLat = sectionDataTable[ExcelConsts.Lateral];
						if (dataResultLat?.Rows.Count > 0)
						{
							PrepareSectionLateralPdf(fieldControls, pdfUltraGrid, filePaths[LATERAL], dataResultLat);
						}

						DataTable dataResultSur = sectionDataTable[ExcelConsts.Surface];
						if (dataResultSur?.Rows.Count > 0)
						{
							PrepareSectionLateralPdf(fieldControls, pdfUltraGrid, filePaths[SURFACE], dataResultSur);
						}

						if ((dataResult == null || dataResult?.Rows.Count == 0) && (dataResultLat == null || dataResultLat?.Rows.Count == 0) && (dataResultSur == null || dataResultSur?.Rows.Count == 0))
						{
							bIsSuccessful = false;
						}
					}
					break;
				default:
					{
						Dictionary<ExcelConsts.ObjectType, DataTable> nodeDataTable = PrepareNodDataTable(columnsToSort, inclObservation, xmlPath, inclStatistics, columnsToPrint);

						if (ReportGeneratorConfig.IncludeProjectData)
						{
							DataTable projectDataTable = nodeDataTable[ExcelConsts.ProjectData];
							PreparePdf(pdfUltraGrid, filePaths[PROJECTDATA], projectDataTable);
						}

						if (ReportGeneratorConfig.IncludeJobInfo)
						{
							DataTable jobInfoDataTable = nodeDataTable[ExcelConsts.JobInfo];
							PreparePdf(pdfUltraGrid, filePaths[JOBINFORMATION], jobInfoDataTable);
						}

						DataTable dataResultNode = nodeDataTable[ExcelConsts.Node];
						if (dataResultNode?.Rows.Count > 0)
						{
							SetTitleInGrid(ReportGeneratorConfig.ReportTitle, pdfUltraGrid);
							PreparePdf(pdfUltraGrid, filePaths[NODE], dataResultNode);
						}

						DataTable dataResultRegion = nodeDataTable[ExcelConsts.Region];
						if (dataResultRegion?.Rows.Count > 0)
						{
							SetTitleInGrid(ReportGeneratorConfig.ReportTitle, pdfUltraGrid);
							PreparePdf(pdfUltraGrid, filePaths[REGION], dataResultRegion);
						}

						DataTable dataResultConnector = nodeDataTable[ExcelConsts.Connector];
						if (dataResultConnector?.Rows.Count > 0)
						{
							SetTitleInGrid(ReportGeneratorConfig.ReportTitle, pdfUltraGrid);
							PreparePdf(pdfUltraGrid, filePaths[CONNECTOR], dataResultConnector);
						}

						if (dataResultNode == null || dataResultNode?.Rows.Count == 0)
						{
							if (dataResultRegion == null || dataResultRegion?.Rows.Count == 0)
							{
								if (dataResultConnector == null || dataResultConnector?.Rows.Count == 0)
								{
									bIsSuccessful = false;
								}
							}
						}
					}
					break;
			}
			return bIsSuccessful;
		}

		/// <summary>
		/// Builds one DataTable per object type through ExcelExportDataCreator, which receives the
		/// config, the temp XML path and m_ExportModel. Node, connector and region tables are
		/// always added; project and job tables only when configured. Observation media is never
		/// requested on this path.
		/// </summary>
		private Dictionary<ExcelConsts.ObjectType, DataTable> PrepareNodDataTable(ICollection<String> columnsToSort, Boolean inclObservation, String xmlPath, Boolean inclStatistics, PrintColumn[] columnsToPrint)
		{
			var resultDictionary = new Dictionary<ExcelConsts.ObjectType, DataTable>();

			ExcelExportDataCreator excelExportDataCreator = new ExcelExportDataCreator(m_configInfo, inclObservation, xmlPath, m_ExportModel)
			{
				LoadMediaNames = true,
				InclStatistics = inclStatistics,
				ColumnsToPrint = columnsToPrint.Select(x => x.ColumnName).ToArray(),
				ColumnsToSort = columnsToSort,
				IncludeProjectData = ReportGeneratorConfig.IncludeProjectData,
				IncludeJobInfo = ReportGeneratorConfig.IncludeJobInfo,
				IgnoreReadOnlyAssets = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_IgnoreReadOnlyAssets", true)

			};

			if (ReportGeneratorConfig.IncludeProjectData)
				resultDictionary[ExcelConsts.ProjectData] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.ProjectData, false);

			if (ReportGeneratorConfig.IncludeJobInfo)
				resultDictionary[ExcelConsts.JobInfo] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.JobInfo, false);
			resultDictionary[ExcelConsts.Node] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.Node, false);
			resultDictionary[ExcelConsts.Connector] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.Connector, false);
			resultDictionary[ExcelConsts.Region] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.Region, false);

			// Without template values the raw tables are returned as they are, empty rows
			// included.
			if (!m_valuesFromTemplate)
			{
				return resultDictionary;
			}

			// With template values on, TemplateValueListHelper rewrites the three main tables for
			// their main table names. Then every table in the dictionary, project and job
			// included, loses its rows that hold only DBNull values.
			var templateValueListHelper = new TemplateValueListHelper(true);
			resultDictionary[ExcelConsts.Node]= templateValueListHelper.ChangeValueForTable(resultDictionary[ExcelConsts.Node], ExcelConsts.Node.MainTable.ToString(), columnsToPrint);
			resultDictionary[ExcelConsts.Connector]= templateValueListHelper.ChangeValueForTable(resultDictionary[ExcelConsts.Connector], ExcelConsts.Connector.MainTable.ToString(), columnsToPrint);
			resultDictionary[ExcelConsts.Region]= templateValueListHelper.ChangeValueForTable(resultDictionary[ExcelConsts.Region], ExcelConsts.Region.MainTable.ToString(), columnsToPrint);
			resultDictionary.ForEach(x => DeleteEmptyRows(x.Value));
			return resultDictionary;

		}

		/// <summary>
		/// Section-side counterpart of PrepareNodDataTable. Only the section table is asked for
		/// observation media; laterals and surfaces never are.
		/// </summary>
		private Dictionary<ExcelConsts.ObjectType, DataTable> PrepareSecLatDataTable(Boolean inclObservation, Boolean inclStatistics, Boolean inclObservationMedia, String xmlPath, ICollection<String> columnsToSort, PrintColumn[] columnsToPrint)
		{
			var resultDictionary = new Dictionary<ExcelConsts.ObjectType, DataTable>();

			ExcelExportDataCreator excelExportDataCreator = new ExcelExportDataCreator(m_configInfo, inclObservation, xmlPath, m_ExportModel)
			{
				LoadMediaNames = true,
				InclStatistics = inclStatistics,
				ColumnsToPrint = columnsToPrint.Select(x => x.ColumnName).ToArray(),
				ColumnsToSort = columnsToSort,
				IncludeProjectData = ReportGeneratorConfig.IncludeProjectData,
				IncludeJobInfo = ReportGeneratorConfig.IncludeJobInfo,
				IgnoreReadOnlyAssets = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_IgnoreReadOnlyAssets", true)
			};

			if (ReportGeneratorConfig.IncludeProjectData)
				resultDictionary[ExcelConsts.ProjectData] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.ProjectData, false);

			if (ReportGeneratorConfig.IncludeJobInfo)
				resultDictionary[ExcelConsts.JobInfo] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.JobInfo, false);
			resultDictionary[ExcelConsts.Section] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.Section, inclObservationMedia);
			resultDictionary[ExcelConsts.Lateral] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.Lateral, false);
			resultDictionary[ExcelConsts.Surface] = excelExportDataCreator.PrepareExcelDataExport(ExcelConsts.Surface, false);

			if (!m_valuesFromTemplate)
			{
				return resultDictionary;
			}

			var templateValueListHelper = new TemplateValueListHelper(false);
			resultDictionary[ExcelConsts.Section]= templateValueListHelper.ChangeValueForTable(resultDictionary[ExcelConsts.Section], ExcelConsts.Section.MainTable.ToString(), columnsToPrint);
			resultDictionary[ExcelConsts.Lateral]= templateValueListHelper.ChangeValueForTable(resultDictionary[ExcelConsts.Lateral], ExcelConsts.Lateral.MainTable.ToString(), columnsToPrint);
			resultDictionary[ExcelConsts.Surface]= templateValueListHelper.ChangeValueForTable(resultDictionary[ExcelConsts.Surface], ExcelConsts.Surface.MainTable.ToString(), columnsToPrint);
			resultDictionary.ForEach(x => DeleteEmptyRows(x.Value));

			return resultDictionary;

		}

		/// <summary>
		/// The grid is reused for every file, so its layout is reset before the new table is bound.
		/// The finished PDF is opened with explorer.exe.
		/// </summary>
		private void PreparePdf(UltraGrid grid, String pdfExportFileName, DataTable dataResult)
		{
			grid.ResetDisplayLayout();
			grid.DataSource = dataResult;
			SetVisiblePosition(grid, dataResult);
			PreparePdfReport(grid, pdfExportFileName);
			Process.Start(@"explorer.exe", pdfExportFileName);
		}

		/// <summary>
		/// Removes the rows for which AreAllColumnsEmpty holds; it is called only after template
		/// value replacement.
		/// </summary>
		private void DeleteEmptyRows(DataTable dataResult)
		{
			for (int i = 0; i < dataResult.Rows.Count; i++)
			{
				if (AreAllColumnsEmpty(dataResult.Rows[i]))
				{
					dataResult.Rows[i--].Delete();
				}
			}
		}

		/// <summary>
		/// Places each grid column at the ordinal of its DataTable column, so the grid follows the
		/// table's column order, and centres the cell text. Columns that the first band does not
		/// return are skipped.
		/// </summary>
		private void SetVisiblePosition(UltraGrid grid, DataTable dataResult)
		{
			foreach (DataColumn column in dataResult.Columns)
			{
				UltraGridColumn ultraColumn = grid.DisplayLayout.Bands[0].Columns[column.ColumnName];
				if (ultraColumn != null)
				{
					ultraColumn.Header.VisiblePosition = column.Ordinal;
					ultraColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				}
			}
		}

		/// <summary>
		/// Unlike PreparePdf, this drops unpicked reference columns, sets the report title and adds
		/// a summary before publishing.
		/// </summary>
		private void PrepareSectionLateralPdf(ICollection<FieldControl> fieldControls, UltraGrid grid, String pdfExportFileName, DataTable dataResult)
		{
			grid.ResetDisplayLayout();
			RemoveColumnsFromDataTable(fieldControls, dataResult, FOREIGN_COLUMN_TO_REMOVE);
			grid.DataSource = dataResult;
			SetVisiblePosition(grid, dataResult);
			SetTitleInGrid(ReportGeneratorConfig.ReportTitle, grid);
			new SummaryCreator().CreateSummary(grid, m_projectUnit);
			PreparePdfReport(grid, pdfExportFileName);
			Process.Start(@"explorer.exe", pdfExportFileName);
		}

		/// <summary>
		/// Publishes the grid as a landscape PDF. The header line comes from the first participant
		/// of type "CON": name, address and city, then phone and fax only when present, giving
		/// "&lt;name&gt;, &lt;address&gt;, &lt;city&gt;, Tel: &lt;phone&gt;". The footer carries
		/// the first project's key. A missing participant or project leaves out that part.
		/// </summary>
		private void PreparePdfReport(UltraGrid grid, String pdfExportFileName)
		{
			ultraGridDocumentExporter = new UltraGridDocumentExporter { TargetPaperOrientation = Infragistics.Documents.Reports.Report.PageOrientation.Landscape };
			PdfReportWithGrid pdfReportWithGrid = new PdfReportWithGrid(grid, ultraGridDocumentExporter);

			PARTICIPANT userData = WCProject.CurrentProject.UserDatabase.PARTICIPANTS().FirstOrDefault(p => p.P_Type == "CON");
			if (userData != null)
			{
				String info = String.Format("{0}, {1}, {2}", userData.P_Name1, userData.P_Address1, userData.P_City);
				if (!String.IsNullOrEmpty(userData.P_Phone))
				{
					info += ", Tel: " + userData.P_Phone;
				}
				if (!String.IsNullOrEmpty(userData.P_Fax))
				{
					info += ", Fax: " + userData.P_Fax;
				}
				pdfReportWithGrid.AddHeader(info, 10f);
			}

			PROJECT userProject = WCProject.CurrentProject.UserDatabase.PROJECTS().FirstOrDefault();
			if (userProject != null)
			{
				pdfReportWithGrid.AddFooter(userProject.PRJ_Key, true, 7f);
			}

			pdfReportWithGrid.Publish(pdfExportFileName);
		}

		/// <summary>
		/// A null or empty title hides the band header; otherwise the title is shown as the
		/// caption, fixed on top.
		/// </summary>
		private void SetTitleInGrid(String titleText, UltraGrid grid)
		{
			UltraGridBand ugBand = grid.DisplayLayout.Bands[0];
			ugBand.HeaderVisible = !String.IsNullOrEmpty(titleText);
			ugBand.Header.Caption = titleText;
			ugBand.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
		}

		/// <summary>
		/// SEC and LAT share the section template; NOD uses the node template.
		/// </summary>
		private Guid GetCurrentTemplate()
		{
			if (m_currentProject.ActiveSecLatNod == ActiveTab.SEC.ToString() || m_currentProject.ActiveSecLatNod == ActiveTab.LAT.ToString())
			{
				return m_currentProject.CurrentTemplateSection.Id();
			}

			if (m_currentProject.ActiveSecLatNod == ActiveTab.NOD.ToString())
			{
				return m_currentProject.CurrentTemplateNode.Id();
			}
			throw new InvalidOperationException(String.Format("Unsupported tab: {0}", m_currentProject.ActiveSecLatNod));
		}

		/// <summary>
		/// The returned names limit which views PopulateFields accepts.
		/// </summary>
		private String[] GetCurrentViews()
		{
			if (m_currentProject.ActiveSecLatNod == ActiveTab.SEC.ToString() || m_currentProject.ActiveSecLatNod == ActiveTab.LAT.ToString())
			{
				return new[]
				{
					SECTION_LATERAL_VIEW,
					SECTION_LATERAL_INSPECTION_VIEW,
					SECTION_LATERAL_OBSERVATION_VIEW,
					SECTION_LATERAL_STATISTICS_VIEW
				};
			}

			if (m_currentProject.ActiveSecLatNod == ActiveTab.NOD.ToString())
			{
				return new[]
				{
					NODE_VIEW,
					NODE_INSPECTION_VIEW,
					NODE_OBSERVATION_VIEW,
					NODE_STATISTICS_VIEW,
					NODE_PART_VIEW,
					NODE_ENTRY_VIEW
				};
			}
			throw new InvalidOperationException(String.Format("Unsupported tab: {0}", m_currentProject.ActiveSecLatNod));
		}

		/// <summary>
		/// Members are compared only through ToString against ActiveSecLatNod, so their names, not
		/// their numbers, must match the tab strings.
		/// </summary>
		private enum ActiveTab
		{
			SEC = 0,
			LAT = 1,
			NOD = 2
		}

		/// <summary>
		/// Writes six table elements under a view named NODE: node, inspection, observation,
		/// statistic, part and entry. Each table first lists its key columns as hidden elements,
		/// then the filled fields of its field type; placeholders go with the node table. Joins
		/// link the node to its inspection, part and entry tables, and the inspection to its
		/// observation and statistic tables.
		/// </summary>
		private void CreateDataForManhole(ICollection<FieldControl> fieldControls, XmlNode viewNode)
		{
			XmlAttribute nameView = m_xmlDoc.CreateAttribute("name");
			nameView.Value = NODE;
			viewNode.Attributes.Append(nameView);

			XmlNode nodeTable = CreateTableNode(BaseObjects<Node, NODE>.TABLE_NAME);
			XmlNode nodInspTable = CreateTableNode(BaseObjects<NodeInspection, NODINSP>.TABLE_NAME);
			XmlNode nodObsTable = CreateTableNode(BaseObjects<NodeObservation, NODOBS>.TABLE_NAME);
			XmlNode nodStatTable = CreateTableNode(BaseObjects<NodeStatistics, NODSTAT>.TABLE_NAME);
			XmlNode nodPartTable = CreateTableNode(BaseObjects<NodePart, NODPART>.TABLE_NAME);
			XmlNode nodEntryTable = CreateTableNode(BaseObjects<NodeEntry, NODENTRY>.TABLE_NAME);

			CreateSingleElement(nodeTable, "PK", "OBJ_PK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.Node || f.FieldType == FieldType.Placeholder).ToList(), nodeTable);
			// Node-to-inspection joins use INS_Node_FK, the node foreign key of the inspection table.
			CreateSingleJoinElement(nodeTable, "NODINSP", "nodinsp", "node.OBJ_PK", "INS_Node_FK");
			CreateSingleJoinElement(nodeTable, BaseObjects<NodePart, NODPART>.TABLE_NAME, BaseObjects<NodePart, NODPART>.TABLE_NAME.ToLowerInvariant(), "node.OBJ_PK", "NOP_Node_FK");
			CreateSingleJoinElement(nodeTable, BaseObjects<NodeEntry, NODENTRY>.TABLE_NAME, BaseObjects<NodeEntry, NODENTRY>.TABLE_NAME.ToLowerInvariant(), "node.OBJ_PK", "NOE_Node_FK");

			CreateSingleElement(nodInspTable, "PK", "INS_PK");
			CreateSingleElement(nodInspTable, "Node", "INS_Node_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.NodeInspection).ToList(), nodInspTable);
			CreateSingleJoinElement(nodInspTable, "NODOBS", "nodobs", "nodinsp.INS_PK", "OBS_Inspection_FK");
			CreateSingleJoinElement(nodInspTable, "NODSTAT", "nodstat", "nodinsp.INS_PK", "STA_Inspection_FK");

			CreateSingleElement(nodObsTable, "PK", "OBS_PK");
			CreateSingleElement(nodObsTable, "Inspection_FK", "OBS_Inspection_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.NodeObservation).ToList(), nodObsTable);

			CreateSingleElement(nodStatTable, "PK", "STA_PK");
			CreateSingleElement(nodStatTable, "Inspection", "STA_Inspection_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.NodeStatistic).ToList(), nodStatTable);

			CreateSingleElement(nodPartTable, "PK", "NOP_PK");
			CreateSingleElement(nodPartTable, "Node", "NOP_Node_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.NodePart).ToList(), nodPartTable);

			CreateSingleElement(nodEntryTable, "PK", "NOE_PK");
			CreateSingleElement(nodEntryTable, "Node", "NOE_Node_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.NodeEntry).ToList(), nodEntryTable);

			viewNode.AppendChild(nodeTable);
			viewNode.AppendChild(nodInspTable);
			viewNode.AppendChild(nodObsTable);
			viewNode.AppendChild(nodStatTable);
			viewNode.AppendChild(nodPartTable);
			viewNode.AppendChild(nodEntryTable);
		}

		/// <summary>
		/// Section counterpart with five tables and the short aliases sec, insp, obs, stat and
		/// secobsmm. The section table also lists the three reference columns as shown elements,
		/// and RemoveColumnsFromDataTable later drops them unless they were picked. SECOBSMM gets
		/// only its key and its media fields, with no join element.
		/// </summary>
		private void CreateDataForSection(ICollection<FieldControl> fieldControls, XmlNode viewNode)
		{
			XmlAttribute nameView = m_xmlDoc.CreateAttribute("name");
			nameView.Value = SECTION;
			viewNode.Attributes.Append(nameView);

			XmlNode sectionTable = CreateTableNode(SECTION, "sec");
			XmlNode secInspTable = CreateTableNode("SECINSP", "insp");
			XmlNode secObsTable = CreateTableNode("SECOBS", "obs");
			XmlNode secStatTable = CreateTableNode("SECSTAT", "stat");
			XmlNode secObsmmTable = CreateTableNode("SECOBSMM", "secobsmm");

			CreateSingleElement(sectionTable, "PK", "OBJ_PK");
			CreateSingleElement(sectionTable, "FromLocation_REF", "OBJ_FromLocation_REF", true);
			CreateSingleElement(sectionTable, "FromNode_REF", "OBJ_FromNode_REF", true);
			CreateSingleElement(sectionTable, "ToNode_REF", "OBJ_ToNode_REF", true);
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.Section || f.FieldType == FieldType.Placeholder).ToList(), sectionTable);
			CreateSingleJoinElement(sectionTable, "SECINSP", "insp", "sec.OBJ_PK", "INS_Section_FK");

			CreateSingleElement(secInspTable, "PK", "INS_PK");
			CreateSingleElement(secInspTable, "Section_FK", "INS_Section_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.SectionInspection).ToList(), secInspTable);
			CreateSingleJoinElement(secInspTable, "SECOBS", "obs", "insp.INS_PK", "OBS_Inspection_FK");
			CreateSingleJoinElement(secInspTable, "SECSTAT", "stat", "insp.INS_PK", "STA_Inspection_FK");

			CreateSingleElement(secObsTable, "PK", "OBS_PK");
			CreateSingleElement(secObsTable, "Inspection", "OBS_Inspection_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.SectionObservation).ToList(), secObsTable);

			CreateSingleElement(secStatTable, "PK", "STA_PK");
			CreateSingleElement(secStatTable, "Inspection", "STA_Inspection_FK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.SectionStatistic).ToList(), secStatTable);

			CreateSingleElement(secObsmmTable, "PK", "OMM_PK");
			CreateElements(fieldControls.Where(f => f.FieldType == FieldType.SectionObservationMedia).ToList(), secObsmmTable);

			viewNode.AppendChild(sectionTable);
			viewNode.AppendChild(secInspTable);
			viewNode.AppendChild(secObsTable);
			viewNode.AppendChild(secStatTable);
			viewNode.AppendChild(secObsmmTable);
		}

		/// <summary>
		/// Each field becomes a shown element named by its label, with the Index set in CreateXml
		/// as its order and its own data type.
		/// </summary>
		private void CreateElements(ICollection<FieldControl> filledFields, XmlNode tableNode)
		{
			foreach (FieldControl field in filledFields)
			{
				string column = field.StoredObject;
				CreateSingleElement(tableNode, field.Label.Text, column, true, field.Index, field.DataType);
			}
		}

		/// <summary>
		/// Attributes are written as strings: shown as "True" or "False", order as the decimal
		/// ordinal and dataType as the enum name. Key elements use the defaults, so they are
		/// hidden, ordered 0 and typed Text.
		/// </summary>
		private void CreateSingleElement(XmlNode tableNode, String name, String column, Boolean isShown = false, int ordinal = 0, TemplateColumnDataType dataType = TemplateColumnDataType.Text)
		{
			XmlElement element = m_xmlDoc.CreateElement("element");

			XmlAttribute nameAttribute = m_xmlDoc.CreateAttribute("name");
			XmlAttribute columnAttribute = m_xmlDoc.CreateAttribute("column");
			XmlAttribute isShownAttribute = m_xmlDoc.CreateAttribute("shown");
			XmlAttribute ordinalAttribute = m_xmlDoc.CreateAttribute("order");
			XmlAttribute dataTypeAttribute = m_xmlDoc.CreateAttribute("dataType");

			nameAttribute.Value = name;
			columnAttribute.Value = column;
			isShownAttribute.Value = isShown.ToString();
			ordinalAttribute.Value = ordinal.ToString();
			dataTypeAttribute.Value = dataType.ToString();

			element.Attributes.Append(nameAttribute);
			element.Attributes.Append(columnAttribute);
			element.Attributes.Append(isShownAttribute);
			element.Attributes.Append(ordinalAttribute);
			element.Attributes.Append(dataTypeAttribute);

			tableNode.AppendChild(element);
		}

		/// <summary>
		/// Every join is written as INNER JOIN. on names the parent column qualified by the
		/// parent's short name, at names the child table's column, and overrideType gives the
		/// child's alias.
		/// </summary>
		private void CreateSingleJoinElement(XmlNode tableNode, String table, String overrideType, String on, String at)
		{
			XmlElement element = m_xmlDoc.CreateElement("join");

			XmlAttribute typeAttribute = m_xmlDoc.CreateAttribute("type");
			XmlAttribute tableAttribute = m_xmlDoc.CreateAttribute("table");
			XmlAttribute overrideAttribute = m_xmlDoc.CreateAttribute("overrideType");
			XmlAttribute onAttribute = m_xmlDoc.CreateAttribute("on");
			XmlAttribute atAttribute = m_xmlDoc.CreateAttribute("at");

			typeAttribute.Value = "INNER JOIN";
			tableAttribute.Value = table;
			overrideAttribute.Value = overrideType;
			onAttribute.Value = on;
			atAttribute.Value = at;

			element.Attributes.Append(typeAttribute);
			element.Attributes.Append(tableAttribute);
			element.Attributes.Append(overrideAttribute);
			element.Attributes.Append(onAttribute);
			element.Attributes.Append(atAttribute);

			tableNode.AppendChild(element);
		}

		/// <summary>
		/// Derives both attributes from one table name, for example "NodPart" gives column
		/// "NODPART" and short name "nodpart".
		/// </summary>
		private XmlNode CreateTableNode(String name)
		{
			return CreateTableNode(name.ToUpperInvariant(), name.ToLowerInvariant());
		}

		private XmlNode CreateTableNode(String columnName, String shortName)
		{
			XmlElement tableNode = m_xmlDoc.CreateElement("table");

			XmlAttribute columnAttribute = m_xmlDoc.CreateAttribute("column");
			XmlAttribute shortAttribute = m_xmlDoc.CreateAttribute("short");

			columnAttribute.Value = columnName;
			shortAttribute.Value = shortName;

			tableNode.Attributes.Append(columnAttribute);
			tableNode.Attributes.Append(shortAttribute);

			return tableNode;
		}

		/// <summary>
		/// Fills m_configInfo from the data-exchange settings and config file and loads the
		/// application settings into m_dbConnectionProperties. It then reads the catalogues and the
		/// project databases and, when a user database is open, points the connection at the
		/// current project. m_fileName.DatabaseName is set only in that case, and it begins the
		/// default export file names.
		/// </summary>
		private void LoadConfig()
		{
			m_configInfo = new ConfigInfo();
			m_configInfo.ConfigPath = Path.Combine(V9DataStructure.RootFolder, DATAEXCHANGEDIRECTORY);
			m_configInfo.ConfigFile = ExchangeUiSettings.Instance.DataExchangeConfig;
			m_configInfo.Validation = ExchangeUiSettings.Instance.Validation;
			m_configInfo.ImportInspections = ExchangeUiSettings.Instance.ImportInspections;
			m_configInfo.WorkstationId = TORLATIXCommon.Application.WorkstationID.ToString();
			m_dbConnectionProperties = new DbConnectionProperties();

			new LoadConfigFile().LoadFromDataExchangeConfigFile(m_configInfo);
			new LoadApplicationValues().LoadApplicationSettings(m_configInfo, m_dbConnectionProperties);

			m_fileName = new FileName();
			if (TORLATIXCommon.Application.Environment.UserDatabase != null)
			{
				m_fileName.CurrentProject = TORLATIXCommon.Application.Environment.UserDatabase.CurrentProject().PrimaryKey.ToString();
			}

			CreateDatabase databaseCreator = new CreateDatabase();
			databaseCreator.GetTemplateCatalogues(m_configInfo, m_fileName);
			databaseCreator.GetCatalogues(m_configInfo, m_fileName);
			databaseCreator.GetSysCtx(m_configInfo, m_fileName);
			databaseCreator.ReadAllProjectDatabase(m_configInfo, m_fileName, m_errorLogger);

			DatabaseHelper databaseHelper = new DatabaseHelper();
			if (TORLATIXCommon.Application.Environment.UserDatabase != null)
			{
				string userProject = TORLATIXCommon.Application.Environment.UserDatabase.CurrentProject().Data.PRJ_Key;
				m_fileName.DatabaseName = userProject;
				databaseHelper.SetDatabaseProperties(userProject, m_dbConnectionProperties, m_fileName, m_errorLogger);
			}
		}

		private Boolean _isUserFilterSelected;
		/// <summary>
		/// Setting true limits the export to the active tab's item type; a tab string other than
		/// SEC, LAT or NOD keeps the previous ExportDataFilter. Setting false resets it to
		/// NotDefined. m_configInfo is read by PrepareData and by the data-table builders.
		/// </summary>
		public Boolean IsUserFilterSelected
		{
			get
			{
				return _isUserFilterSelected;
			}
			set
			{
				_isUserFilterSelected = value;
				if (_isUserFilterSelected)
				{
					switch (WCProject.CurrentProject.ActiveSecLatNod)
					{
						case "SEC":
							m_configInfo.ExportDataFilter = TORLATIX.Core.SewerItemType.Section;
							break;
						case "LAT":
							m_configInfo.ExportDataFilter = TORLATIX.Core.SewerItemType.Lateral;
							break;
						case "NOD":
							m_configInfo.ExportDataFilter = TORLATIX.Core.SewerItemType.Node;
							break;
					}

				}
				else
				{
					m_configInfo.ExportDataFilter = TORLATIX.Core.SewerItemType.NotDefined;
				}
			}
		}
		/// <summary>
		/// Read only by AppendInspectionRelatedFilters during PrepareData; a change has no effect
		/// until PrepareData runs again.
		/// </summary>
		public Boolean QuickFilterCompletedInspections;
		public Boolean QuickFilterAbandonedInspections;
		public Boolean QuickFilterCombinedInspections;
		public Boolean QuickFilterLastInspectionOnly;
		/// <summary>
		/// Replaced on every PreparePdfReport call.
		/// </summary>
		private UltraGridDocumentExporter ultraGridDocumentExporter;
		private XmlDocument m_xmlDoc;
		private String m_projectUnit;
		private Form _parentForm;
		/// <summary>
		/// Refreshed from ReportGeneratorConfig at the start of each preview and export. When
		/// false, the builders skip the template value replacement and the removal of empty rows.
		/// </summary>
		private Boolean m_valuesFromTemplate = false;

		/// <summary>
		/// Only columns that exist in the table are touched. A listed column the user picked stays
		/// and takes its picker label as caption; an unpicked one is removed, which shifts the
		/// ordinals of the columns after it.
		/// </summary>
		private void RemoveColumnsFromDataTable(ICollection<FieldControl> fieldControls, DataTable result, params string[] columnNames)
		{
			var columnsToRemove = columnNames.Where(result.Columns.Contains).ToArray();
			foreach (var columnName in columnsToRemove)
			{
				var pair = fieldControls.FirstOrDefault(f => f.StoredObject != null && f.StoredObject == columnName);

				if (pair != null)
				{
					result.Columns[columnName].Caption = pair.Label.Text;
				}
				else
				{
					result.Columns.Remove(columnName);
				}
			}
		}

		/// <summary>
		/// Lays out an optional title row merged across all columns, a header row of column
		/// captions, then the data rows. For example, with a title and 3 data rows, the title is
		/// row 0, the headers row 1 and the data rows 2 to 4; row 4 also gets the summary style for
		/// the columns listed in ExportConsts.SummaryFields. An empty table adds no sheet.
		/// </summary>
		private void PrepareWorksheet(Workbook workbook, DataTable dtResult, String worksheetName, String title)
		{
			if (dtResult.Rows.Count < 1)
			{
				return;
			}

			Int32 excelRow = 0;
			Worksheet worksheet = workbook.Worksheets.Add(worksheetName);

			if (!String.IsNullOrEmpty(title))
			{
				worksheet.Rows[excelRow].SetCellValue(0, title);
				// The title is merged over columns 0 to Count-1 of the first row, and its value is
				// set on both the cell and the region.
				WorksheetMergedCellsRegion region = worksheet.MergedCellsRegions.Add(0, 0, 0, dtResult.Columns.Count - 1);
				region.Value = title;
				region.CellFormat.Alignment = HorizontalCellAlignment.Center;
				SetExcelCellBorder(region.CellFormat);
				ApplyCellFormattingFor(region.CellFormat);
				excelRow++;
			}

			// Header
			for (Int32 i = 0; i < dtResult.Columns.Count; i++)
			{
				WorksheetCell cell = worksheet.Rows[excelRow].Cells[i];
				cell.Value = dtResult.Columns[i].Caption;
				SetExcelCellBorder(cell.CellFormat);
				ApplyCellFormattingFor(cell.CellFormat);
				// Every column gets the same fixed width, in the library's column width units.
				worksheet.Columns[i].Width = 6100;
			}

			Int32 excelDataRow = excelRow + 1;

			// Data
			foreach (DataRow dr in dtResult.Rows)
			{
				WorksheetRow row = worksheet.Rows[excelDataRow++];

				for (Int32 i = 0; i < dr.ItemArray.Length; i++)
				{
					SetWorksheetRowCell(row, i, dr.ItemArray[i]);
				}
			}

			if (dtResult.Rows.Count > 0)
			{
				// The last data row is styled as the summary row; its values are not changed here.
				WorksheetRow summaryRow = worksheet.Rows[excelDataRow - 1];

				foreach (string columnName in ExportConsts.SummaryFields)
				{
					int columnIndex = dtResult.Columns.IndexOf(columnName);
					if (columnIndex != -1)
					{
						SetWorksheetRowCell(summaryRow, columnIndex);
					}
				}
			}
		}

		/// <summary>
		/// A value whose runtime type is named Formula is applied as a formula from its ToString
		/// text and styled grey and bold. Every other value, DBNull included, is stored as it is.
		/// </summary>
		private void SetWorksheetRowCell(WorksheetRow row, Int32 columnIndex, Object value)
		{
			ApplyCellFormattingFor(row.Cells[columnIndex].CellFormat);

			if (value.GetType().Name == "Formula")
			{
				row.Cells[columnIndex].ApplyFormula(value.ToString());
				row.Cells[columnIndex].CellFormat.Fill = CellFill.CreateSolidFill(Color.LightGray);
				row.Cells[columnIndex].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			}
			else
			{
				row.Cells[columnIndex].Value = value;
			}
		}


		/// <summary>
		/// Styles an existing cell as a summary cell without touching its value.
		/// </summary>
		private void SetWorksheetRowCell(WorksheetRow row, Int32 columnIndex)
		{
			row.Cells[columnIndex].CellFormat.Fill = CellFill.CreateSolidFill(Color.LightGray);
			row.Cells[columnIndex].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
		}

		/// <summary>
		/// All four borders get the default line style and the automatic colour.
		/// </summary>
		private static void SetExcelCellBorder(IWorksheetCellFormat cellFormat)
		{
			cellFormat.LeftBorderStyle = CellBorderLineStyle.Default;
			cellFormat.LeftBorderColorInfo = WorkbookColorInfo.Automatic;
			cellFormat.RightBorderStyle = CellBorderLineStyle.Default;
			cellFormat.RightBorderColorInfo = WorkbookColorInfo.Automatic;
			cellFormat.TopBorderStyle = CellBorderLineStyle.Default;
			cellFormat.TopBorderColorInfo = WorkbookColorInfo.Automatic;
			cellFormat.BottomBorderStyle = CellBorderLineStyle.Default;
			cellFormat.BottomBorderColorInfo = WorkbookColorInfo.Automatic;
		}

		/// <summary>
		/// Centres the cell only along the axes enabled in ReportGeneratorConfig; otherwise it
		/// keeps its current alignment, so the title region stays centred horizontally either way.
		/// </summary>
		private static void ApplyCellFormattingFor(IWorksheetCellFormat cellFormat)
		{
			if (ReportGeneratorConfig.IsCenterAlignmentHorizontal)
			{
				cellFormat.Alignment = HorizontalCellAlignment.Center;
			}
			if (ReportGeneratorConfig.IsCenterAlignmentVertical)
			{
				cellFormat.VerticalAlignment = VerticalCellAlignment.Center;
			}
		}
	}
}
