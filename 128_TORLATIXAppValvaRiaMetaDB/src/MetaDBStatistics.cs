/*
 * Shows a statistics dialog that lists, for each database key found in the meta index table, how
 * many index rows it has, followed by a total row. The caller sets IndexDatabase and then calls
 * the ShowDialog overload with modes and config. That overload queries all index rows, groups and
 * counts them into a list of StatisticsColumn rows, sets up the grid columns and binds the list
 * before opening the form. Texts come from Translation.Txt, and the OK button is hidden, so the
 * dialog only offers Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using ValvaRia.SharedResources;


namespace TORLATIX.App.ValvaRia.MetaDB
{
    public class MetaDBStatistics : BaseDialog
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBStatistics";

        /// <summary>
        /// Rows bound to the grid; rebuilt on every ShowDialog call, so each showing reflects the
        /// current index table.
        /// </summary>
        List<StatisticsColumn> m_statisticsColumns;
        /// <summary>
        /// Must be set through IndexDatabase before ShowDialog, which calls METAIDXS on it.
        /// </summary>
        MetaDatabase m_indexDatabase = null;
        private System.ComponentModel.IContainer components;
        private AdvancedUltraGrid ultraGridStatistics;

        /// <summary>
        /// One grid row; the S_ prefix of its property names matches the grid's ColumnPrefixes and
        /// the names in m_statisticsCols.
        /// </summary>
        class StatisticsColumn
        {
            string m_statisticsDB;
            public string S_StatisticsDB { get { return m_statisticsDB; } set { m_statisticsDB = value; } }
            long m_statisticsCount;
            public long S_StatisticsCount { get { return m_statisticsCount; } set { m_statisticsCount = value; } }
        }

        void InitializeResources()
        {
            this.SuspendLayout();
            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Statistics");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Shows each indexed database with his number of indexes.");
            this.TopLogo = Resources.DialogIcon48x48("Statistics");
            // With OK hidden and Cancel relabelled, Close is the only bottom button shown.
            this.bottomPanel.OKButton.Visible = false;
            this.bottomPanel.CancelButton.Text = Translation.Txt(CLASS_NAME, "cmdClose", "Close");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The column names here are the StatisticsColumn property names.
        /// </summary>
        List<CatalogColumn> m_statisticsCols = new List<CatalogColumn>()
        {
            new CatalogColumn("S_StatisticsDB","Database", 3, 0, 1, 650, 0, null, 1),
            new CatalogColumn("S_StatisticsCount","Indexes", 3, 0, 1, 100, 100, null, 2),
        };



        #region constructor, init

        /// <summary>
        /// Constructor of the statistics dialog
        /// </summary>
        public MetaDBStatistics()
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            InitializeResources();
            // Only this constructor sets Title; the other passes its title to the base constructor
            // instead.
            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Statistics");
        }
        /// <summary>
        /// Constructor of the statistics dialog with overload providing additional title
        /// </summary>
        /// <param name="title">additional title be included in the window title bar</param>
        public MetaDBStatistics(string title)
            : base(title)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            InitializeResources();
        }
        #endregion

        /// <summary>
        /// Function displaying a modal dialog
        /// </summary>
        /// <param name="showMode">View/Edit</param>
        /// <param name="presetMode">configuration preset mode - needed form loading appropriate configuration</param>
        /// <param name="config">configuration values to be displayed in the dialog</param>
        /// <returns>Click result</returns>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, TORLATIX.Core.BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;
            m_statisticsColumns = new List<StatisticsColumn>();


            METAIDX[] arrIdx = m_indexDatabase.METAIDXS("", "", 0, 0);
            long total = 0;
            // Groups rows by MI_DatabaseKey and sorts by it; FirstOrDefault never sees an empty
            // group, and only its key is used. For keys A, B, A this yields A with 2 and B with 1,
            // and total becomes 3.
            foreach (var idx in from r in arrIdx
                                group r by r.MI_DatabaseKey into g
                                select new { idx = g.FirstOrDefault(), cnt = g.Count() } into x
                                orderby x.idx.MI_DatabaseKey
                                select x)
            {
                m_statisticsColumns.Add(new StatisticsColumn() { S_StatisticsDB = idx.idx.MI_DatabaseKey, S_StatisticsCount = idx.cnt });
                total += idx.cnt;
            }
            // The total row is appended after the sort, so it always stays last; its caption is a
            // fixed English text, not translated.
            m_statisticsColumns.Add(new StatisticsColumn() { S_StatisticsDB = "Total Indexes", S_StatisticsCount = total });

            ultraGridStatistics.ColumnPrefixes = new string[] { "S_" };
            ultraGridStatistics.MakeSimpleGrid();
            // The prefix, simple layout and columns are set up before DataSource is assigned.
            ultraGridStatistics.CreateColumns(m_statisticsCols);
            ultraGridStatistics.DataSource = m_statisticsColumns;

            // Opens the form modally through the parameterless Form.ShowDialog and returns its
            // result.
            return this.ShowDialog();
        }

        #region 3 punkte button

        /// <summary>
        /// All three overrides have empty bodies and do not call the base handlers.
        /// </summary>
        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }
        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
        }

        #endregion

        public MetaDatabase IndexDatabase { get { return m_indexDatabase; } set { m_indexDatabase = value; } }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraGridStatistics = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridStatistics)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(849, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.ultraGridStatistics);
            this.midPanel.Size = new System.Drawing.Size(849, 382);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 462);
            this.bottomPanel.Size = new System.Drawing.Size(849, 80);
            // 
            // ultraGridStatistics
            // 
            this.ultraGridStatistics.CatalogDatabase = null;
            this.ultraGridStatistics.ColumnPrefixes = new string[0];
            this.ultraGridStatistics.DateFormat = "yyyy-MM-dd";
            this.ultraGridStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridStatistics.Filter = null;
            this.ultraGridStatistics.GridDataSource = null;
            this.ultraGridStatistics.LayoutProfile = null;
            this.ultraGridStatistics.Location = new System.Drawing.Point(0, 0);
            this.ultraGridStatistics.MetaDatabase = null;
            this.ultraGridStatistics.Name = "ultraGridStatistics";
            this.ultraGridStatistics.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridStatistics.Size = new System.Drawing.Size(849, 382);
            this.ultraGridStatistics.Sort = null;
            this.ultraGridStatistics.SystemDatabase = null;
            this.ultraGridStatistics.TabIndex = 0;
            this.ultraGridStatistics.Text = "advancedUltraGrid1";
            this.ultraGridStatistics.Title = "advancedUltraGrid1";
            this.ultraGridStatistics.UserDatabase = null;
            // 
            // MetaDBStatistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(849, 542);
            this.MidPanelVisible = true;
            this.Name = "MetaDBStatistics";
            this.Text = "MetaDBStatistics";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridStatistics)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
