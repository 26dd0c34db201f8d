using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The part of the settings dialog's layout that InitializeComponent calls between parts 2 and 4
    /// and no file holds: it puts into their pages the controls the other parts create but place
    /// nowhere (the order of EndInit/ResumeLayout in part 5 gives the nesting): the OSD device
    /// buttons, the voice page, the map theme page, the Cityworks and Citi connection pages, the web
    /// page, the naming convention page with its object lists and event handlers, the eleventh group
    /// button, and the tooltip of the naming convention's default button.
    /// </summary>
    public partial class SettingsDialog
    {
        private ToolTip toolTip;

        private const int RowHeight = 28;

        /// <summary>A label at the left and its field at x 220 in one row of a panel; the next row is below.</summary>
        private static void PlaceRow(Control parent, Control label, Control field, ref int y, Control button = null)
        {
            if (label != null)
            {
                label.Location = new Point(8, y + 3);
                label.AutoSize = true;
                parent.Controls.Add(label);
            }
            if (field != null)
            {
                field.Location = new Point(220, y);
                if (field.Width < 200)
                    field.Width = 200;
                parent.Controls.Add(field);
            }
            if (button != null)
            {
                button.Location = new Point(field != null ? field.Right + 6 : 220, y - 1);
                parent.Controls.Add(button);
            }
            y += RowHeight;
        }

        private static void FillGroup(Control tabPage, Control group, Panel panel, DockStyle dock = DockStyle.Top, int height = 200)
        {
            panel.Dock = DockStyle.Fill;
            group.Controls.Add(panel);
            group.Dock = dock;
            if (dock == DockStyle.Top)
                group.Height = height;
            tabPage.Controls.Add(group);
        }

        private void InitializeComponentPart3()
        {
            toolTip = new ToolTip(components);

            // the eleventh group button (naming convention) beside the others
            panelContainerGroupButtons.Controls.Add(cmdGroup11);

            // OSD device (page 3, first group)
            int y = 8;
            PlaceRow(panel6, null, cmdOSD_SelectDevice, ref y, cmdOSD_ConfigDevice);
            PlaceRow(panel6, null, cmdOSD_ConfigDeviceEx, ref y, cmdOSD_Settings);
            cmdOSD_SelectDevice.Click += cmdOSD_SelectDevice_Click;
            cmdOSD_ConfigDevice.Click += cmdOSD_ConfigDevice_Click;
            cmdOSD_ConfigDeviceEx.Click += cmdOSD_ConfigDeviceEx_Click;
            cmdOSD_Settings.Click += cmdOSD_Settings_Click;

            // voice (page 4)
            y = 8;
            PlaceRow(panel4, null, setSpeech_Activate, ref y);
            setSpeech_UseVoice.Height = 120;
            PlaceRow(panel4, lblSpeech_UseVoice, setSpeech_UseVoice, ref y);
            FillGroup(ultraTabPageControl4, group0401, panel4, DockStyle.Top, 220);

            // map themes of the VX queries (page 6)
            setApplyThematicMapsOnAnalysQueries.Dock = DockStyle.Top;
            gridThematicMapsMapping.Dock = DockStyle.Fill;
            panel7.Controls.Add(gridThematicMapsMapping);
            panel7.Controls.Add(setApplyThematicMapsOnAnalysQueries);
            FillGroup(ultraTabPageControl6, group0601, panel7, DockStyle.Fill);

            // Cityworks connection (page 8)
            y = 8;
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_Address, setDatabaseConnectionCityWorks_Server, ref y);
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_Database, setDatabaseConnectionCityWorks_Database, ref y);
            PlaceRow(panel10, null, setDatabaseConnectionsCityWorks_Integrated, ref y);
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_User, setDatabaseConnectionCityWorks_User, ref y);
            DatabaseConnectionCityWorks_Password.UseSystemPasswordChar = true;
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_Password, DatabaseConnectionCityWorks_Password, ref y, cmdDatabaseConnectionsCityWorks_Test);
            int gy = 20;
            PlaceRow(groupDatabaseConnectionCityWorks_GeoDatabase, lblDatabaseConnectionCityWorks_GeoDatabase, setDatabaseConnectionCityWorks_GeoDatabase, ref gy, cmdDatabaseConnectionsCityWorks_GeoDatabase);
            PlaceRow(groupDatabaseConnectionCityWorks_GeoDatabase, lblDatabaseConnectionCityWorks_FeatureClass, setDatabaseConnectionCityWorks_FeatureClass, ref gy, cmdDatabaseConnectionsCityWorks_FeatureClass);
            groupDatabaseConnectionCityWorks_GeoDatabase.SetBounds(4, y, 600, gy + 4);
            y += gy + 8;
            gy = 20;
            PlaceRow(groupDatabaseConnectionCityWorks_ImportSettings, lblDatabaseConnectionCityWorks_ImportSubmitTo, setDatabaseConnectionCityWorks_SubmitTo, ref gy);
            groupDatabaseConnectionCityWorks_ImportSettings.SetBounds(4, y, 600, gy + 4);
            y += gy + 8;
            gy = 20;
            PlaceRow(groupDatabaseConnectionCityWorks_ExportSettings, lblDatabaseConnectionCityWorks_ExportOperator, setDatabaseConnectionCityWorks_ExportOperator, ref gy);
            PlaceRow(groupDatabaseConnectionCityWorks_ExportSettings, lblDatabaseConnectionCityWorks_ExportTemplate, setDatabaseConnectionCityWorks_ExportTemplate, ref gy);
            PlaceRow(groupDatabaseConnectionCityWorks_ExportSettings, lblDatabaseConnectionCityWorks_MediaExportCatalog, setDatabaseConnectionCityWorks_MediaCatalog, ref gy, cmdDatabaseConnectionsCityWorks_MediaCatalog);
            groupDatabaseConnectionCityWorks_ExportSettings.SetBounds(4, y, 600, gy + 4);
            panel10.Controls.Add(groupDatabaseConnectionCityWorks_GeoDatabase);
            panel10.Controls.Add(groupDatabaseConnectionCityWorks_ImportSettings);
            panel10.Controls.Add(groupDatabaseConnectionCityWorks_ExportSettings);
            panel10.AutoScroll = true;
            FillGroup(ultraTabPageControl18, group0801, panel10, DockStyle.Fill);

            // Citi connection (page 9)
            y = 8;
            PlaceRow(panel11, lblDatabaseConnectionCiti_Server, setDatabaseConnectionCiti_Server, ref y);
            PlaceRow(panel11, lblDatabaseConnectionCiti_User, setDatabaseConnectionCiti_User, ref y);
            DatabaseConnectionCiti_Password.UseSystemPasswordChar = true;
            PlaceRow(panel11, lblDatabaseConnectionCiti_Password, DatabaseConnectionCiti_Password, ref y);
            PlaceRow(panel11, lblDatabaseConnectionCiti_DataPath, setDatabaseConnectionCiti_Dat, ref y, cmdDatabaseConnectionsCiti_DataPath);
            PlaceRow(panel11, null, cmdDatabaseConnectionsCiti_Test, ref y);
            FillGroup(ultraTabPageControl19, group0901, panel11, DockStyle.Top, y + 24);

            // ValvaRia Web (page 10)
            group1001.Dock = DockStyle.Fill;
            ultraTabPageControl20.Controls.Add(group1001);

            // naming convention (page 11): configuration (group2101, part 4), objects and their fields
            y = 8;
            PlaceRow(panel14, labelNCClass, comboNCClass, ref y, buttonNCObjectAdd);
            buttonNCObjectDelete.Location = new Point(buttonNCObjectAdd.Right + 6, buttonNCObjectAdd.Top);
            buttonNCObjectFormat.Location = new Point(buttonNCObjectDelete.Right + 6, buttonNCObjectAdd.Top);
            panel14.Controls.Add(buttonNCObjectDelete);
            panel14.Controls.Add(buttonNCObjectFormat);
            textExample.ReadOnly = true;
            PlaceRow(panel14, label3, textExample, ref y);
            FillGroup(ultraTabPageControl21, group2102, panel14, DockStyle.Top, y + 24);
            tabControlNC.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5 });
            tabControlNC.Dock = DockStyle.Top;
            tabControlNC.Height = 24;
            foreach (var list in new Control[] { listNCProject, listNCSection, listNCLateral, listNCNode, listNCMeta })
            {
                list.Dock = DockStyle.Fill;
                panel13.Controls.Add(list);
            }
            panel13.Controls.Add(tabControlNC);
            FillGroup(ultraTabPageControl21, group2103, panel13, DockStyle.Fill);
            group2103.BringToFront();
            ultraTabPageControl21.Controls.Add(group2101);
            group2101.SendToBack();

            listNCProject.AfterItemCheck += listNC_AfterItemCheck;
            listNCProject.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCSection.AfterItemCheck += listNC_AfterItemCheck;
            listNCSection.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCLateral.AfterItemCheck += listNC_AfterItemCheck;
            listNCLateral.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCNode.AfterItemCheck += listNC_AfterItemCheck;
            listNCNode.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCMeta.AfterItemCheck += listNC_AfterItemCheck;
            listNCMeta.SelectedIndexChanged += listNC_SelectedIndexChanged;
            buttonNCObjectAdd.Click += buttonNCObjectAdd_Click;
            buttonNCObjectDelete.Click += buttonNCObjectDelete_Click;
            buttonNCObjectFormat.Click += buttonNCObjectFormat_Click;
            tabControlNC.SelectedIndexChanged += tabControlNC_SelectedIndexChanged;
        }
    }
}
