/*
 * A dialog that lets the user pick one column for a set of object types and, when that column is a
 * reference, a column of the table it points to. ShowSelection fills m_mainFields and binds it to
 * grdMain, then can preselect a "COLUMN" or "COLUMN.REFCOLUMN" path. Columns come from the current
 * project's template views, or from the VXCOLUMN system table when there is no project. Activating
 * a main row rebuilds grdRef through grdMain_AfterRowActivate, and grdRef is enabled only for
 * _REF/_FK columns. OK builds SelectedField from the active rows and hides the form, so the caller
 * reads the result afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// FieldSelectionDialog
    /// </summary>
    public class FieldSelectionDialog : BaseDialog
    {
        //---------------------------------------------------------------------

        private readonly List<FieldSelectionModel> m_mainFields = new List<FieldSelectionModel>();

        /// <summary>
        /// Overwritten for each object type in SetMainFields, so the template of the last type is
        /// the one grdMain_AfterRowActivate searches for the referenced table's columns.
        /// </summary>
        private Guid m_templateId;

        /// <summary>
        /// Stays empty until OK is accepted; it then holds "COLUMN", or "COLUMN.REFCOLUMN" when a
        /// reference row was also picked.
        /// </summary>
        private string m_selectedField = string.Empty;

        private IContainer components;

        private UltraGrid grdRef;

        private UltraGrid grdMain;

        /// <summary>
        /// CONSTRUCTOR();
        /// </summary>
        public FieldSelectionDialog()
        {
            Initialize();
        }

        /// <summary>
        /// Initialize();
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();
            ButtonHelpVisible = false;
            TopPanelVisible = false;
            // grdRef starts disabled, and its Enabled flag marks that a reference column is
            // active; the OK handler and the wait loop in ShowSelection both test this flag.
            grdRef.Enabled = false;
            if (!DesignMode)
            {
                // grdMain's activation handler is attached later in ShowSelection, after its data
                // source is set.
                grdRef.AfterRowActivate += grdRef_AfterRowActivate;
            }
        }

        /// <summary>
        /// grdRef_AfterRowActivate();
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdRef_AfterRowActivate(object sender, EventArgs e)
        {
            
            // Re-enables OK, which grdMain_AfterRowActivate turns off after loading a reference
            // list, so a reference row must be activated first.
            if (grdRef.ActiveRow!=null)
            {               
                bottomPanel.OKButton.Enabled = true;
            }
        }

        /// <summary>
        /// ShowSelection();
        /// </summary>
        /// <param name="preSelect"></param>
        /// <param name="isLateral"></param>
        /// <param name="objectTypes"></param>
        public void ShowSelection(string preSelect, bool isLateral, params Type[] objectTypes)
        {
            SetMainFields(objectTypes, isLateral);

            grdMain.DataSource = m_mainFields;
            // Swaps the display positions of the first two bound columns; Columns[0] and
            // Columns[1] follow the property order of FieldSelectionModel.
            grdMain.DisplayLayout.Bands[0].Columns[0].Swap(grdMain.DisplayLayout.Bands[0].Columns[1]);
            grdMain.DisplayLayout.Bands[0].Override.AllowAddNew = AllowAddNew.No;
            grdMain.DisplayLayout.Bands[0].Override.AllowDelete = DefaultableBoolean.False;
            grdMain.DisplayLayout.Bands[0].Override.AllowUpdate = DefaultableBoolean.False;
            grdMain.DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRows;
            grdMain.DisplayLayout.TabNavigation = TabNavigation.NextControl;
            grdMain.Refresh();
            grdMain.AfterRowActivate += grdMain_AfterRowActivate;

            // Only Column and Description stay visible and read-only; TableRef and any other
            // property are hidden.
            foreach (UltraGridColumn col in grdMain.DisplayLayout.Bands[0].Columns){
                switch (col.Key){
                    case "Column":
                    case "Description":
                        col.CellActivation = Activation.NoEdit;
                        break;
                    default:
                        col.Hidden = true;
                        break;
                }
            }

            // Only the empty string skips preselection; a null preSelect reaches the Contains call
            // below and throws.
            if (preSelect==string.Empty){
                return;
            }

            string table = "";
            string column = "";
            // The string is split at the first dot and both parts are upper-cased, e.g. "
            // Pipe_Ref.Name " gives table "PIPE_REF" and column "NAME"; without a dot, column
            // stays "".
            if (preSelect.Contains(".")){
                table = preSelect.Substring(0, preSelect.IndexOf(".")).Trim().ToUpperInvariant();
                column = preSelect.Substring(preSelect.IndexOf(".") + 1).Trim().ToUpperInvariant();
            }else{
                table = preSelect.Trim().ToUpperInvariant();
            }

            // The first part is compared with each row's Column text, ignoring case, and the first
            // match wins. Only grdMain_AfterRowActivate sets grdRef.Enabled, so the next steps
            // rely on this activation having loaded grdRef.
            foreach (UltraGridRow row in grdMain.Rows){
                if (row.Cells["Column"].Text.ToUpperInvariant()==table){
                    grdMain.ActiveRow = row;
                    grdMain.Selected.Rows.Add(row);
                    break;
                }
            }
            if (column==""){
                return;
            }

            // Busy-waits on the calling thread for up to two seconds. If no row matched, or the
            // matched column is not _REF/_FK, grdRef stays disabled and the loop runs the full two
            // seconds.
            DateTime limit = DateTime.Now.AddSeconds(2);
            while(!grdRef.Enabled){
                if (limit<DateTime.Now){
                    break;
                }
            }
            if (!grdRef.Enabled){
                return;
            }
            // The reference part is matched against grdRef's Column text in the same
            // case-insensitive, first-match way.
            foreach (UltraGridRow row in grdRef.Rows){
                if (row.Cells["Column"].Text.ToUpperInvariant()==column){
                    grdRef.ActiveRow = row;
                    grdRef.Selected.Rows.Add(row);
                    break;
                }
            }
        }

        /// <summary>
        /// SetMainFields();
        /// </summary>
        /// <param name="objectTypes"></param>
        /// <param name="isLateral"></param>
        private void SetMainFields(IEnumerable<Type> objectTypes, bool isLateral)
        {
            // The project key entry, when found, is added before any type columns.
            SetProjectKeyField();

            foreach(Type item in objectTypes){
                if(WCProject.CurrentProject != null){
                    m_templateId = WCProject.CurrentProject.GetTemplateId(item, isLateral);

                    WCTemplate template = TemplateCatalogProvider.GetWCTemplate(m_templateId);
                    string progView = WCProject.CurrentProject.GetProgViewPkByType(item);
                    // The view is picked by the name GetProgViewPkByType returns; when the
                    // template has no such view, columns is null and this type adds nothing.
                    List<TemplateColumn> columns = template.Views.FirstOrDefault(x=>x.Name==progView)?.Columns;

                    if (columns != null){
                        // Visible columns are kept, and OBJ_FlowDir is kept even when hidden. Each
                        // type's block is sorted on its own, so the list is grouped by type rather
                        // than sorted as a whole.
                        m_mainFields.AddRange(columns
                            .Where(x => x.IsVisible() || x.GetBoundColumn() == "OBJ_FlowDir")
                            .Select(x => new FieldSelectionModel()
                            {
                                Column = x.GetBoundColumn(),
                                Description = x.GetCaption(),
                                TableRef = x.BoundProperty.RefersTo?.CompatibleObjectId
                            }).OrderBy(x=>x.Column));
                    }
                }
                else{
                    // Guid.Empty means the type name has no table, and that type is skipped.
                    // TableRef stays null here, so references are later resolved from the column
                    // name.
                    Guid tableId = ReverseCompatibilityHelper.GetTableId(item.Name);
                    if (!tableId.Equals(Guid.Empty)){
                        m_mainFields.AddRange(TORLATIXCommon.Application.Environment.SystemDatabase.Entity.VXCOLUMN.Where(col => col.VX_Table_FK==tableId)
                            .Select(col => new FieldSelectionModel(){
                                Column = col.VX_Column,
                                Description = col.VX_Description,
                                TableRef = null
                            }).OrderBy(x=>x.Column));
                    }
                }
            }
        }

        private void SetProjectKeyField()
        {
            Type prjType = typeof(PROJECT);

            // Project Table Definition: PRJ_Key
            FieldSelectionModel prjKeyModel = null;
            if (WCProject.CurrentProject != null)
            {
                // With a project, PRJ_Key is taken from the "detail_p" view of the PROJECT
                // template, not from the types passed in.
                var detailView = TemplateCatalogProvider.GetWCTemplate(WCProject.CurrentProject.GetTemplateId(prjType, false)).Views.FirstOrDefault(x => x.Name == "detail_p");
                prjKeyModel = detailView?.Columns.Where(x => x.GetBoundColumn() == "PRJ_Key").Select(i => new FieldSelectionModel()
                {
                    Column = i.GetBoundColumn(),
                    Description = i.GetCaption(),
                    TableRef = i.BoundProperty.RefersTo?.CompatibleObjectId,
                }).FirstOrDefault();
            }
            else
            {
                Guid tableId = ReverseCompatibilityHelper.GetTableId(prjType.Name);
                prjKeyModel = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.VXCOLUMN
                    .Where(i => i.VX_Table_FK == tableId && i.VX_Column == "PRJ_Key")
                    .Select(i => new FieldSelectionModel()
                    {
                        Column = i.VX_Column,
                        Description = i.VX_Description,
                        TableRef = null
                    }).FirstOrDefault();
            }

            // If neither source has PRJ_Key, the list simply has no project key entry.
            if (prjKeyModel != null)
            {
                m_mainFields.Add(prjKeyModel);
            }
        }

        /// <summary>
        /// grdMain_AfterRowActivate();
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_AfterRowActivate(object sender, EventArgs e)
        {
            // A plain column can be confirmed at once; grdRef is cleared and disabled before
            // deciding whether this row is a reference.
            bottomPanel.OKButton.Enabled = true;
            //---------------------------------------------------------------------
            grdRef.DataSource = null;
            grdRef.Refresh();
            grdRef.Enabled = false;
            // A column counts as a reference only by its name ending in _REF or _FK, ignoring
            // case.
            if (grdMain.ActiveRow.Cells["Column"].Text.ToUpperInvariant().EndsWith("_REF")||
                 grdMain.ActiveRow.Cells["Column"].Text.ToUpperInvariant().EndsWith("_FK")){
                grdRef.Enabled = true;
                // The model is looked up by exact Column text, so when two types share a column
                // name the first one added is used.
                FieldSelectionModel refer = m_mainFields.Where(item => item.Column==grdMain.ActiveRow.Cells["Column"].Text).FirstOrDefault();
                // The template's reference target is preferred; otherwise the table is derived
                // from the column name.
                Guid refTableId = refer.TableRef?? GetTableIdFromColName(refer.Column);

                List<FieldSelectionModel> models = new List<FieldSelectionModel>();
                if (WCProject.CurrentProject!=null){
                    WCTemplate wctemplate = TemplateCatalogProvider.GetWCTemplate(m_templateId);
                    // Takes the first "DET" view registered for the referenced table and looks it
                    // up in the template of m_templateId.
                    string progViewName = ReverseCompatibilityHelper.GetViews(x => x.TableId==refTableId&&x.Kind=="DET").Select(x => x.View).FirstOrDefault();
                    List<TemplateColumn> columns = wctemplate.Views.FirstOrDefault(x=>x.Name==progViewName)?.Columns;
                    if (columns != null){
                        models.AddRange(columns.Where(x => x.IsVisible()).Select(x=>new FieldSelectionModel() {
                            Column = x.GetBoundColumn(),
                            Description = x.GetCaption(),
                            TableRef = x.BoundProperty.RefersTo?.CompatibleObjectId
                        }).OrderBy(x=>x.Column));
                    }
                }

                // Falls back to the system table when there is no project or the template gave no
                // visible columns; here TableRef is set to the referenced table's own id.
                if (models?.Count==0){
                    models = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.VXCOLUMN.Where(col => col.VX_Table_FK==refTableId)
                                .Select(col => new FieldSelectionModel(){
                                    Column = col.VX_Column, 
                                    Description = col.VX_Description,
                                    TableRef = col.VX_Table_FK
                                }).OrderBy(x=>x.Column).ToList();
                }

                grdRef.DataSource = models;
                // Applies the same column swap, read-only overrides and visibility rules as
                // grdMain, so both grids look alike.
                grdRef.DisplayLayout.Bands[0].Columns[0].Swap(grdRef.DisplayLayout.Bands[0].Columns[1]);
                grdRef.DisplayLayout.Bands[0].Override.AllowAddNew = AllowAddNew.No;
                grdRef.DisplayLayout.Bands[0].Override.AllowDelete = DefaultableBoolean.False;
                grdRef.DisplayLayout.Bands[0].Override.AllowUpdate = DefaultableBoolean.False;
                grdRef.DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRows;
                grdRef.Refresh();
                foreach (UltraGridColumn col in grdRef.DisplayLayout.Bands[0].Columns){
                    switch (col.Key){
                        case "Column":
                        case "Description":
                            col.CellActivation = Activation.NoEdit;
                            break;
                        default:
                            col.Hidden = true;
                            break;
                    }
                }
                // Leaves grdRef with no active row and OK disabled, so the user must pick a
                // reference column before confirming.
                grdRef.ActiveRow = null;
                bottomPanel.OKButton.Enabled = false;
            }
        }

        /// <summary>
        /// Takes the text between the first and last underscore. For example, "OBJ_TONODE_FK" has
        /// underscores at 3 and 10, giving Substring(4, 6) = "TONODE", which maps to "NODE".
        /// </summary>
        private Guid GetTableIdFromColName(string column)
        {
            int startIndex = column.IndexOf('_');
            int endIndex = column.LastIndexOf('_');
            // Zero or one underscore gives equal indexes (-1/-1 or e.g. 4/4 for "PIPE_FK"), and
            // Guid.Empty is returned.
            if (startIndex == endIndex)
            {
                return Guid.Empty;
            }

            string refName = column.Substring(startIndex + 1, endIndex - startIndex - 1).ToUpper();
            if (refName == "TONODE" || refName == "FROMNODE")
            {
                refName = "NODE";
            }

            return ReverseCompatibilityHelper.GetTableId(refName);
        }

        /// <summary>
        /// bottomPanel_ButtonOK_Click();
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // The click is ignored until a main row is active and, when grdRef is enabled, a
            // reference row is active too.
            if (grdMain.ActiveRow==null || (grdRef.Enabled && grdRef.ActiveRow==null)){
                return;
            }

            m_selectedField = grdMain.ActiveRow.Cells["Column"].Text;
            // The label always comes from the main row's Description, even when a reference column
            // is appended.
            SelectedFieldLabel = grdMain.ActiveRow.Cells["Description"].Text;
            if (grdRef.Enabled && grdRef.ActiveRow!=null){
                m_selectedField = m_selectedField + "." + grdRef.ActiveRow.Cells["Column"].Text;
            }
            // Hide leaves the form undisposed, so the caller can still read SelectedField and
            // SelectedFieldLabel.
            Hide();
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves SelectedField at its previous value, which is empty unless an earlier
            // OK set it.
            Hide();
        }

        public string SelectedField
        {
            get { return m_selectedField; }
        }

        /// <summary>
        /// Set only by the OK handler; until then it holds the default null.
        /// </summary>
        public string SelectedFieldLabel { get; set; }

        /// <summary>
        /// grdMain_InitializeLayout();
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }


        #region "Implement IDisposable"
        private bool m_isDisposed;
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls return without unhooking or disposing the
            // grids a second time.
            if (m_isDisposed){ return; }

            m_isDisposed = true;
            if (disposing){
                // Detaches the handlers hooked in InitializeComponent, Initialize and
                // ShowSelection before the grids are disposed.
                grdMain.InitializeLayout -= grdMain_InitializeLayout;
                grdRef.AfterRowActivate -= grdRef_AfterRowActivate;
                grdMain.AfterRowActivate -= grdMain_AfterRowActivate;
                grdMain.Dispose();
                grdRef.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        //---------------------------------------------------------------------
        /// <summary>     
        /// InitializeComponent();
        /// </summary>
        private void InitializeComponent()
        {
            this.grdMain = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.grdRef = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRef)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(810, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.grdRef);
            this.midPanel.Controls.Add(this.grdMain);
            this.midPanel.Size = new System.Drawing.Size(810, 315);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 395);
            this.bottomPanel.Size = new System.Drawing.Size(810, 80);
            // 
            // grdMain
            // 
            this.grdMain.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdMain.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdMain.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdMain.Location = new System.Drawing.Point(8, 8);
            this.grdMain.Name = "grdMain";
            this.grdMain.Size = new System.Drawing.Size(392, 376);
            this.grdMain.TabIndex = 0;
            this.grdMain.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdMain_InitializeLayout);
            // 
            // grdRef
            // 
            this.grdRef.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdRef.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdRef.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdRef.Location = new System.Drawing.Point(408, 8);
            this.grdRef.Name = "grdRef";
            this.grdRef.Size = new System.Drawing.Size(392, 376);
            this.grdRef.TabIndex = 1;
            // 
            // FieldSelectionDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(810, 475);
            this.MidPanelVisible = true;
            this.Name = "FieldSelectionDialog";
            this.Text = "FieldSelectionDialog";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRef)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
