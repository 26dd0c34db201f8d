/*
 * Loads a PACP-to-GIS field mapping table from an XML file into a grid, lets the user pick a GIS
 * field for each PACP field from the geodatabase columns, and writes the table back on save.
 * Setting the grid's data source in LoadMappings raises InitializeLayout, which asks a geodatabase
 * loader for the column names and sets the flag that decides whether the geometry-field picker is
 * shown. The picker's choice is stored as an extra marker row in the same table, and a grid filter
 * keeps that row out of view. If loading fails, the grid is made read-only, and for errors that
 * are not FileGDBException the save button is also disabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.UI; 
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.DbToXml;
using TORLATIX.ValvaRia.DataExchange.DbToXml.GeoDb;
using TORLATIX.ValvaRia.Database;
using Esri.FileGDB;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class GoeDatabaseConfigurationForm : System.Windows.Forms.Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Forms.GoeDatabaseConfigurationForm";
        /// <summary>
        /// Relative to DataExchangePath; the same file is read on load and overwritten on save.
        /// </summary>
        private const string Mapping_File = @"config\GeoPacpMappingConfiguration.xml";
        private bool m_isDisposed;
        private string m_dataBase = String.Empty;
        private IList<GeoColumnInfo> _geoTableFields = new List<GeoColumnInfo>();
        private List<GeoNodFeatureClass> geoElements;
        /// <summary>
        /// Stays false until a loader reports otherwise in GetFieldNamesForGeoTable.
        /// </summary>
        private bool _showGeometryFieldSelection;

        private DataSet m_geoPacpMappings;
        private string m_featureClass = String.Empty;

        private readonly string m_formTitle = Translation.Txt(CLASS_NAME, "formTitle", "CityWorks Field Mapping");
        private readonly string m_gridDataSetsTitle = Translation.Txt(CLASS_NAME, "gridDataSetsTitle", "Data sets");
        private readonly string m_gridFeatureClassesTitle = Translation.Txt(CLASS_NAME, "gridFeatureClassesTitle", "Feature classes");
        private readonly string m_lblFeatureClass = Translation.Txt(CLASS_NAME, "lblFeatureClass", "Selected feature class");
        private readonly string m_buttonOKText = Translation.Txt(CLASS_NAME, "buttonOKText", "OK");
        private readonly string m_buttonCancleText = Translation.Txt(CLASS_NAME, "buttonCancleText", "Cancel");
        private readonly string m_columnName = Translation.Txt(CLASS_NAME, "gridColumnName", "Name");
        private readonly string m_lblComment = Translation.Txt(CLASS_NAME, "gridColumnName", "Please select DataSet on the left grid, then choose Feature class on the right grid.");


        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="databasePath"></param>
        public GoeDatabaseConfigurationForm(string databasePath)
        {
            // Stored before InitializeComponent so the database path is already set when controls
            // are created.
            m_dataBase = databasePath;
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
            // Must follow InitializeComponent, because it writes to the controls that call
            // creates.
            SetTranslations();
        }

        public string FeatureClass => m_featureClass;

        private void btnSaveMappings_Click(object sender, EventArgs e)
        {
            SaveMappings();
            Close();
        }

        private void GoeDatabaseConfigurationForm_Load(object sender, EventArgs e)
        {
            try
            {
                // LoadMappings must run first: binding the grid raises InitializeLayout, which
                // sets _showGeometryFieldSelection that the next call reads.
                LoadMappings();
                UpdateGeometryFieldSelection();
            }
            catch(FileGDBException ex)
            {
                VXMessageBox.Show(
                    Translation.Txt(CLASS_NAME, "GeoDbNotFoundMessage", "Connection to Geodatabase cannot be made! Please check configuration file."),
                    Translation.Txt(CLASS_NAME, "GeoDbException", "Warning"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                ProgressNotification.ProgressSimple(null, 1, "Cityworks Geodatabase exception: " + ex.Message);
                // For this exception only grid editing is blocked; the save button stays enabled.
                gridMappings.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            }
            catch (Exception ex)
            {
                VXMessageBox.Show(
                    Translation.Txt(CLASS_NAME, "GeoDbNotLoaded", "Connection to Geodatabase cannot be made. Mapping setting will open in read-only mode."),
                    Translation.Txt(CLASS_NAME, "GeoDbException", "Warning"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                ProgressNotification.ProgressSimple(null, 1, "Cityworks Geodatabase exception: " + ex.Message);
                gridMappings.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                // For other failures saving is also disabled, so the form is fully read-only.
                btnSaveMappings.Enabled = false;
            }
        }

		private void UpdateGeometryFieldSelection()
		{
			lblSelectGeometryField.Visible = _showGeometryFieldSelection;
			comboSelectGeometryField.Visible = _showGeometryFieldSelection;
		}

        private void SetTranslations()
        {
            Text = m_formTitle;
            gridMappings.Text = Translation.Txt(CLASS_NAME, "gridMappings", "Mappings");
            btnSaveMappings.Text = Translation.Txt(CLASS_NAME, "btnSaveMappings", "Save");
            lblMappings.Text = Translation.Txt(CLASS_NAME, "lblMappings", "Mappings between PACP fileds and GeoDatabase fields");
        }

        private void FormatMappingGrid()
        {
            // Columns are taken by position, so the first column of the first table in the XML
            // must hold the PACP names and the second the GIS names.
            var mappingPACPColumn = gridMappings.DisplayLayout.Bands[0].Columns[0];
            gridMappings.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            mappingPACPColumn.Header.Caption = Translation.Txt(CLASS_NAME, "gridMappings.Column1", "VX PACP Fields");
            mappingPACPColumn.Hidden = false;
            mappingPACPColumn.RowLayoutColumnInfo.WeightX = 1f;
            mappingPACPColumn.CellActivation = Activation.ActivateOnly;
            // Hides the marker row that AddGeometryField writes, so the stored geometry choice is
            // not edited as a normal mapping.
            mappingPACPColumn.Band.ColumnFilters[mappingPACPColumn].FilterConditions.Add(new FilterCondition(FilterComparisionOperator.NotEquals, "GeometryField=True"));
            var mappingGeoDbColumn = gridMappings.DisplayLayout.Bands[0].Columns[1];
            mappingGeoDbColumn.Header.Caption = Translation.Txt(CLASS_NAME, "gridMappings.Column2", "GIS Fields");
            mappingGeoDbColumn.Hidden = false;
            mappingGeoDbColumn.RowLayoutColumnInfo.WeightX = 1f;
        }

        private void LoadMappings()
        {
            // Example: if DataExchangePath is D:\Exchange, the file read is
            // D:\Exchange\config\GeoPacpMappingConfiguration.xml.
            string filePath = Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath, Mapping_File);
            m_geoPacpMappings = new DataSet();
            m_geoPacpMappings.ReadXml(filePath);
            gridMappings.DataSource = m_geoPacpMappings;

            FormatMappingGrid();
        }

        private void SaveMappings()
        {
            // A null selection, such as when there are no geometry fields or the picker was never
            // filled, leaves any existing marker row as it is.
            if (comboSelectGeometryField.SelectedItem != null)
            {
                AddGeometryField();
            }

            string filePath = Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath, Mapping_File);
            // Writes the whole DataSet, including grid edits and the marker row, over the file.
            m_geoPacpMappings.WriteXml(filePath);
        }

        private void AddGeometryField()
        {
            DataRow row = null;
            // Linear search for the first marker row; reusing it keeps repeated saves from adding
            // extra rows.
            for (var i = 0; i < m_geoPacpMappings.Tables[0].Rows.Count; ++i)
            {
                var currentRow = m_geoPacpMappings.Tables[0].Rows[i];
                if(currentRow["pacp"].ToString() == "GeometryField=True")
                {
                    row = currentRow;
                    break;
                }
            }

            if (row == null)
            {
                // No marker row yet, so a new one is appended and filled below.
                row = m_geoPacpMappings.Tables[0].NewRow();
                m_geoPacpMappings.Tables[0].Rows.Add(row);
            }

            row["geo"] = comboSelectGeometryField.SelectedItem?.DataValue;
            row["pacp"] = "GeometryField=True";
        }

        private void gridMappings_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            CreateDropDownForGeoColumnInMappingGrid();
        }

        private void CreateDropDownForGeoColumnInMappingGrid()
        {
            // Builds the cell choices for the GIS column from the loaded geodatabase columns, so
            // users pick names rather than type them.
            var dropDown = new ValueList();
            // This call also sets _showGeometryFieldSelection, which the check below depends on.
            _geoTableFields = GetFieldNamesForGeoTable();
            dropDown.ValueListItems.AddRange(_geoTableFields.Select(x => new ValueListItem(x.ColumnName)).ToArray());

			if (_showGeometryFieldSelection)
			{
				var geometryFieldDropDown = new ValueList();
				// Only columns whose type name is "geometry", ignoring case, are offered for the
				// geometry picker.
				geometryFieldDropDown.ValueListItems.AddRange(_geoTableFields.Where(field => field.TypeName.ToLower() == "geometry").Select(field => new ValueListItem(field.ColumnName)).ToArray());
				comboSelectGeometryField.ValueList = geometryFieldDropDown;
				if (comboSelectGeometryField.ValueList.ValueListItems.Count > 0)
				{
					// Preselecting the first entry means a later save writes the geometry row
					// unless the list is empty.
					comboSelectGeometryField.SelectedIndex = 0;
				}
			}

			gridMappings.DisplayLayout.Bands[0].Columns[1].ValueList = dropDown;
        }

        private IList<GeoColumnInfo> GetFieldNamesForGeoTable()
        {
            var factory = new GeodatabaseLoaderFactory(null);

            // Only the file geodatabase configuration needs a feature class; other configuration
            // types go straight to the loader.
            if (factory.GetConfigType(m_dataBase) == GeodatabaseLoaderFactory.ConfigFileType.FileGeodatabaseConfiguration)
            {
                var featureClass = m_featureClass;

                // Saves the feature class to settings only when it is set and differs from the
                // stored value, so an unchanged value is not written again.
                if (featureClass != string.Empty && featureClass !=
                    TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_FeatureClass", string.Empty))
                {
                    TORLATIXCommon.Application.Configuration.SetSetting("DatabaseConnectionCityWorks_FeatureClass",
                        ConfigControl.WriteAndRead, featureClass);
                }

                // With an empty feature class both branches are skipped and an empty list is
                // returned, so the dropdown is empty and the geometry controls stay hidden.
                if (featureClass != string.Empty)
                {
                    var loader = GetLoader();
	                _showGeometryFieldSelection = loader.ShowGeometryFieldSelection;
                    return loader.LoadColumnNamesForFeatureClass();
                }
            }
            else
            {
                var loader = GetLoader();
	            _showGeometryFieldSelection = loader.ShowGeometryFieldSelection;
                return loader.LoadColumnNamesForFeatureClass();
            }

            return new List<GeoColumnInfo>();
        }

        private IGeoDatabaseLoader GetLoader()
        {
            // A new factory is created on each call; the loader type is chosen from the
            // configuration at m_dataBase.
            var factory = new GeodatabaseLoaderFactory(null);
            return factory.CreateLoader(m_dataBase);
        }

        protected override void Dispose(bool disposing)
        {
            // Guard flag makes later Dispose calls do nothing.
            if (m_isDisposed)
            {
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                // Unsubscribes the handlers hooked in InitializeComponent before the components
                // are disposed.
                btnSaveMappings.Click -= btnSaveMappings_Click;
                gridMappings.InitializeLayout -= gridMappings_InitializeLayout;
                Load -= GoeDatabaseConfigurationForm_Load;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
	}
}
