/*
 * Shows a TallaDor current curve for the active section or lateral observation in a ZedGraph chart
 * and lets the user zoom along its distance axis. One instance is created through GetInstance and
 * forgotten again in Dispose. LoadTallaDor has to run before the handlers, since they use the
 * ValvaRiaTallaDor object it creates. It finds the observation's ESC media file, reads its detail,
 * summary and defect data, fills the distance boxes and the defect combo, and draws the graph.
 * After that, the handlers change the axis range, line width, gridlines and shown lines, and
 * DistanceChanged lets outside code move the x-axis mark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.TREEVIEW;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using TORLATIX.ValvaRia.TallaDor;
using ZedGraph;
using Environment = TORLATIX.ValvaRia.Database.TORLATIXCommon.Environment;
using WCProject = TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.ValvaRia.TallaDor.UI
{
    public partial class MainForm : Form
    {
        #region Class Members
        /// <summary>
        /// Holds the one form that GetInstance hands out. Dispose sets it back to null, so the next
        /// GetInstance builds a new form.
        /// </summary>
        private static MainForm m_instance = null;
        private const string CLASS_NAME = "TORLATIX.ValvaRia.TallaDor.UI.MainForm";
        /// <summary>
        /// Created anew by each LoadTallaDor call, which disposes the previous object first. All
        /// graph and data calls on this form go through it.
        /// </summary>
        private ValvaRiaTallaDor m_TallaDor = null;
        public Guid m_inspPK;
        /// <summary>
        /// DistanceChanged compares incoming keys with this value and ignores events for any other
        /// key.
        /// </summary>
        public Guid m_secPK;
        private string m_fileName;
        /// <summary>
        /// Lists the lines currently drawn. AddRemoveLine keeps it in step with the lines added to
        /// or removed from the graph, and LoadTallaDor passes it to CreateGraph.
        /// </summary>
        List<TallaDorGraphSelection> m_listSelected;
        /// <summary>
        /// Decimal places used when rounding distances and defect values for display. It is 0 until
        /// LoadTallaDor sets it to 2.
        /// </summary>
        private int m_precision = 0;
        private string m_unit;

        // value fron translation
        private string m_totalCurrent;
        private string m_finalCorrectedDefectCurrent;
        private string m_startDistance;
        private string m_endDistance;
        private string m_settings;
        private string m_navigation;
        private string m_showGridlines;
        private string m_lineWidth;
        private string m_reset;
        #endregion

        //*********************************************************************
        #region Contructors

        private MainForm()
        {
            // The translated strings must be read before InitializeClass runs, because
            // InitializeClass copies them into the labels. In the other order, the labels would
            // get null text.
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
            InitializeTranslation();
            // Handlers are attached only after the controls and rows exist.
            InitializeClass();
            InitializeEvents();
        }

        private void InitializeClass()
        {
            //Set some labels
            lblStartDistCaption.Text = m_startDistance;
            lblEndDistCaption.Text = m_endDistance;
            gbSettings.Text = m_settings;
            gbNavigation.Text = m_navigation;
            cbTotalCurrent.Text = m_totalCurrent;
            lblLineWidth.Text = m_lineWidth;
            btnResetStart.Text = m_reset;
            btnResetEnd.Text = m_reset;

            // creates rows that contains information visualized when defect is selected
            // used to remove weird selection behavior
            dgvDefectInfo.DefaultCellStyle.SelectionBackColor = dgvDefectInfo.DefaultCellStyle.BackColor;
            dgvDefectInfo.DefaultCellStyle.SelectionForeColor = dgvDefectInfo.DefaultCellStyle.ForeColor;

            // Four rows are added in a fixed order: Start, End, Length, Area.
            // cobNavigateTo_SelectedIndexChanged writes into them by index 0 to 3, so this order
            // must not change.
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(dgvDefectInfo);
            row.Cells[0].Value = Translation.Txt(CLASS_NAME, "txtStart", "Start");
            row.Cells[1].Value = "";
            // Each row gets a quarter of the grid height. With the designer height of 89, integer
            // division gives 22 pixels, so the four rows fit in a grid that has no scroll bars.
            row.Height = dgvDefectInfo.Height / 4;
            dgvDefectInfo.Rows.Add(row);

            row = new DataGridViewRow();
            row.CreateCells(dgvDefectInfo);
            row.Cells[0].Value = Translation.Txt(CLASS_NAME, "txtEnd", "End");
            row.Cells[1].Value = "";
            row.Height = dgvDefectInfo.Height / 4;
            dgvDefectInfo.Rows.Add(row);

            row = new DataGridViewRow();
            row.CreateCells(dgvDefectInfo);
            row.Cells[0].Value = Translation.Txt(CLASS_NAME, "txtLength", "Length");
            row.Cells[1].Value = "";
            row.Height = dgvDefectInfo.Height / 4;
            dgvDefectInfo.Rows.Add(row);

            row = new DataGridViewRow();
            row.CreateCells(dgvDefectInfo);
            row.Cells[0].Value = Translation.Txt(CLASS_NAME, "txtArea", "Area");
            row.Cells[1].Value = "";
            row.Height = dgvDefectInfo.Height / 4;
            dgvDefectInfo.Rows.Add(row);
        }

        //-----------------------------------------------------------------------------------------------
        public bool LoadTallaDor(Guid inspPK, Guid secPK, string unit)
        {
            // Can be called again on an open form. All per-load state is reset below, so a second
            // load does not keep data from the first.
            m_unit = unit;
            m_precision = 2;
            m_inspPK = inspPK;
            m_secPK = secPK;

            // ActiveSecLatNod chooses the source: "SEC" takes the section observation, and any
            // other value takes the lateral one.
            var secObs = WCProject.CurrentProject.ActiveSecLatNod == "SEC"
                                ? WCProject.CurrentProject.ProjectModel.GetSectionObservation()
                                : WCProject.CurrentProject.ProjectModel.GetLateralObservation();
            if (secObs == null)
            {
                // With no observation, the form closes itself and returns false. Callers should
                // not show it in that case.
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgNoObservation", "No observation selected"),
                                                                Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return false;
            }

            // find related OMM file in this observation
            var omm = WCProject.CurrentProject.UserDatabase.ExecuteFunc<SECOBSMM>(context => (from media in context.SECOBSMM
                                                                                                        where media.OMM_Observation_FK == secObs.OBS_PK &&
                                                                                                              media.OMM_Deleted == null &&
                                                                                                              media.OMM_Type == "ESC"
                                                                                                        select media).FirstOrDefault());
            m_fileName = "";
            // The stored file name is relative to the TallaDor module folder under the project
            // root.
            if (omm != null && omm.OMM_FileName != null)
            {
                m_fileName = Path.Combine(WCProject.CurrentProject.Directory.Root, @"Module\TallaDor", omm.OMM_FileName);
            }

            if (m_TallaDor != null)
            {
                // The previous data object is released before it is replaced, so repeated loads do
                // not leave it undisposed.
                m_TallaDor.Dispose();
            }

            m_TallaDor = new ValvaRiaTallaDor(m_inspPK, m_fileName, m_unit);

            // The list is cleared rather than replaced when it already exists.
            if (m_listSelected != null)
            {
                m_listSelected.Clear();
            }
            else
                m_listSelected = new List<TallaDorGraphSelection>();


            // Only the detail file is required. Without it the form closes and returns false,
            // while the summary and defect files below are read without checking a result.
            if (!m_TallaDor.ReadTallaDorDetailFile())
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgNoTallaDor", "No available TallaDor for this Section"),
                                                                Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return false;
            }

            m_TallaDor.ReadTallaDorSummaryFile();
            m_TallaDor.ReadTallaDorDefectFile();

            // The boxes start at the full distance range, rounded to m_precision decimals. For
            // example, 123.456 becomes 123.46.
            txtStartDist.Text = Math.Round(m_TallaDor.GetMinDistance(), m_precision).ToString();
            txtEndDist.Text = Math.Round(m_TallaDor.GetMaxDistance(), m_precision).ToString();

            // The defect current line is always drawn. The total current line is added only when
            // its check box is already ticked, so that choice carries over between loads.
            m_listSelected.Add(TallaDorGraphSelection.FinalCorrectedDefectCurrent);

            if (cbTotalCurrent.CheckState == CheckState.Checked)
            {
                m_listSelected.Add(TallaDorGraphSelection.TotalCurrent);
            }

            // get defect list
            List<TallaDorDefectEntry> defectlist = m_TallaDor.GetDefectsList();

            // remove any previous defects that might exist
            cobNavigateTo.Items.Clear();
            // The handler is detached before the combo is filled. Otherwise, setting SelectedIndex
            // below would fire it while loading, and repeated loads would attach it more than
            // once.
            cobNavigateTo.SelectedIndexChanged -= cobNavigateTo_SelectedIndexChanged;
            dgvDefectInfo.Visible = false;
            // Clears any defect highlight left from a previous load together with the info grid.
            m_TallaDor.HideNavigationBox();

            if (defectlist != null)
            {
                // Items are the defect entries themselves, and DisplayMember shows their Name.
                cobNavigateTo.Enabled = true;
                lblNavigateTo.Enabled = true;
                // add defects to combobox
                cobNavigateTo.DisplayMember = "Name";
                foreach(var defect in defectlist)
                {
                    cobNavigateTo.Items.Add(defect);
                }
                // The selection handler treats index 0 as the full-range entry, not as a defect to
                // zoom to. This assignment runs while the handler is detached, so it does not
                // redraw.
                cobNavigateTo.SelectedIndex = 0;

                // add an callback for when combobox is updated
                cobNavigateTo.SelectedIndexChanged += cobNavigateTo_SelectedIndexChanged;
            } 
            else
            {
                // With no defect list, the combo stays disabled and its handler stays detached.
                cobNavigateTo.Enabled = false;
                lblNavigateTo.Enabled = false;
            }

            // The graph is drawn over the whole distance range with the lines gathered in
            // m_listSelected.
            m_TallaDor.CreateGraph(zedGraph, m_TallaDor.GetMinDistance(), m_TallaDor.GetMaxDistance(), m_listSelected);
            return true;
        }

        //-----------------------------------------------------------------------------------------------
        private void InitializeTranslation()
        {
            // This form class includes any text that can be translated
            m_totalCurrent = Translation.Txt(CLASS_NAME, "txtTotalCurrent", "Show Total Current");
            // Each call passes the class name, a key and the English fallback text.
            m_finalCorrectedDefectCurrent = Translation.Txt(CLASS_NAME, "txtFinalCorrectedDefectCurrent", "Defect Current");
            m_startDistance = Translation.Txt(CLASS_NAME, "txtStartDistance", "Start Distance");
            m_endDistance = Translation.Txt(CLASS_NAME, "txtEndDistance", "End Distance");
            m_settings = Translation.Txt(CLASS_NAME, "txtSettings", "Settings");
            m_navigation = Translation.Txt(CLASS_NAME, "txtNavigation", "Navigation");
            m_showGridlines = Translation.Txt(CLASS_NAME, "txtShowGridines", "Show Gridlines");
            m_lineWidth = Translation.Txt(CLASS_NAME, "txtLineWidth", "Line Width");
            m_reset = Translation.Txt(CLASS_NAME, "txtReset", "Reset");

        }
        //-----------------------------------------------------------------------------------------------
        private void InitializeEvents()
        {
            // RemoveEventHandlers detaches this same set plus the combo handler, which
            // LoadTallaDor attaches separately.
            btnPrint.Click += btnPrint_Click;
            chkShowGridlines.CheckedChanged += chkShowGridlines_CheckedChanged;
            btnResetEnd.Click += btnResetEnd_Click;
            btnResetStart.Click += btnResetStart_Click;
            btnNavigation.Click += btnNavigation_Click;
            btnZoomOut.Click += btnZoomOut_Click;
            tbLineWidth.ValueChanged += tbLineWidth_ValueChanged;
            btnSave.Click += btnSave_Click;
            cbTotalCurrent.CheckedChanged += cbTotalCurrent_CheckedChanged;
            btnInfo.Click += btnInfo_Click;

        }

        //-----------------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only on an explicit dispose with a components container. It detaches
            // handlers, releases the data object and clears the singleton, so GetInstance creates
            // a new form afterwards.
            if (disposing && (components != null))
            {
                RemoveEventHandlers();
                if (m_TallaDor != null)
                {
                    m_TallaDor.Dispose();
                    m_TallaDor = null;
                }
                // The list is cleared and dropped only when it has entries.
                if (m_listSelected != null && m_listSelected.Count > 0)
                {
                    m_listSelected.Clear();
                    m_listSelected = null;
                }
                m_instance = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-----------------------------------------------------------------------------------------------
        private void RemoveEventHandlers()
        {
            btnPrint.Click -= btnPrint_Click;
            chkShowGridlines.CheckedChanged -= chkShowGridlines_CheckedChanged;
            btnResetEnd.Click -= btnResetEnd_Click;
            btnResetStart.Click -= btnResetStart_Click;
            btnNavigation.Click -= btnNavigation_Click;
            btnZoomOut.Click -= btnZoomOut_Click;
            tbLineWidth.ValueChanged -= tbLineWidth_ValueChanged;
            btnSave.Click -= btnSave_Click;
            cbTotalCurrent.CheckedChanged -= cbTotalCurrent_CheckedChanged;
            cobNavigateTo.SelectedIndexChanged -= cobNavigateTo_SelectedIndexChanged;
            btnInfo.Click -= btnInfo_Click;
        }
        #endregion

        //*********************************************************************
        #region Public Members
        //-----------------------------------------------------------------------------------------------
        /// <summary>
        /// Get one and only instance of this form
        /// </summary>
        public static MainForm GetInstance()
        {
            // Lazily creates the form on first use and returns the same object until Dispose
            // clears it.
            if (m_instance == null)
                m_instance = new MainForm();

            return m_instance;
        }

        //-----------------------------------------------------------------------------------------------
        public static bool IsRunning()
        {
            // True while a form exists, whether or not LoadTallaDor has succeeded on it.
            if (m_instance == null)
                return false;

            return true;
        }

        //-----------------------------------------------------------------------------------------------
        /// set x axis mark to selected m
        public static void DistanceChanged(Guid pk, float distance)
        {
            // Quietly does nothing when there is no form, when the key belongs to another section,
            // or when no data has been loaded.
            if (m_instance == null)
                return;

            if (pk.Equals(m_instance.m_secPK) == false)
                return;

            if (m_instance.m_TallaDor == null)
                return;

            //  set housing mark in graph
            m_instance.m_TallaDor.SetXAxisPosition(distance);
        }
        #endregion

        //*********************************************************************
        #region Private Members
        //-----------------------------------------------------------------------------------------------
        private void SetMinMaxDistance(double min, double max)
        {
            // Keeps the text boxes and the chart axis showing the same range. The boxes show
            // rounded values, but the axis gets the exact ones.
            txtStartDist.Text = Math.Round(min, m_precision).ToString();
            txtEndDist.Text = Math.Round(max, m_precision).ToString();

            m_TallaDor.SetXAxisMinMax(min, max);
        }

        //-----------------------------------------------------------------------------------------------
        private void btnNavigation_Click(object sender, EventArgs e)
        {
            // The range is applied only when both boxes hold text that double.TryParse accepts.
            // The designer settings allow neither a decimal separator nor a minus sign in them.
            double start, end;
            if (!double.TryParse(txtStartDist.Text, out start) || !double.TryParse(txtEndDist.Text, out end))
                return;
            m_TallaDor.SetXAxisMinMax(start, end);
        }

        //-----------------------------------------------------------------------------------------------
        private void cbTotalCurrent_CheckedChanged(object sender, EventArgs e)
        {
            // Only the total current line can be toggled here. The defect current line stays in
            // the list from LoadTallaDor.
            AddRemoveLine(cbTotalCurrent.CheckState, TallaDorGraphSelection.TotalCurrent);
        }

        //-----------------------------------------------------------------------------------------------
        private void AddRemoveLine(CheckState state, TallaDorGraphSelection sel)
        {
            // Checked adds the line to both the list and the graph, and anything else removes it
            // from both. An indeterminate state therefore counts as unchecked.
            if (state == CheckState.Checked)
            {
                m_listSelected.Add(sel);
                m_TallaDor.AddLine(sel);
            }
            else
            {
                m_listSelected.Remove(sel);
                m_TallaDor.RemoveLine(sel);
            }
        }

        //-----------------------------------------------------------------------------------------------
        private void tbLineWidth_ValueChanged(object sender, EventArgs e)
        {
            // The track bar runs from 10 to 50, and dividing by 10 gives widths from 1.0 to 5.0.
            // For example, 25 gives 2.5.
            m_TallaDor.SetLineWidth(tbLineWidth.Value / 10f);
        }

        //-----------------------------------------------------------------------------------------------
        private void chkShowGridlines_CheckedChanged(object sender, EventArgs e)
        {
            m_TallaDor.AddRemoveGridLines(chkShowGridlines.Checked);
        }

        //-----------------------------------------------------------------------------------------------
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Show the FileDialog.
            // If the user clicked OK in the dialog
            // and image was selected, save it.
            zedGraph.SaveFileDialog.InitialDirectory = Path.Combine(TORLATIXCommon.Application.Environment.ProjectRoot, "Misc", "Report");
            // The initial directory is set on the control's SaveFileDialog before SaveAs, so it
            // points at Misc\Report under the project root.
            zedGraph.SaveAs((zedGraph.SaveFileDialog).FileName);
        }

        //-----------------------------------------------------------------------------------------------
        private void btnPrint_Click(object sender, EventArgs e)
        {
            
        }

        //-----------------------------------------------------------------------------------------------
        private void btnResetStart_Click(object sender, EventArgs e)
        {
            // Only the text box is reset here. The axis keeps its range until the navigation
            // button applies the boxes.
            txtStartDist.Text = Math.Round(m_TallaDor.GetMinDistance(), m_precision).ToString();
        }

        //-----------------------------------------------------------------------------------------------
        private void btnResetEnd_Click(object sender, EventArgs e)
        {
            // Like the start reset, this changes only the box, not the axis.
            txtEndDist.Text = Math.Round(m_TallaDor.GetMaxDistance(), m_precision).ToString();
        }

        //-----------------------------------------------------------------------------------------------
        private void cobNavigateTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if shows no defects, set x distance to full;
            if (cobNavigateTo.SelectedIndex == 0)
            {
                // Index 0 hides the info grid and the highlight and returns to the full range.
                dgvDefectInfo.Visible = false;
                m_TallaDor.HideNavigationBox();
                SetMinMaxDistance(m_TallaDor.GetMinDistance(), m_TallaDor.GetMaxDistance());
                return;
            }

            // Every combo item is an TallaDorDefectEntry, because the list is filled only from
            // the defect list.
            TallaDorDefectEntry defect = (TallaDorDefectEntry)cobNavigateTo.SelectedItem;

            // The full data range, used to clamp the zoom window.
            double min = m_TallaDor.GetMinDistance();
            double max = m_TallaDor.GetMaxDistance();

            // set zoom 
            double span = defect.analysis_defect_length * 10;
            // The window extends ten defect lengths before the start and after the end. A zero or
            // negative length uses 0.2 instead. For example, start 12.0, end 12.5 and length 0.5
            // give span 5 and the window 7.0 to 17.5. A length of 0 gives 11.8 to 12.7.
            span = span > 0 ? span : 0.2;

            double lower_lim = defect.analysis_defect_start - span;
            double upper_lim = defect.analysis_defect_end + span;

            // The window is clamped to the data range, so a defect near either end never zooms
            // past the data. For example, start 2 with span 5 gives a lower limit of min rather
            // than -3.
            lower_lim = lower_lim > min ? lower_lim : min;
            upper_lim = upper_lim < max ? upper_lim : max;

            // find max value at range
            int max_y = m_TallaDor.GetMaxYValueAtRange(lower_lim, upper_lim);

            // fill form values
            dgvDefectInfo.Rows[0].Cells[1].Value = Math.Round(defect.analysis_defect_start, m_precision);
            // The value cells match the Start, End, Length and Area rows made in InitializeClass,
            // rounded to m_precision.
            dgvDefectInfo.Rows[1].Cells[1].Value = Math.Round(defect.analysis_defect_end, m_precision);
            dgvDefectInfo.Rows[2].Cells[1].Value = Math.Round(defect.analysis_defect_length, m_precision);
            dgvDefectInfo.Rows[3].Cells[1].Value = Math.Round(defect.analysis_defect_area, m_precision);
            dgvDefectInfo.Visible = true;
            
            // highlight defect
            m_TallaDor.ShowDefect(defect.analysis_defect_start, defect.analysis_defect_end, max_y);

            // The axis and text boxes move to the clamped window after the highlight is drawn.
            SetMinMaxDistance(lower_lim, upper_lim);
        }

        /// <summary>
        /// Restores the full axis range. The combo selection, info grid and highlight are left as
        /// they are.
        /// </summary>
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            SetMinMaxDistance(m_TallaDor.GetMinDistance(), m_TallaDor.GetMaxDistance());
        }

        /// <summary>
        /// Shows the ESC summary in the shared InfoForm. When GetESSummary returns null, nothing
        /// happens.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            var data = m_TallaDor.GetESSummary();
            if(data != null)
            {
                // InfoForm is obtained through its own GetInstance, and its grid is refilled from
                // the current summary each time.
                InfoForm form = InfoForm.GetInstance();
                form.FillInSummaryGrid(data.GetSummaryFields(), data.GetSummaryValues());
                form.Show();
            }
        }
        #endregion
    }
}
