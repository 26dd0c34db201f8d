/*
 * Lets the user pick repair methods for the observations of the chosen objects' latest
 * inspections, then turns those choices into job positions. The constructor stores the project,
 * catalog, object ids, scope and method groups. Initialize then builds m_damageDS, whose five
 * tables grdMain switches between through its view buttons. Cells are filled by the method tree
 * dialog, by the Alt buttons from the catalog's SMDGX table, or cleared with Delete or Space. OK
 * first creates section-wide positions through the planning panel, then resolves or creates the
 * job and variant and hands a method-to-observations map to WOMMethods.DoMassplanning. The
 * Overview button swaps in a second grid that lists the current object's existing positions and
 * can delete them.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Tech.CS;
using TORLATIX.UI.WinForms;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class WorkOrderMassplanningDialog : Form
    {
        /// <summary>
        /// Context key passed to every Translation.Txt and Translation.Msg call, so each translated
        /// text is looked up under this class.
        /// </summary>
        private const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderMassplanningDialog";

        /// <summary>
        /// Set on the first Dispose call so that handlers are unhooked and controls disposed only
        /// once.
        /// </summary>
        private Boolean m_isDisposed;

        /// <summary>
        /// Catalog tables read by name: SMDGX for the Alt presets, SINGLEMETHOD and MGSMX for
        /// resolving a chosen id into single methods.
        /// </summary>
        private DataSet m_catalogDS;
        /// <summary>
        /// "NOD" selects the node tables (NODINSP, NODOBS); any other value selects the section
        /// tables and enables section-wide planning.
        /// </summary>
        private String m_scope;
        /// <summary>
        /// Ids of the nodes or sections being planned; these filter the inspections, and in section
        /// scope also the SECTION rows.
        /// </summary>
        private IEnumerable<Guid> m_mainObjectIds;

        /// <summary>
        /// Working data shared by the grid, the Alt buttons, GetMethodObservations and
        /// RunMassPlanningSectionGeneral; its SingleMethodId column is where every choice is
        /// stored.
        /// </summary>
        private DataSet m_damageDS;

        private WCProject m_WCProject = null;

        private CatalogHelper m_catHelper = null;

        /// <summary>
        /// Method groups offered by the planning panel; PrepareMethods reads them to build the
        /// method list shown in SingleMethodId cells.
        /// </summary>
        private List<PanelForWorkOrderPlanning.RehabMETHODGROUP> m_methodGroups;

        /// <summary>
        /// Columns SM_PK, Text and IsSequence; SM_PK holds either a single method key or a method
        /// group key, and GetSingleMethods later tells the two apart.
        /// </summary>
        private DataTable m_tblMethods;

        /// <summary>
        /// Defualt constructor
        /// </summary>
        public WorkOrderMassplanningDialog() : base()
        {
            Initialize();
        }

        /// <summary>
        /// The fields must be assigned before Initialize, because CreateInternalDataset reads the
        /// project, scope, object ids and method groups.
        /// </summary>
        public WorkOrderMassplanningDialog(WCProject wcProject, DataSet catalogDS, IEnumerable<Guid> mainObjectIds, String scope, List<PanelForWorkOrderPlanning.RehabMETHODGROUP> methodGroups)
        {
            m_WCProject = wcProject;
            m_catalogDS = catalogDS;
            m_mainObjectIds = mainObjectIds;
            m_scope = scope;
            m_methodGroups = methodGroups;
            Initialize();
        }

        /// <summary>
        /// InitializeComponent must run first, since the steps after it set grid layout, data
        /// source and texts on the designer's controls.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // The designer gives these buttons an image before their text; clearing the text
                // leaves only the image.
                cmdOk.Text = "";
                cmdCancel.Text = "";

                // Dispose detaches each handler attached here, so a handler added here also needs
                // a matching removal there.
                InitializeEventHandlers();
                InitializeLanguage();

                // Runs last because it binds grdMain and attaches its InitializeLayout handler,
                // which needs the grid to exist.
                CreateInternalDataset();
            }
        }

        private void InitializeEventHandlers()
        {
            // Jobs are loaded in Form_Shown, so the database is not queried for them while the
            // form is being built.
            this.Shown += Form_Shown;
            cmdViewGroup.Click += cmdViewGroup_Click;
            cmdViewDetail.Click += cmdViewDetail_Click;
            cmdViewSectionGeneral.Click += cmdViewSectionGeneral_Click;
            grdMain.KeyUp += grdMain_KeyUp;
            grdMain.BeforeCellListDropDown += grdMain_BeforeCellListDropDown;
            cmdAlt1.Click += cmdAltX_Click;
            cmdAlt2.Click += cmdAltX_Click;
            cmdAlt3.Click += cmdAltX_Click;
            cmdOk.Click += cmdOk_Click;
            cboJob.SelectedIndexChanged += cboJob_SelectedIndexChanged;
        }

        /// <summary>
        /// Replaces the SingleMethodId drop-down with the method tree dialog. e.Cancel is set on
        /// every path through this column, so the value list never opens and only supplies display
        /// text. A row already marked as planned first needs a Yes to a warning whose default
        /// button is No. Other columns are not touched.
        /// </summary>
        private void grdMain_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            if (e.Cell.Column.Key == "SingleMethodId")
            {
                // The column's DefaultValue is false, so rows added without an explicit value
                // still cast cleanly here.
                Boolean objIsAlreadyPlanned = (Boolean)e.Cell.Row.GetCellValue("IsAlreadyPlanned");
                if (objIsAlreadyPlanned)
                {
                    if (VXMessageBox.Show(Translation.Txt(CLASS_NAME, "AlreadyAssigned", "This code has already been planned previously.\r\nAre you sure you want to plan it again?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                        != System.Windows.Forms.DialogResult.Yes)
                    {
                        // Leaving edit mode before cancelling keeps the cell from staying in an
                        // open editor after a refusal.
                        grdMain.PerformAction(UltraGridAction.ExitEditMode);
                        e.Cancel = true;
                        return;
                    }
                }
                WorkOrderMethodTreeSelectionDialog methodTreeDialog = new WorkOrderMethodTreeSelectionDialog();

                if (methodTreeDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen key may be a single method or a method group; GetSingleMethods
                    // handles both cases later.
                    e.Cell.Value = methodTreeDialog.SelectedPk;

                    // In the section-wide view the planned flag marks a row as used. Choosing a
                    // method on the blank row flags it and appends a new blank row, so the list
                    // grows by one for each method. For example, one blank row plus a choice of
                    // method M gives rows M and a new blank row. Changing M later asks for
                    // confirmation and adds no further row.
                    if (this.grdMain.DataMember == "SectionGeneral")
                    {
                        if (!objIsAlreadyPlanned)
                        {
                            // ActiveRow is taken to be the row whose cell opened the dropdown.
                            this.grdMain.ActiveRow.Cells["IsAlreadyPlanned"].SetValue(true, false);
                            DataTable dtSectionGeneral = this.m_damageDS.Tables["SectionGeneral"];
                            DataRow emptyRow = dtSectionGeneral.NewRow();
                            dtSectionGeneral.Rows.Add(emptyRow);
                        }                        
                    }

                    // Commits the grid's pending edit to the DataTable, so that code reading the
                    // table sees the new value.
                    this.grdMain.UpdateData();
                }
                // Reached whether the dialog was accepted or not; cancelling stops the grid from
                // opening its own list afterwards.
                grdMain.PerformAction(UltraGridAction.ExitEditMode);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each text falls back to its default when no translation exists for the key under
        /// CLASS_NAME.
        /// </summary>
        private void InitializeLanguage()
        {
            String lang_CmdAltX = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdAltX", "Alt");
            this.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_FormText", "Work Order Massplanning");
            this.cmdViewGroup.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdViewGroup", "Group view");
            this.cmdViewDetail.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdViewDetail", "Detail view");
            this.cmdViewByStructuralGrade.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdViewByStructuralGrade", "Structural grade");
            this.cmdViewByServiceGrade.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdViewByServiceGrade", "Service grade");
            this.cmdViewSectionGeneral.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdViewSectionGeneral", "Section general");
            this.cmdOverview.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdOverview", "Overview");
            this.lblJobSelection.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblJobSelection", "Select job or enter a new one");
            this.lblJobVariantSelection.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblJobVariantSelection", "Select existing or enter a new variant for selected Job");

            // The translated prefix is shared, so with the default text the three buttons read
            // "Alt 1", "Alt 2" and "Alt 3".
            this.cmdAlt1.Text = lang_CmdAltX + " 1";
            this.cmdAlt2.Text = lang_CmdAltX + " 2";
            this.cmdAlt3.Text = lang_CmdAltX + " 3";
        }


        /// <summary>
        /// Builds the tables the grid switches between (its DataMember): the observation codes of the
        /// latest inspections of the chosen objects (Damages, with their characterisation and base code
        /// in the catalog), their base codes (DamageGroups), their structural and service grades, and
        /// the methods for the whole section (SectionGeneral, one empty row to choose a method in). A
        /// row gets the method chosen for it (SingleMethodId, from the methods the planning panel
        /// offers); a code with a job position of these inspections is marked as planned before.
        /// </summary>
        private void CreateInternalDataset()
        {
            // All five tables share one schema, so switching grdMain.DataMember keeps the same
            // column keys for the layout handler and SetColumnVisibility.
            m_damageDS = new DataSet("Massplanning");
            foreach (var name in new[] { "Damages", "DamageGroups", "ByStructuralGrades", "ByServiceGrades", "SectionGeneral" })
            {
                var table = m_damageDS.Tables.Add(name);
                table.Columns.Add("OpCode", typeof(String));
                table.Columns.Add("Text", typeof(String));
                table.Columns.Add("AmountObs", typeof(int));
                table.Columns.Add("SingleMethodId", typeof(Guid));
                // Grade rows and SectionGeneral rows never set this column, so they default to
                // false instead of DBNull.
                table.Columns.Add("IsAlreadyPlanned", typeof(Boolean)).DefaultValue = false;
                table.Columns.Add("BaseCodeId", typeof(Guid));
                table.Columns.Add("CharExtId", typeof(Guid));
            }
            // The single blank row the user fills with the first section-wide method;
            // BeforeCellListDropDown appends more.
            m_damageDS.Tables["SectionGeneral"].Rows.Add(m_damageDS.Tables["SectionGeneral"].NewRow());

            bool isNode = m_scope == "NOD";
            var inspectionIds = GetLatestInspectionsFromMainObjects(isNode);
            var entity = m_WCProject.UserDatabase.Entity;
            // Loaded once into memory with only the five fields needed, then reused for codes, the
            // base-code lookup and both grade tables.
            var observations = isNode
                ? entity.NODOBS.Where(o => o.OBS_Deleted == null && inspectionIds.Contains(o.OBS_Inspection_FK))
                    .Select(o => new { o.OBS_OpCode, o.OBS_Observation, o.OBS_Code_REF, o.OBS_GradeS, o.OBS_GradeO }).ToList()
                : entity.SECOBS.Where(o => o.OBS_Deleted == null && inspectionIds.Contains(o.OBS_Inspection_FK))
                    .Select(o => new { o.OBS_OpCode, o.OBS_Observation, o.OBS_Code_REF, o.OBS_GradeS, o.OBS_GradeO }).ToList();
            // Defect codes of non-deleted job positions tied to any of these inspections; the
            // HashSet makes the per-code check a lookup, compared case-sensitively.
            var plannedCodes = new HashSet<String>(entity.JOBPOS
                .Where(p => p.POS_Deleted == null && p.POS_Inspection_REF != null && inspectionIds.Contains(p.POS_Inspection_REF.Value) && p.POS_DefectCode != null)
                .Select(p => p.POS_DefectCode).ToList());
            // Can be null when the project has no default catalog for the scope; every catalog
            // lookup below then yields null.
            var catalog = (isNode ? m_WCProject.DefaultCatalogNode : m_WCProject.DefaultCatalogSection)?.Catalog;

            var damages = m_damageDS.Tables["Damages"];
            // Observations without a code are skipped; the remaining ones give one row per
            // distinct code, in code order.
            foreach (var code in observations.Where(o => !String.IsNullOrEmpty(o.OBS_OpCode)).GroupBy(o => o.OBS_OpCode).OrderBy(g => g.Key))
            {
                var row = damages.NewRow();
                // The first non-null catalog reference among this code's observations is taken as
                // the reference for the whole code.
                Guid? codeRef = code.Select(o => o.OBS_Code_REF).FirstOrDefault(r => r.HasValue);
                var charExt = codeRef.HasValue ? catalog?.CharExtByKey(codeRef.Value) : null;
                row["OpCode"] = code.Key;
                // Falls back to the code itself when none of its observations has text.
                row["Text"] = code.Select(o => o.OBS_Observation).FirstOrDefault(t => !String.IsNullOrEmpty(t)) ?? code.Key;
                row["AmountObs"] = code.Count();
                row["IsAlreadyPlanned"] = plannedCodes.Contains(code.Key);
                // A reference the catalog resolves as a characterisation entry fills both ids.
                // Otherwise the raw reference is stored as the base code, so the row can still
                // join a group.
                if (charExt != null)
                {
                    row["CharExtId"] = charExt.Key;
                    row["BaseCodeId"] = charExt.BaseCode_FK;
                }
                else if (codeRef.HasValue)
                {
                    row["BaseCodeId"] = codeRef.Value;
                }
                damages.Rows.Add(row);
            }

            var groups = m_damageDS.Tables["DamageGroups"];
            // Rows without a base code are left out of the group view. For example, codes A (3
            // observations) and B (2, already planned) sharing base code X give one group X. Its
            // count is 5, it is marked as planned, and it takes A's text because A comes first in
            // code order.
            foreach (var group in damages.AsEnumerable().Where(r => !r.IsNull("BaseCodeId")).GroupBy(r => r.Field<Guid>("BaseCodeId")))
            {
                var row = groups.NewRow();
                row["BaseCodeId"] = group.Key;
                // Prefers the catalog's code for the base code and falls back to the first
                // member's own code.
                row["OpCode"] = catalog?.BaseCodeByKey(group.Key)?.Code ?? group.First().Field<String>("OpCode");
                row["Text"] = group.First().Field<String>("Text");
                row["AmountObs"] = group.Sum(r => r.Field<int>("AmountObs"));
                row["IsAlreadyPlanned"] = group.Any(r => r.Field<Boolean>("IsAlreadyPlanned"));
                groups.Rows.Add(row);
            }

            // One row per distinct grade value, in ascending order, counting the observations that
            // have it; null grades are dropped. Grades 2, 2, 3 and null give two rows, with counts
            // 2 and 1.
            void AddGrades(String tableName, IEnumerable<decimal?> grades)
            {
                var table = m_damageDS.Tables[tableName];
                foreach (var grade in grades.Where(g => g.HasValue).GroupBy(g => g.Value).OrderBy(g => g.Key))
                {
                    var row = table.NewRow();
                    // Formatted with the current culture; GetMethodObservations parses it back
                    // with Convert.ToDecimal under the same culture.
                    row["OpCode"] = grade.Key.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    row["Text"] = grade.Key.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    row["AmountObs"] = grade.Count();
                    table.Rows.Add(row);
                }
            }
            AddGrades("ByStructuralGrades", observations.Select(o => o.OBS_GradeS));
            AddGrades("ByServiceGrades", observations.Select(o => o.OBS_GradeO));

            // Must run before the value list is filled, because it creates m_tblMethods.
            PrepareMethods();
            // Maps stored keys to method text, so SingleMethodId cells show names instead of keys.
            var methods = grdMain.DisplayLayout.ValueLists.Add("Methods");
            foreach (DataRow method in m_tblMethods.Rows)
                methods.ValueListItems.Add(method.Field<Guid>("SM_PK"), method.Field<String>("Text"));
            // Attached before DataSource is set, so it also covers the first binding; it hides the
            // helper columns and attaches the method list.
            grdMain.InitializeLayout += (sender, e) =>
            {
                var columns = e.Layout.Bands[0].Columns;
                columns["SingleMethodId"].ValueList = methods;
                columns["IsAlreadyPlanned"].Hidden = true;
                columns["BaseCodeId"].Hidden = true;
                columns["CharExtId"].Hidden = true;
            };
            grdMain.DataSource = m_damageDS;
            grdMain.DataMember = "Damages";
        }

        /// <summary>
        /// A group with no child groups and at least one method is added as one row keyed by its
        /// MG_PK and marked as a sequence. Each group's methods are then added as rows keyed by
        /// SM_PK. Both kinds of row share the SM_PK column.
        /// </summary>
        private void PrepareMethods()
        {
            List<Guid> allSubMethodPks = new List<Guid>();
            this.m_tblMethods = new DataTable();
            this.m_tblMethods.Columns.Add("SM_PK", typeof(Guid));
            this.m_tblMethods.Columns.Add("Text", typeof(String));
            this.m_tblMethods.Columns.Add("IsSequence", typeof(Boolean));
            foreach (var methodGroup in m_methodGroups)
            {
                //add sequences
                if(methodGroup.Children.Count == 0 && methodGroup.Methods.Count>0)
                {
                    var methodRow = m_tblMethods.NewRow();
                    methodRow.SetField("SM_PK", methodGroup.Row.Field<Guid>("MG_PK"));
                    methodRow.SetField("Text", methodGroup.Row.Field<String>("MG_Key"));
                    methodRow.SetField("IsSequence", true);
                    this.m_tblMethods.Rows.Add(methodRow);

                }
                foreach (var method in methodGroup.Methods)
                {
                    Guid smPk = method.Field<Guid>("SM_PK");
                    if (!allSubMethodPks.Contains(smPk))
                    {
                        String text = method.Field<String>("SM_Key");
                        var methodRow = m_tblMethods.NewRow();
                        methodRow.SetField("SM_PK", smPk);
                        methodRow.SetField("Text", text);
                        methodRow.SetField("IsSequence", false);

                        this.m_tblMethods.Rows.Add(methodRow);
                    }
                }
            }
        }




        /// <summary>
        /// Section-wide positions are created first and do not depend on a job. When job and
        /// variant are both empty, meaning nothing selected and blank text, the handler stops
        /// there. It warns only if the user is not in the section-wide view, where that outcome is
        /// expected.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.Enabled = false;
            this.Refresh();

            //Create section general
            RunMassPlanningSectionGeneral();


            // Whitespace-only text counts as empty, so entering "  " in both boxes with nothing
            // selected also stops here.
            if (cboJob.SelectedItem == null && cboJob.Text.Trim() == "" && cboJobVariant.SelectedItem == null && cboJobVariant.Text.Trim() == "")
            {
                //if only section general need to be planned, jobsand variant are irrelevant
                this.Enabled = true;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                if (this.grdMain.DataMember != "SectionGeneral")
                {
                    VXMessageBox.Show(
                   Translation.Msg(CLASS_NAME, "RunMassPlanning_JobMissing", "No job/variant selected or name to create a new one not defined.\r\nPlease specify Job and Variant first"),
                   TORLATIXCommon.Application.Title,
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
                }
                return;
            }

            JOB job;
            // A job typed instead of selected is created as type "REH", with the trimmed text as
            // its key.
            if (this.cboJob.SelectedItem == null)
            {
                //new job
                job = (JOB)m_WCProject.NewObject(typeof(JOB), null, false);
                job.JOB_Type = "REH";
                job.JOB_Key = this.cboJob.Text.Trim();
            }
            else
            {
                //existing job
                job = (JOB)this.cboJob.SelectedItem;
            }

            JOBVAR jobVar;
            // A typed variant is created under the resolved job with a new key, type "UKN" and the
            // current time, and added to the entity context.
            if (this.cboJobVariant.SelectedItem == null)
            {
                //new jobvar
                jobVar = m_WCProject.UserDatabase.Entity.CreateObject<JOBVAR>();
                jobVar.JV_PK = Guid.NewGuid();
                jobVar.JV_Job_FK = job.JOB_PK;
                jobVar.JV_Type = "UKN";
                jobVar.JV_Key = this.cboJobVariant.Text.Trim();
                jobVar.JV_TimeStamp = DateTime.Now;
                m_WCProject.UserDatabase.Entity.JOBVAR.AddObject(jobVar);
            }
            else
            {
                //existing jobvar
                jobVar = (JOBVAR)this.cboJobVariant.SelectedItem;
            }

            // Runs after the job and variant exist, because the variant's key is passed on to
            // DoMassplanning.
            RunMassPlanning(job, jobVar);
            this.Enabled = true;
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Applies only to section scope and only when the active form has a planning panel;
        /// otherwise it returns without creating anything. Every method chosen in SectionGeneral
        /// becomes one position on the latest inspection of each chosen section. Sections without a
        /// non-deleted inspection are skipped.
        /// </summary>
        private void RunMassPlanningSectionGeneral()
        {
            if (this.m_scope != "NOD")
            {
                FormBase activeForm = FormBase.ActiveForm;
                PanelForWorkOrderPlanning panelWOP = activeForm.CurrentWorkOrderPlanningPanel;
                if (panelWOP == null)
                {
                    return;
                }

                IQueryable<SECTION> sections = from t in m_WCProject.UserDatabase.Entity.SECTION
                                               where m_mainObjectIds.Contains(t.OBJ_PK)
                                               select t;
                List<Guid> methodPks = (from t in m_damageDS.Tables["SectionGeneral"].AsEnumerable()
                                        where !t["SingleMethodId"].Equals(System.DBNull.Value)
                                        select t.Field<Guid>("SingleMethodId")).ToList();
                // Nothing is saved and the panel is not refreshed when no section-wide method was
                // chosen.
                if (methodPks.Count == 0) return;

                // One past the highest sort order among non-deleted positions, or 0 when there are
                // none (null + 1 stays null). With a maximum of 41, two sections and three methods
                // give six positions numbered 42 to 47.
                int nextSortOrder = ((from t in m_WCProject.UserDatabase.Entity.JOBPOS
                                      where t.POS_Deleted == null
                                      select t).Max<JOBPOS, int?>(x => x.POS_SortOrder) + 1) ?? 0;

                foreach (SECTION section in sections)
                {
                    // Latest means newest start date, then start time, then highest sort order,
                    // the same order GetLatestInspectionsFromMainObjects uses.
                    SECINSP latestInspection = (from t in section.SECINSP
                                                where t.INS_Deleted == null
                                                orderby t.INS_StartDate descending, t.INS_StartTime descending, t.INS_SortOrder descending
                                                select t).FirstOrDefault<SECINSP>();
                    if (latestInspection != null)
                    {
                        // panelWOP.New creates its position on the panel's current inspection, so
                        // this call must come before the loop.
                        panelWOP.SetCurrentInspection(latestInspection);

                        foreach (Guid methodPk in methodPks)
                        {

                            panelWOP.New(methodPk, 0, -1, WOMMethods.WOMMethodType.SectionGeneral, true).POS_SortOrder = nextSortOrder;
                            nextSortOrder++;
                        }
                    }
                }
                // Saves once for all sections; afterwards the panel is pointed back at the
                // inspection the active form shows.
                m_WCProject.UserDatabase.Entity.SaveChanges(false);
                panelWOP.RefreshGrid();
                panelWOP.SetCurrentInspection((SECINSP)activeForm.CurrentInspection);
            }
        }





        /// <summary>
        /// Applies a catalog preset. The button name picks the SMDGX type, and the method choices
        /// in Damages and DamageGroups are cleared first; the grade and section-wide tables keep
        /// theirs. Each preset row gives its single method key, or failing that its method group
        /// key. Rows with neither are ignored. A later preset row for the same target overwrites an
        /// earlier one.
        /// </summary>
        private void cmdAltX_Click(object sender, EventArgs e)
        {
            SwitchActiveGrid(grdMain);

            String type = "";
            switch (((Button)sender).Name)
            {
                case "cmdAlt1": type = "AT1"; break;
                case "cmdAlt2": type = "AT2"; break;
                case "cmdAlt3": type = "AT3"; break;
            }
            foreach (DataRow r in this.m_damageDS.Tables["DamageGroups"].Rows)
            {
                ((DataRow)r)["SingleMethodId"] = System.DBNull.Value;
            }
            foreach (DataRow r in this.m_damageDS.Tables["Damages"].Rows)
            {
                ((DataRow)r)["SingleMethodId"] = System.DBNull.Value;
            }

            foreach (DataRow r in (from t in m_catalogDS.Tables["SMDGX"].AsEnumerable()
                                   where t.Field<String>("SDX_Type") == type
                                   select t))
            {
                Guid methodPk = Guid.Empty;
                if (r["SDX_SingleMethod_FK"] != System.DBNull.Value)
                {
                    methodPk = r.Field<Guid>("SDX_SingleMethod_FK");
                }
                else if (r["SDX_MethodGroup_FK"] != System.DBNull.Value)
                {
                    methodPk = r.Field<Guid>("SDX_MethodGroup_FK");
                }
                if (methodPk != Guid.Empty)
                {
                    if (r["SDX_CharExt_REF"] != System.DBNull.Value)
                    {
                        // A preset with a characterisation entry targets every code row carrying
                        // that CharExtId.
                        foreach (DataRow rowToSet in m_damageDS.Tables["Damages"].Select("CharExtId = '" + r.Field<Guid>("SDX_CharExt_REF").ToString() + "'"))
                        {
                            rowToSet.SetField("SingleMethodId", methodPk);
                        }
                    }
                    // This is an independent check, so one preset row can set both a code row and
                    // a base-code row.
                    if (r["SDX_BaseCode_REF"] != System.DBNull.Value)
                    {
                        foreach (DataRow rowToSet in m_damageDS.Tables["DamageGroups"].Select("BaseCodeId = '" + r.Field<Guid>("SDX_BaseCode_REF").ToString() + "'"))
                        {
                            rowToSet.SetField("SingleMethodId", methodPk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete or Space with no modifier key clears the active row's method; the row then
        /// contributes nothing to planning.
        /// </summary>
        private void grdMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Space)
            {
                if (!e.Alt && !e.Shift && !e.Control && grdMain.ActiveRow != null)
                {
                    grdMain.ActiveRow.Cells["SingleMethodId"].SetValue(DBNull.Value, false);
                }
            }
        }

        /// <summary>
        /// Each view button shows grdMain in place of the overview grid, rebinds it to one table
        /// and reapplies column visibility, since rebinding rebuilds the band.
        /// </summary>
        private void cmdViewDetail_Click(object sender, EventArgs e)
        {
            SwitchActiveGrid(grdMain);
            grdMain.DataMember = "Damages";
            SetColumnVisibility();
        }

        /// <summary>
        /// Shows base codes, so one choice here covers every code that shares the base code.
        /// </summary>
        private void cmdViewGroup_Click(object sender, EventArgs e)
        {
            SwitchActiveGrid(grdMain);
            grdMain.DataMember = "DamageGroups";
            SetColumnVisibility();
        }
        
        /// <summary>
        /// Only the method column stays visible in this view; see SetColumnVisibility.
        /// </summary>
        private void cmdViewSectionGeneral_Click(object sender, EventArgs e)
        {
            SwitchActiveGrid(grdMain);
            grdMain.DataMember = "SectionGeneral";
            SetColumnVisibility();
        }
        
        /// <summary>
        /// One row per structural grade; a choice here applies to every observation with that
        /// grade.
        /// </summary>
        private void cmdViewByStructuralGrade_Click(object sender, EventArgs e)
        {
            SwitchActiveGrid(grdMain);
            grdMain.DataMember = "ByStructuralGrades";
            SetColumnVisibility();
        }

        /// <summary>
        /// The same as the structural view, but grouped by service grade (OBS_GradeO).
        /// </summary>
        private void cmdViewByServiceGrade_Click(object sender, EventArgs e)
        {
            SwitchActiveGrid(grdMain);
            grdMain.DataMember = "ByServiceGrades";
            SetColumnVisibility();
        }

        /// <summary>
        /// The section-wide rows have no code, text or count, so those columns are hidden there.
        /// Every other view shows them again with fixed widths.
        /// </summary>
        private void SetColumnVisibility()
        {
            if (grdMain.DataMember == "SectionGeneral")
            {
                this.grdMain.DisplayLayout.Bands[0].Columns["OpCode"].Hidden = true;
                this.grdMain.DisplayLayout.Bands[0].Columns["Text"].Hidden = true;
                this.grdMain.DisplayLayout.Bands[0].Columns["AmountObs"].Hidden = true;
            }
            else
            {
                this.grdMain.DisplayLayout.Bands[0].Columns["OpCode"].Hidden = false;
                this.grdMain.DisplayLayout.Bands[0].Columns["Text"].Hidden = false;
                this.grdMain.DisplayLayout.Bands[0].Columns["AmountObs"].Hidden = false;

                this.grdMain.DisplayLayout.Bands[0].Columns["OpCode"].Width = 10;
                this.grdMain.DisplayLayout.Bands[0].Columns["Text"].Width = 40;
                this.grdMain.DisplayLayout.Bands[0].Columns["AmountObs"].Width = 10;
                this.grdMain.DisplayLayout.Bands[0].Columns["SingleMethodId"].Width = 40;
            }
        }


        /// <summary>
        /// Reloads the variants for the selected job, then tries to follow the main form's current
        /// job control. If its tag is a variant of a different job, that job is selected; this
        /// fires the handler again, and on that second pass the variant matches and is selected. A
        /// job tag only switches the job. Clearing first means a null selection leaves the variant
        /// box empty.
        /// </summary>
        private void cboJob_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboJobVariant.DataSource = null;
            cboJobVariant.Text = "";

            if (cboJob.SelectedItem == null)
            {
                return;
            }

            JOB job = (JOB)cboJob.SelectedItem;
            // Only non-deleted variants of this job, in their sort order.
            cboJobVariant.DataSource = (from t in m_WCProject.UserDatabase.Entity.JOBVAR
                                        where (t.JV_Deleted == null && t.JV_Job_FK == job.JOB_PK)
                                        orderby t.JV_SortOrder
                                        select t).ToList<JOBVAR>();
            cboJobVariant.ValueMember = "JV_PK";
            cboJobVariant.DisplayMember = "JV_Key";

            //Auto selection of current Job Variant
            var currentJob = Super.TheMainForm.WorkOrderCurrentJob;
            if (currentJob != null && currentJob.Enabled && currentJob.Tag != null)
            {
                var currentTag = currentJob.Tag;
                // The exact runtime type is compared, so a tag of any other type is ignored.
                if (currentTag.GetType() == typeof(JOBVAR))
                {
                    var jobVar = (JOBVAR)currentTag;
                    if (job.JOB_PK != jobVar.JOB.JOB_PK)
                    {
                        //Select the job of the variant
                        cboJob.SelectedItem = jobVar.JOB;
                    }
                    else
                    {
                        cboJobVariant.SelectedItem = jobVar;
                    }
                }
                else if (currentTag.GetType() == typeof(JOB))
                {
                    if (job.JOB_PK != ((JOB)currentTag).JOB_PK)
                    {
                        cboJob.SelectedItem = (JOB)currentTag;
                    }
                }
            }
        }




        /// <summary>
        /// Lists non-deleted jobs except those of type "TVI", in sort order; the
        /// SelectedIndexChanged handler reloads the variants when the selection changes.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            cboJob.DataSource = (from t in m_WCProject.UserDatabase.Entity.JOB
                                 where (t.JOB_Deleted == null && t.JOB_Type != "TVI")
                                 orderby t.JOB_SortOrder
                                 select t).ToList<JOB>();
            cboJob.ValueMember = "JOB_PK";
            cboJob.DisplayMember = "JOB_Key";
        }

        /// <summary>
        /// Turns a chosen key into single methods. A SINGLEMETHOD key gives that one method.
        /// Otherwise the key is treated as a method group and expanded through the MGSMX link
        /// table, in SINGLEMETHOD table order. A key that matches neither gives an empty list.
        /// </summary>
        private List<WOMMethods.SingleMethodDTO> GetSingleMethods(Guid id)
        {
            List<DataRow> rows = new List<DataRow>();

            DataRow r = (from t in this.m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable()
                         where t.Field<Guid>("SM_PK") == id
                         select t).FirstOrDefault();
            if (r != null)
            {
                //It is a single method
                rows.Add(r);
            }
            else
            {
                //It cold be a method group 
                List<Guid> groupItems = (from t in this.m_catalogDS.Tables["MGSMX"].AsEnumerable()
                                         where (t.Field<Guid>("MSX_MethodGroup_FK") == id)
                                         select t.Field<Guid>("MSX_SingleMethod_FK")).ToList();

                rows.AddRange((from t in this.m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable()
                               where groupItems.Contains(t.Field<Guid>("SM_PK"))
                               select t));
            }

            var methodList = (from t in rows select WOMMethods.ToSingleMethod(t)).ToList<WOMMethods.SingleMethodDTO>();
            return methodList;
        }



        /// <summary>
        /// Builds the map passed to DoMassplanning from every table except SectionGeneral, which
        /// RunMassPlanningSectionGeneral handles. Rows are grouped by chosen method, and each group
        /// becomes one entry holding its methods and the matching observations of the latest
        /// inspections. List keys compare by reference and each GetSingleMethods call returns a new
        /// list. So the same method picked in two tables gives two entries, and Add never meets a
        /// duplicate key.
        /// </summary>
        private Dictionary<List<WOMMethods.SingleMethodDTO>, List<WOMMethods.JobPosObservationData>> GetMethodObservations()
        {
            var methodObservations = new Dictionary<List<WOMMethods.SingleMethodDTO>, List<WOMMethods.JobPosObservationData>>();

            foreach (DataTable table in m_damageDS.Tables)
            {
                switch (table.TableName)
                {
                    case "SectionGeneral":
                        continue;

                    default:
                        // Recomputed for each table, with the same query the dataset was built
                        // from.
                        var latestInspectionIds = GetLatestInspectionsFromMainObjects(this.m_scope == "NOD");

                        var groupMethodBasedOnTable = table.AsEnumerable()
                            .Where(t => t["SingleMethodId"] != DBNull.Value)
                            .GroupBy(t => t.Field<Guid>("SingleMethodId"))
                            ;

                        List<WOMMethods.JobPosObservationData> observations = null;

                        switch (table.TableName)
                        {
                            case "Damages":
                                // Rows A and B assigned M1 and row C assigned M2 give two entries:
                                // M1's methods with the observations coded A or B, and M2's with
                                // those coded C.
                                foreach (var groupObs in groupMethodBasedOnTable)
                                {
                                    var opCodes = groupObs
                                        .Select(t => t.Field<String>("OpCode"))
                                        .ToArray();

                                    observations = this.m_scope == "NOD"
                                        ? GetNodObsFromInspection(latestInspectionIds, query => query.Where(nodObs => opCodes.Contains(nodObs.OBS_OpCode)))
                                        : GetSecObsFromInspection(latestInspectionIds, query => query.Where(secObs => opCodes.Contains(secObs.OBS_OpCode)));
                                    methodObservations.Add(GetSingleMethods(groupObs.Key), observations);
                                }
                                break;

                            case "DamageGroups":
                                // Base codes are mapped back to their code rows in Damages, and
                                // observations are then matched by code.
                                foreach (var groupObs in groupMethodBasedOnTable)
                                {
                                    var basecodes = groupObs
                                        .Select(t => t.Field<Guid>("BaseCodeId"))
                                        .ToArray();

                                    var opCodes = m_damageDS.Tables["Damages"]
                                        .AsEnumerable()
                                        .Where(t => basecodes.Contains(t.Field<Guid>("BaseCodeId")))
                                        .Select(t => t.Field<String>("OpCode"))
                                        .ToArray();

                                    observations = this.m_scope == "NOD"
                                        ? GetNodObsFromInspection(latestInspectionIds, query => query.Where(nodObs => opCodes.Contains(nodObs.OBS_OpCode)))
                                        : GetSecObsFromInspection(latestInspectionIds, query => query.Where(secObs => opCodes.Contains(secObs.OBS_OpCode)));
                                    methodObservations.Add(GetSingleMethods(groupObs.Key), observations);
                                }
                                break;

                            case "ByStructuralGrades":
                                foreach (var groupObs in groupMethodBasedOnTable)
                                {
                                    // Reverses AddGrades: the row text was the grade formatted in
                                    // the current culture and is parsed the same way here.
                                    var grades = groupObs
                                        .Select(t => Convert.ToDecimal(t.Field<String>("OpCode")))
                                        .ToArray();

                                    observations = this.m_scope == "NOD"
                                        ? GetNodObsFromInspection(latestInspectionIds, query => query.Where(nodObs => (nodObs.OBS_GradeS != null) && grades.Contains(nodObs.OBS_GradeS.Value)))
                                        : GetSecObsFromInspection(latestInspectionIds, query => query.Where(secObs => (secObs.OBS_GradeS != null) && grades.Contains(secObs.OBS_GradeS.Value)));
                                    methodObservations.Add(GetSingleMethods(groupObs.Key), observations);
                                }
                                break;

                            case "ByServiceGrades":
                                foreach (var groupObs in groupMethodBasedOnTable)
                                {
                                    var grades = groupObs
                                        .Select(t => Convert.ToDecimal(t.Field<String>("OpCode")))
                                        .ToArray();

                                    observations = this.m_scope == "NOD"
                                        ? GetNodObsFromInspection(latestInspectionIds, query => query.Where(nodObs => (nodObs.OBS_GradeO != null) && grades.Contains(nodObs.OBS_GradeO.Value)))
                                        : GetSecObsFromInspection(latestInspectionIds, query => query.Where(secObs => (secObs.OBS_GradeO != null) && grades.Contains(secObs.OBS_GradeO.Value)));
                                    methodObservations.Add(GetSingleMethods(groupObs.Key), observations);
                                }
                                break;
                        }

                        break;
                }
            }

            return methodObservations;
        }

        /// <summary>
        /// Non-deleted observations of the given inspections, optionally narrowed by condition,
        /// which adds to the same query. A null condition returns all of them. The rows are loaded
        /// with ToList before the conversion, so ToJobPosObservationData runs in memory.
        /// </summary>
        public List<WOMMethods.JobPosObservationData> GetSecObsFromInspection(List<Guid> inspectionIds, Func<IQueryable<SECOBS>, IQueryable<SECOBS>> condition)
        {
            var secObsQuery = m_WCProject.UserDatabase.Entity.SECOBS
                .Where(x => x.OBS_Deleted == null && inspectionIds.Contains(x.OBS_Inspection_FK));

            if (condition != null)
            {
                secObsQuery = condition(secObsQuery);
            }

            return secObsQuery
                .ToList()
                .Select(obs => WOMMethods.ToJobPosObservationData(obs))
                .ToList();
        }

        /// <summary>
        /// The node counterpart of GetSecObsFromInspection, with the same filter, optional
        /// condition and in-memory conversion.
        /// </summary>
        public List<WOMMethods.JobPosObservationData> GetNodObsFromInspection(List<Guid> inspectionIds, Func<IQueryable<NODOBS>, IQueryable<NODOBS>> condition)
        {
            var secObsQuery = m_WCProject.UserDatabase.Entity.NODOBS
                .Where(x => x.OBS_Deleted == null && inspectionIds.Contains(x.OBS_Inspection_FK));

            if (condition != null)
            {
                secObsQuery = condition(secObsQuery);
            }

            return secObsQuery
                .ToList()
                .Select(obs => WOMMethods.ToJobPosObservationData(obs))
                .ToList();
        }

        /// <summary>
        /// Returns one inspection per object, its latest, and nothing for objects without
        /// non-deleted inspections. Sorting by object id puts each object's inspections together,
        /// newest first, so the first row after a change of object id is that object's latest. For
        /// example, object X with a newer and an older inspection and object Y with one give
        /// X-newer, X-older, Y, which yields X-newer and Y.
        /// </summary>
        public List<Guid> GetLatestInspectionsFromMainObjects(Boolean isNode)
        {
            var latestInspectionIds = new List<Guid>();

            var lastObjectId = Guid.Empty;

            if (isNode)
            {
                // The object id is ordered as a string only to keep each object's rows together;
                // the id order itself does not matter.
                var nodes = m_WCProject.UserDatabase.Entity.NODINSP
                  .Where(ins => ins.INS_Deleted == null && m_mainObjectIds.Contains(ins.INS_Node_FK))
                  .OrderBy(ins => ins.INS_Node_FK.ToString())
                  .ThenByDescending(ins => ins.INS_StartDate.Value)
                  .ThenByDescending(ins => ins.INS_StartTime.Value)
                  .ThenByDescending(ins => ins.INS_SortOrder)
                  .Select(ins => new { ObjId = ins.INS_Node_FK, InsId = ins.INS_PK });

                foreach (var node in nodes)
                {
                    if (lastObjectId != node.ObjId)
                    {
                        latestInspectionIds.Add(node.InsId);
                        lastObjectId = node.ObjId;
                    }
                }
            }
            else // sections
            {
                var sections = m_WCProject.UserDatabase.Entity.SECINSP
                 .Where(ins => ins.INS_Deleted == null && m_mainObjectIds.Contains(ins.INS_Section_FK))
                 .OrderBy(ins => ins.INS_Section_FK.ToString())
                 .ThenByDescending(ins => ins.INS_StartDate.Value)
                 .ThenByDescending(ins => ins.INS_StartTime.Value)
                 .ThenByDescending(ins => ins.INS_SortOrder)
                 .Select(ins => new { ObjId = ins.INS_Section_FK, InsId = ins.INS_PK });

                foreach (var node in sections)
                {
                    if (lastObjectId != node.ObjId)
                    {
                        latestInspectionIds.Add(node.InsId);
                        lastObjectId = node.ObjId;
                    }
                }
            }
            return latestInspectionIds;
        }

        /// <summary>
        /// Commits the pending grid edit before reading the tables, shows a 0 to 100 progress bar
        /// and runs the planning. Any exception is reported with its message instead of being
        /// thrown further. The bar is hidden in every case.
        /// </summary>
        private void RunMassPlanning(JOB job, JOBVAR jobVar)
        {
            try
            {
                this.grdMain.UpdateData();

                barProgress.Maximum = 100;
                barProgress.Minimum = 0;
                barProgress.Value = 0;
                barProgress.Visible = true;
                this.Refresh();

                var methodObservations = GetMethodObservations();

                WOMMethods.DoMassplanning(
                    m_WCProject.UserDatabase.Entity,
                    job,
                    jobVar.JV_PK,
                    methodObservations,
                    this.WOMMethods_WOMActionProgress);

                VXMessageBox.Show(
                    Translation.Msg(CLASS_NAME, "RunMassPlanning_Finished", "Massplanning finished"),
                    TORLATIXCommon.Application.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                VXMessageBox.Show(
                    Translation.Msg(CLASS_NAME, "RunMassPlanning_Failed", "Massplanning failed:\r\n{0}", ex.Message),
                    TORLATIXCommon.Application.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                barProgress.Visible = false;
                this.Refresh();
            }
        }

        /// <summary>
        /// The planning call runs on the UI thread, so the bar is repainted here by hand. A percent
        /// outside 0 to 100 makes ProgressBar.Value throw, and RunMassPlanning reports that as a
        /// failure.
        /// </summary>
        private void WOMMethods_WOMActionProgress(WOMMethods.WOMActionTypes womActionType, int percent, bool finished)
        {
            barProgress.Value = percent;
            barProgress.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// System dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return at once, so handlers are removed and controls disposed a
            // single time.
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;
            if (disposing)
            {
                // These two handlers were attached in InitializeComponent rather than
                // InitializeEventHandlers, yet are removed here as well.
                cmdViewByServiceGrade.Click -= cmdViewByServiceGrade_Click;
                cmdViewByStructuralGrade.Click -= cmdViewByStructuralGrade_Click;
                this.Shown -= Form_Shown;
                cmdViewGroup.Click -= cmdViewGroup_Click;
                cmdViewDetail.Click -= cmdViewDetail_Click;
                cmdViewSectionGeneral.Click -= cmdViewSectionGeneral_Click;
                grdMain.KeyUp -= grdMain_KeyUp;
                grdMain.BeforeCellListDropDown -= grdMain_BeforeCellListDropDown;
                cmdAlt1.Click -= cmdAltX_Click;
                cmdAlt2.Click -= cmdAltX_Click;
                cmdAlt3.Click -= cmdAltX_Click;
                cmdOk.Click -= cmdOk_Click;
                cboJob.SelectedIndexChanged -= cboJob_SelectedIndexChanged;

                this.grdMain.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the overview grid and lists the job positions the active form reports for its
        /// current object. The positions are loaded and then grouped in memory by a label of item
        /// number, position and first text. Three positions with item "10", position "A" and text
        /// "T" become one row "10 (A) T" with amount 3. Groups follow item number order because the
        /// sort comes before grouping.
        /// </summary>
        private void cmdOverview_Click(object sender, EventArgs e)
        {
            this.SwitchActiveGrid(grdOverview);
            var jobPosPks = WCProject.CurrentProject.GetActiveForm().CurrentMainObjectJobPosIds().ToList();
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var positions = context.JOBPOS.Where(t => jobPosPks.Contains(t.POS_PK));
                var overviewData = (from t in positions.Select(x => new { x.POS_PK, x.POS_ItemNo, x.POS_Position, x.POS_Text1 })
                                   .ToArray()
                                    orderby t.POS_ItemNo
                                    group t by t.POS_ItemNo + " (" + t.POS_Position + ") " + t.POS_Text1 into g
                                    select new OverviewItem
                                    {
                                        Method = g.Key,
                                        Amount = g.Count(),
                                        Positions = g.Select(x => x.POS_PK
                                    ).ToList()
                                    }).ToList();
                 grdOverview.DataSource = overviewData;
            });
            // The Delete column, added at the end of this block, marks that the layout is already
            // set up, so captions and the button column are added only once.
            if (!grdOverview.DisplayLayout.Bands[0].Columns.Exists("Delete"))
            {
                grdOverview.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                grdOverview.DisplayLayout.Bands[0].Columns["Method"].Header.Caption = Translation.Txt(CLASS_NAME, "CmdOverviewMethodColumn", "Method");
                grdOverview.DisplayLayout.Bands[0].Columns["Method"].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                grdOverview.DisplayLayout.Bands[0].Columns["Method"].Width = 70;
                grdOverview.DisplayLayout.Bands[0].Columns["Amount"].Header.Caption = Translation.Txt(CLASS_NAME, "CmdOverviewCountColumn", "Amount");
                grdOverview.DisplayLayout.Bands[0].Columns["Amount"].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
                grdOverview.DisplayLayout.Bands[0].Columns["Amount"].Width = 10;
                grdOverview.DisplayLayout.Bands[0].Columns["Amount"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                var deleteColumn = grdOverview.DisplayLayout.Bands[0].Columns.Add("Delete");
                deleteColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
                deleteColumn.Header.Caption = Translation.Txt(CLASS_NAME, "CmdOverviewDeleteColumn", "Delete");
                deleteColumn.CellAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("Delete");
                deleteColumn.CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                deleteColumn.CellButtonAppearance.Image = deleteColumn.CellAppearance.Image;
                deleteColumn.CellButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                deleteColumn.Width = 20;
            }
        }

        /// <summary>
        /// Deletes a whole overview row after a question whose default button is No. It loads the
        /// positions listed in the row's hidden Positions, marks them deleted, saves, and removes
        /// the row from the bound list. The form is disabled while this runs.
        /// </summary>
        private void OnGridOverviewClickCellButton(object sender, CellEventArgs e)
        {
            String method = (String)e.Cell.Row.GetCellValue("Method");
            int count = (int)e.Cell.Row.GetCellValue("Amount");
            if (VXMessageBox.Show
            (
                Translation.Msg(CLASS_NAME, "OverviewDeleteConfirm", "Are you sure you want to delete {0} positions of method \"{1}\"", count, method),
                TORLATIXCommon.Application.Title,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2
            ) == DialogResult.Yes)
            {
                this.Enabled = false;
                this.Refresh();
                var overviewItem = ((OverviewItem)e.Cell.Row.ListObject);
                var jobPoss = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBPOS.Where(t => overviewItem.Positions.Contains(t.POS_PK)).ToArray());
                WCProject.CurrentProject.MarkDeletedAndSave(jobPoss);
                ((List<OverviewItem>)this.grdOverview.DataSource).Remove(overviewItem);
                this.grdOverview.Refresh();

                this.Enabled = true;
            }
        }

        /// <summary>
        /// Both grids fill the same panel, so one is shown and the other hidden; nothing changes
        /// when the requested grid is already visible.
        /// </summary>
        private void SwitchActiveGrid(UltraGrid gridToActivate)
        {
            if (!gridToActivate.Visible)
            {
                if (gridToActivate == this.grdMain && !this.grdMain.Visible)
                {
                    this.grdOverview.Visible = false;
                    this.grdMain.Visible = true;
                    return;
                }
                else if (gridToActivate == this.grdOverview && !this.grdOverview.Visible)
                {
                    this.grdMain.Visible = false;
                    this.grdOverview.Visible = true;
                    return;
                }
            }
        }

        /// <summary>
        /// One overview row: a label, how many positions share it, and their keys; Positions is
        /// hidden from the grid but used by the Delete button.
        /// </summary>
        private class OverviewItem
        {
            public String Method { get; set; }
            public int Amount { get; set; }

            [Browsable(false)]
            public List<Guid> Positions { get; set; }
        }
    }
}
