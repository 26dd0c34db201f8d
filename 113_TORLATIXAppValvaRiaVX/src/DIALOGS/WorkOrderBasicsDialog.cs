/*
 * Lets the user edit the workgroups and workprocesses of the local meta database. Workgroups are
 * linked to operators and equipment, and workprocesses are linked to workgroups for the job
 * selected in the main form. The constructor first synchronizes the local and global meta
 * databases, then seeds the current job's process-group links from the local relations if the job
 * has none. Form_Load copies active rows into two DataTables bound to the grids and creates one
 * helper per row, keyed by primary key; the check lists edit each helper's lists and a grid delete
 * sets its flag. SaveAllAndSynchronize runs on every tab change and when closing with OK: it
 * applies the helpers to the entity contexts, rebuilds the local workgroup-workprocess relations
 * from the job's links, commits both databases and pushes the collected changes to the global meta
 * database. Duplicate names are recorded as column errors on the DataTables, and those errors
 * block tab changes, saving and closing with OK.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Class for Workgroup and Workprocess basics view.
    /// </summary>
    public class WorkOrderBasicsDialog : Form
    {
        /// <summary>
        /// Scope passed to every Translation lookup in this form, so each caption and message key
        /// is resolved within this class's entries.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderBasicsDialog";
        /// <summary>
        /// Column names shared by the workgroup and workprocess DataTables; the PK column is hidden
        /// in both grids and ties each row to its helper in the dictionaries below.
        /// </summary>
        private const string COLUMN_NAME = "Name";
        private const string COLUMN_PK = "PK";
        private const string COLUMN_DESCRIPTION = "Description";

        /// <summary>
        /// User database of the current project; it holds the JOB rows and the JOBGPX rows that
        /// link workprocesses to workgroups per job.
        /// </summary>
        private readonly UserDatabase m_userDatabase;
        /// <summary>
        /// Local meta database of the same project; it holds the WORKGROUP, WORKPROC, OPERATOR and
        /// EQUIPMENT rows and the WGEQX, WGOPX and WGWPX relation rows edited here.
        /// </summary>
        private readonly MetaDatabase m_localMetaDatabase;

        /// <summary>
        /// Runs the two automatic synchronizations in the constructor, between the project and the
        /// global meta database.
        /// </summary>
        private readonly LOGIC.MetaCommonObjectsSynchronizer m_synchronizer;

        /// <summary>
        /// Used at commit time: it collects changed local objects before the commit and writes them
        /// to the global meta database after it.
        /// </summary>
        private readonly LOGIC.WorkOrderBasicsSynchronizer m_basicsSynchronizer;

        /// <summary>
        /// Set while grdWorkgroup_RowEnter sets check marks from the helper, so
        /// CheckLists_ItemCheck does not route those programmatic changes back into the helper as
        /// user edits.
        /// </summary>
        private bool m_loadAssignedWorkgroupItems;
        /// <summary>
        /// Helper of the workgroup row the user is on; null when the new-row line is entered, and
        /// the target of every operator or equipment check change.
        /// </summary>
        private WorkgroupHelper m_currentWorkgroupHelper;
        /// <summary>
        /// Bound to grdWorkgroup and created in Form_Load; its rows carry PK, Name and Description
        /// and are the source of names and descriptions at save time.
        /// </summary>
        private DataTable m_tblWorkgroups;

        /// <summary>
        /// Same role as m_loadAssignedWorkgroupItems, for the workgroup check list on the
        /// workprocess tab.
        /// </summary>
        private bool m_loadAssignedWorkprocessItems;
        /// <summary>
        /// Helper of the current workprocess row; null on the new-row line.
        /// </summary>
        private WorkprocessHelper m_currentWorkprocessHelper;
        /// <summary>
        /// Bound to grdWorkprocess, with the same three columns as m_tblWorkgroups.
        /// </summary>
        private DataTable m_tblWorkprocesses;

        /// <summary>
        /// One helper per workgroup grid row, keyed by the row's PK value; entries come from
        /// Form_Load or grdWorkgroup_CellEndEdit and are re-keyed when a save revives a deleted
        /// workgroup.
        /// </summary>
        private Dictionary<Guid, WorkgroupHelper> m_workgroupHelpers = new Dictionary<Guid, WorkgroupHelper>();
        /// <summary>
        /// One helper per workprocess grid row, keyed and filled the same way as the workgroup
        /// helpers.
        /// </summary>
        private Dictionary<Guid, WorkprocessHelper> m_workprocessHelpers = new Dictionary<Guid, WorkprocessHelper>();

        private IContainer components;
        private Panel pnlTop;
        private Panel pnlBottom;
        private Panel pnlContent;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter grdMainExcelExporter;
        private Panel panel1;
        private ButtonCancel buttonCancel1;
        private ButtonOK buttonOK1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox3;
        private DataGridView grdWorkgroup;
        private GroupBox groupBox2;
        private CheckedListBox lstEquipments;
        private GroupBox groupBox1;
        private CheckedListBox lstOperators;
        private TabPage tabPage2;
        private GroupBox groupBox4;
        private DataGridView grdWorkprocess;
        private GroupBox groupBox5;
        private CheckedListBox lstWorkgroups;

        /// <summary>
        /// Synchronize Meta Database to Global Meta Database
        /// </summary>
        public static void SyncOnly()
        {
            // Building the form is enough to run the constructor's synchronization and job
            // seeding; the using block disposes it without it ever being shown.
            using (WorkOrderBasicsDialog form = new WorkOrderBasicsDialog())
            {
                //close it immediately
                form.Close();
            }
        }

        /// <summary>
        /// Constructor for Meta and Workorder Metaitems View.
        /// Loads and synchronizes the allowed Metaitems of the local database with the global database.
        /// </summary>
        public WorkOrderBasicsDialog()
        {
            InitializeComponent();
            // Skipping this block keeps the database access and synchronization out of design-time
            // construction.
            if (!DesignMode)
            {
                InitializeLanguage();
                // Both buttons show only their images; OK is created disabled in
                // InitializeComponent and is enabled here.
                buttonOK1.Text = string.Empty;
                buttonCancel1.Text = string.Empty;
                buttonOK1.Enabled = true;
                buttonCancel1.Enabled = true;

                m_userDatabase = WCProject.CurrentProject.UserDatabase;
                m_localMetaDatabase = WCProject.CurrentProject.UserDatabase.MetaDatabase;
                // One global meta database instance is shared by both synchronizers.
                MetaDatabase globalMetaDatabase = GetGlobalMeta();
                m_basicsSynchronizer = new LOGIC.WorkOrderBasicsSynchronizer(m_localMetaDatabase, globalMetaDatabase);
                m_synchronizer = new LOGIC.MetaCommonObjectsSynchronizer(WCProject.CurrentProject, globalMetaDatabase);

                // Global-to-local runs before local-to-global, and job seeding runs last so it
                // copies the WGWPX relations as they stand after both synchronizations.
                AutoSyncGlobalToLocalMeta();
                AutoSyncLocalMetaToGlobal();

                AssignProcGroupToNewJob();
            }
        }

        /// <summary>
        /// Gives the current job one JOBGPX row for each WGWPX relation in the local meta database,
        /// copying the workprocess and workgroup names and references with sort order 1, and
        /// commits the user database at once.
        /// </summary>
        private void AssignProcGroupToNewJob()
        {
            // If no JOB row has the key from GetJobPk, which is Guid.Empty when no job is
            // selected, the method returns without changes.
            Guid jobPk = GetJobPk();
            JOB currentJob = m_userDatabase.Entity.JOB.Where(t=>t.JOB_PK == jobPk).FirstOrDefault();
            if (currentJob == null)
            {
                return;
            }

            // The count has no JGPX_Deleted filter, so any link row for the job, marked deleted or
            // not, stops the seeding.
            if (m_userDatabase.Entity.JOBGPX.Where(t => t.JGPX_Job_FK == currentJob.JOB_PK).Count() > 0)
            {
                return;
            }
            foreach (WGWPX relObj in m_localMetaDatabase.Entity.WGWPX)
            {
                JOBGPX tmpJobGpx = JOBGPX.CreateJOBGPX(Guid.NewGuid(), currentJob.JOB_PK);
                tmpJobGpx.JGPX_WorkProc = relObj.WWX_WorkProc;
                tmpJobGpx.JGPX_WorkProc_REF = relObj.WWX_WorkProc_REF;
                tmpJobGpx.JGPX_WorkGroup = relObj.WWX_WorkGroup;
                tmpJobGpx.JGPX_WorkGroup_REF = relObj.WWX_WorkGroup_REF;
                tmpJobGpx.JGPX_SortOrder = 1;
                tmpJobGpx.JGPX_TimeStamp = DateTime.Now;

                m_userDatabase.Entity.JOBGPX.AddObject(tmpJobGpx);
            }
            // This commit happens in the constructor, whether or not the dialog is later confirmed
            // or cancelled.
            m_userDatabase.Commit(true);
        }

        private void InitializeLanguage()
        {
            // Each lookup passes this class's scope, a key and the English text that appears in
            // the call.
            Text = Translation.Txt(CLASS_NAME, "Caption", "Work Order - Basics");

            groupBox1.Text = Translation.Txt(CLASS_NAME, "GroupBoxOperators", "Operators");
            groupBox2.Text = Translation.Txt(CLASS_NAME, "GroupBoxEquipments", "Equipments");
            groupBox3.Text = Translation.Txt(CLASS_NAME, "GroupBoxWorkgroups", "Workgroups");
            groupBox4.Text = Translation.Txt(CLASS_NAME, "GroupBoxWorkprocesses", "Workprocesses");
            // The second-tab group box and both tab captions reuse the texts already looked up, so
            // each string is translated once.
            groupBox5.Text = groupBox3.Text;
            tabPage1.Text = groupBox3.Text;
            tabPage2.Text = groupBox4.Text;
        }

        /// <summary>
        /// Stages workgroup changes in the local meta context without committing them. Each helper
        /// falls into one case: flagged for deletion, new with no entity yet, or existing, where
        /// the name, description and operator and equipment links are updated. Names and
        /// descriptions come from m_tblWorkgroups and assignments from the helper lists.
        /// </summary>
        private void SaveChangesForGroupsTab()
        {
            //we are not allowed to change collection while iterate throught it
            var helperList = new List<WorkgroupHelper>();
            helperList.AddRange(m_workgroupHelpers.Values);
            foreach (var wrkgrpHelper in helperList)
            {
                //if wrkgrpHelper.Workgroup is null then the user added new or wasn't allowed to delete (global db)
                if (wrkgrpHelper.Delete)
                {
                    // A deleted row no longer exists in m_tblWorkgroups, so this branch must come
                    // before any row lookup below; it only needs the helper's entity.
                    if (wrkgrpHelper.Workgroup != null)
                    {
                        //user deleted the row and the workgroup was allowed to delete
                        m_localMetaDatabase.Delete(wrkgrpHelper.Workgroup);
                    }

                    //whether it is or not neccessary delete it from dictionary, because next time it will be reloaded from db with actual data
                    m_workgroupHelpers.Remove(wrkgrpHelper.PrimaryKey);
                    continue;
                }

                //new or changed values exist
                if (wrkgrpHelper.Workgroup == null)
                {
                    //add new
                    try
                    {
                        // First throws when no table row carries the helper's key; the catch then
                        // leaves the helper without an entity and skips it, so a later save tries
                        // again.
                        DataRow newRow = m_tblWorkgroups.AsEnumerable().First(t => t.Field<Guid>(COLUMN_PK) == wrkgrpHelper.PrimaryKey);
                        wrkgrpHelper.Workgroup = new WORKGROUP();
                        // New workgroups get the fixed type value set here, and
                        // AddOrUpdateWorkGroup writes the same value on a revived entity.
                        wrkgrpHelper.Workgroup.WG_Type = "UKN";
                        wrkgrpHelper.Workgroup.WG_PK = newRow.Field<Guid>(COLUMN_PK);
                        wrkgrpHelper.Workgroup.WG_TimeStamp = DateTime.Now;
                        if (newRow[COLUMN_NAME] != DBNull.Value)
                        {
                            wrkgrpHelper.Workgroup.WG_Key = newRow.Field<string>(COLUMN_NAME);
                        }
                        if (newRow[COLUMN_DESCRIPTION] != DBNull.Value)
                        {
                            wrkgrpHelper.Workgroup.WG_Description = newRow.Field<string>(COLUMN_DESCRIPTION);
                        }
                        else
                        {
                            // An empty description cell is stored as the placeholder
                            // "Description...", while an empty name cell leaves WG_Key unset.
                            wrkgrpHelper.Workgroup.WG_Description = "Description...";
                        }
                    }
                    catch
                    {
                        wrkgrpHelper.Workgroup = null;
                        continue;
                    }

                    //addence for metegl0007
                    wrkgrpHelper.Workgroup = AddOrUpdateWorkGroup(wrkgrpHelper.Workgroup);
                    if (wrkgrpHelper.PrimaryKey != wrkgrpHelper.Workgroup.WG_PK)
                    {
                        m_tblWorkgroups.AsEnumerable().First(t => t.Field<Guid>(COLUMN_PK) == wrkgrpHelper.PrimaryKey).SetField(COLUMN_PK, wrkgrpHelper.Workgroup.WG_PK);
                        m_workgroupHelpers.Remove(wrkgrpHelper.PrimaryKey);
                        m_workgroupHelpers[wrkgrpHelper.Workgroup.WG_PK] = wrkgrpHelper;
                    }
                    wrkgrpHelper.PrimaryKey = wrkgrpHelper.Workgroup.WG_PK;

                    // For a new workgroup, every assigned equipment and operator becomes a new
                    // relation row pointing at the final primary key, each with sort order 1.
                    foreach (EQUIPMENT itemEquipment in wrkgrpHelper.AllEquipments)
                    {
                        WGEQX tmpWgEqx = WGEQX.CreateWGEQX(Guid.NewGuid(), wrkgrpHelper.PrimaryKey, itemEquipment.EQ_PK);
                        tmpWgEqx.WGEQX_SortOrder = 1;
                        tmpWgEqx.WGEQX_TimeStamp = DateTime.Now;
                        m_localMetaDatabase.Entity.WGEQX.AddObject(tmpWgEqx);
                    }
                    foreach (OPERATOR itemOperator in wrkgrpHelper.AllOperators)
                    {
                        WGOPX tmpWgOpx = WGOPX.CreateWGOPX(Guid.NewGuid(), wrkgrpHelper.PrimaryKey, itemOperator.OP_PK);
                        tmpWgOpx.WGOPX_SortOrder = 1;
                        tmpWgOpx.WGOPX_TimeStamp = DateTime.Now;
                        m_localMetaDatabase.Entity.WGOPX.AddObject(tmpWgOpx);
                    }
                    continue;
                }

                #region changes exist

                // Existing helpers are matched to their table row through the same PK that
                // Form_Load wrote into it.
                DataRow changedRow = m_tblWorkgroups.AsEnumerable().First(t => t.Field<Guid>(COLUMN_PK) == wrkgrpHelper.PrimaryKey);

                //just change existing values
                if (changedRow[COLUMN_NAME] != DBNull.Value && (string)changedRow[COLUMN_NAME] != wrkgrpHelper.Workgroup.WG_Key)
                {
                    wrkgrpHelper.Workgroup.WG_Key = changedRow.Field<string>(COLUMN_NAME);
                }
                if (changedRow[COLUMN_DESCRIPTION] != DBNull.Value && (string)changedRow[COLUMN_DESCRIPTION] != wrkgrpHelper.Workgroup.WG_Description)
                {
                    wrkgrpHelper.Workgroup.WG_Description = changedRow.Field<string>(COLUMN_DESCRIPTION);
                }
                //update workgroup equipments and operators
                if (!wrkgrpHelper.Workgroup.WGEQX.IsLoaded)
                {
                    wrkgrpHelper.Workgroup.WGEQX.Load();
                }

                //find Equipments wrkgroup relations wich are no longer used with this wrkgroup, Delete the relation
                foreach (var equipmentRel in wrkgrpHelper.Workgroup.WGEQX.ToList())
                {
                    if (!wrkgrpHelper.AllEquipments.Any(t => t.EQ_PK == equipmentRel.WGEQX_Equipment_FK))
                    {
                        m_localMetaDatabase.Entity.WGEQX.DeleteObject(equipmentRel);
                    }
                }
                //find Wrkgroup equipments wich are not written to the workgroup, save the relation
                foreach (var equipment in wrkgrpHelper.AllEquipments)
                {
                    if (!wrkgrpHelper.Workgroup.WGEQX.Any(t => t.WGEQX_Equipment_FK == equipment.EQ_PK))
                    {
                        WGEQX tmpWgEqx = WGEQX.CreateWGEQX(Guid.NewGuid(), wrkgrpHelper.PrimaryKey, equipment.EQ_PK);
                        tmpWgEqx.WGEQX_SortOrder = 1;
                        tmpWgEqx.WGEQX_TimeStamp = DateTime.Now;
                        m_localMetaDatabase.Entity.WGEQX.AddObject(tmpWgEqx);
                    }
                }

                //same like equipment for the operators
                if (!wrkgrpHelper.Workgroup.WGOPX.IsLoaded)
                {
                    wrkgrpHelper.Workgroup.WGOPX.Load();
                }

                //find Operators wrkgroup relations wich are no longer used with this wrkgroup, Delete the relation
                foreach (var operatorRel in wrkgrpHelper.Workgroup.WGOPX.ToList())
                {
                    if (!wrkgrpHelper.AllOperators.Any(t => t.OP_PK == operatorRel.WGOPX_Operator_FK))
                    {
                        m_localMetaDatabase.Entity.WGOPX.DeleteObject(operatorRel);
                    }
                }
                //find Wrkgroup operators wich are not written to the workgroup, save the relation
                foreach (var xOperator in wrkgrpHelper.AllOperators)
                {
                    if (!wrkgrpHelper.Workgroup.WGOPX.Any(t => t.WGOPX_Operator_FK == xOperator.OP_PK))
                    {
                        WGOPX tmpWgOpx = WGOPX.CreateWGOPX(Guid.NewGuid(), wrkgrpHelper.PrimaryKey, xOperator.OP_PK);
                        tmpWgOpx.WGOPX_SortOrder = 1;
                        tmpWgOpx.WGOPX_TimeStamp = DateTime.Now;
                        m_localMetaDatabase.Entity.WGOPX.AddObject(tmpWgOpx);
                    }
                }

                #endregion changes exist
            }
        }

        /// <summary>
        /// Makes the local WGWPX relations mirror the current job's active JOBGPX links by mark and
        /// sweep. Every relation is marked with one timestamp; each job link then clears the mark
        /// on its matching relation or creates a new one; relations still marked are deleted.
        /// Changes are only staged, and the final commit comes later.
        /// </summary>
        private void SaveChangesForProcessGroupRelation()
        {
            // Captured once, so the equality tests further down recognise exactly the marks set in
            // this call.
            var delTime = DateTime.Now;
            //should be save first before jobrelations are get otherwise the change of the last session will be undone
            m_userDatabase.Commit(true);
            Guid jobPk = GetJobPk();

            // The marks are set on the tracked entities only; nothing is written until a later
            // commit.
            foreach (var relToDel in m_localMetaDatabase.Entity.WGWPX.ToList())
            {
                relToDel.WWX_Deleted = delTime;
            }

            // Keys of every local workgroup and workprocess, deleted or not, used to decide
            // whether a missing relation may be created.
            var AccessableGp = m_localMetaDatabase.Entity.WORKGROUP.Select(r=>r.WG_PK).ToList();
            var AccessablePc = m_localMetaDatabase.Entity.WORKPROC.Select(r => r.WP_PK).ToList();
            // Only this job's links that are not marked deleted take part.
            foreach (var jobRel in m_userDatabase.Entity.JOBGPX.Where(t => t.JGPX_Job_FK == jobPk && t.JGPX_Deleted == null).ToList())
            {
                // A job link matches a relation when both its workprocess and its workgroup
                // references are equal.
                WGWPX relation = m_localMetaDatabase.Entity.WGWPX.Where(t => t.WWX_WorkProc_REF == jobRel.JGPX_WorkProc_REF && t.WWX_WorkGroup_REF == jobRel.JGPX_WorkGroup_REF).FirstOrDefault();
                if (relation == null)
                {
                    //it's not allowed to synchronize element if don't exist pk
                    if (AccessableGp.Contains((Guid)jobRel.JGPX_WorkGroup_REF) && AccessablePc.Contains((Guid)jobRel.JGPX_WorkProc_REF))
                    {
                        WGWPX relation2 = new WGWPX();
                        relation2.WWX_PK = Guid.NewGuid();
                        relation2.WWX_TimeStamp = DateTime.Now;
                        relation2.WWX_SortOrder = 1;
                        relation2.WWX_WorkProc_REF = jobRel.JGPX_WorkProc_REF;
                        relation2.WWX_WorkGroup_REF = jobRel.JGPX_WorkGroup_REF;
                        relation2.WWX_WorkProc = jobRel.JGPX_WorkProc;
                        relation2.WWX_WorkGroup = jobRel.JGPX_WorkGroup;
                        m_localMetaDatabase.Entity.WGWPX.AddObject(relation2);
                    }
                }
                else
                {
                    // The relation is still in use, so the temporary mark is removed and the
                    // entity is set back to Unchanged. This stops it from staying a pending update
                    // just because of the mark.
                    if (relation.WWX_Deleted == delTime)
                    {
                        relation.WWX_Deleted = null;
                        m_localMetaDatabase.Entity.ObjectStateManager.ChangeObjectState(relation, System.Data.Entity.EntityState.Unchanged);
                    }
                    else
                    {
                        // A relation whose mark is already gone was matched by an earlier job link
                        // with the same pair in this loop.
                        relation.WWX_Deleted = null;
                    }
                }
            }

            // Deletes each relation that this query returns with the marker value of this call.
            foreach (var relToDel in m_localMetaDatabase.Entity.WGWPX.Where(t => t.WWX_Deleted == delTime).ToList())
            {
                m_localMetaDatabase.Entity.WGWPX.DeleteObject(relToDel);
            }
        }
        
        /// <summary>
        /// Reads the job behind the main form's current job node: a JOBVAR tag gives its job
        /// foreign key, a JOB tag gives its own key, and any other tag or none gives Guid.Empty.
        /// </summary>
        private Guid GetJobPk()
        {
            Guid jobPk = Guid.Empty;

            Object objCurrSel = Super.TheMainForm.WorkOrderCurrentJob.Tag;
            if (objCurrSel is JOBVAR)
            {
                JOBVAR jv = (JOBVAR)objCurrSel;
                jobPk = (Guid)jv.JV_Job_FK;
            }
            else if (objCurrSel is JOB)
            {
                JOB job = (JOB)objCurrSel;
                jobPk = job.JOB_PK;
            }

            return jobPk;
        }

        /// <summary>
        /// Stages workprocess changes like SaveChangesForGroupsTab does. The workprocess entities
        /// live in the local meta database, but their workgroup links are JOBGPX rows in the user
        /// database, created for the current job.
        /// </summary>
        private void SaveChangesForWorkprocessesTab()
        {
            Guid jobPk = GetJobPk();
            // A copy is enumerated because new workprocesses can be re-keyed in the dictionary
            // inside the loop.
            foreach (var wrkgrpHelper in m_workprocessHelpers.Values.ToList())
            {
                //if wrkgrpHelper.Workprocess is null then the user added new or wasn't allowed to delete (global db)
                if (wrkgrpHelper.Delete)
                {
                    // As with workgroups, deleted rows are gone from the table, so this branch
                    // comes before any row lookup.
                    if (wrkgrpHelper.Workprocess != null)
                    {
                        //user deleted the row and the workprocess was allowed to delete
                        m_localMetaDatabase.Delete(wrkgrpHelper.Workprocess);
                    }

                    continue;
                }
                if (wrkgrpHelper.Workprocess == null)
                {
                    //add new
                    try
                    {
                        // Same lookup-and-skip pattern as for new workgroups: if no row has the
                        // helper's key, the helper keeps no entity and is retried on the next
                        // save.
                        DataRow newRow = m_tblWorkprocesses.AsEnumerable().First(t => t.Field<Guid>(COLUMN_PK) == wrkgrpHelper.PrimaryKey);
                        wrkgrpHelper.Workprocess = new WORKPROC();
                        wrkgrpHelper.Workprocess.WP_PK = newRow.Field<Guid>(COLUMN_PK);
                        wrkgrpHelper.Workprocess.WP_TimeStamp = DateTime.Now;
                        if (newRow[COLUMN_NAME] != DBNull.Value)
                        {
                            wrkgrpHelper.Workprocess.WP_Key = newRow.Field<string>(COLUMN_NAME);
                        }
                        if (newRow[COLUMN_DESCRIPTION] != DBNull.Value)
                        {
                            wrkgrpHelper.Workprocess.WP_Description = newRow.Field<string>(COLUMN_DESCRIPTION);
                        }
                        else
                        {
                            wrkgrpHelper.Workprocess.WP_Description = "Description...";
                        }
                    }
                    catch
                    {
                        wrkgrpHelper.Workprocess = null;
                        continue;
                    }

                    //addence for metegl0007
                    wrkgrpHelper.Workprocess = AddOrUpdateWorkProcess(wrkgrpHelper.Workprocess);
                    if (wrkgrpHelper.PrimaryKey != wrkgrpHelper.Workprocess.WP_PK)
                    {
                        m_tblWorkprocesses.AsEnumerable().First(t => t.Field<Guid>(COLUMN_PK) == wrkgrpHelper.PrimaryKey).SetField(COLUMN_PK, wrkgrpHelper.Workprocess.WP_PK);
                        m_workprocessHelpers.Remove(wrkgrpHelper.PrimaryKey);
                        m_workprocessHelpers[wrkgrpHelper.Workprocess.WP_PK] = wrkgrpHelper;
                    }
                    wrkgrpHelper.PrimaryKey = wrkgrpHelper.Workprocess.WP_PK;

                    // Each workgroup checked for a new workprocess becomes a JOBGPX row for the
                    // job from GetJobPk, carrying the names and references of both sides and sort
                    // order 1.
                    foreach (WORKGROUP itemWorkgroup in wrkgrpHelper.AllWorkgroups)
                    {
                        JOBGPX tmpJobGpx = JOBGPX.CreateJOBGPX(Guid.NewGuid(), jobPk);
                        tmpJobGpx.JGPX_WorkProc = wrkgrpHelper.Name;
                        tmpJobGpx.JGPX_WorkProc_REF = wrkgrpHelper.PrimaryKey;
                        tmpJobGpx.JGPX_WorkGroup = itemWorkgroup.WG_Key;
                        tmpJobGpx.JGPX_WorkGroup_REF = itemWorkgroup.WG_PK;
                        tmpJobGpx.JGPX_SortOrder = 1;
                        tmpJobGpx.JGPX_TimeStamp = DateTime.Now;
                        m_userDatabase.Entity.JOBGPX.AddObject(tmpJobGpx);
                    }
                    continue;
                }

                #region changes exist

                // Existing workprocesses are found in the table by the key that Form_Load wrote.
                DataRow changedRow = m_tblWorkprocesses.AsEnumerable().First(t => t.Field<Guid>(COLUMN_PK) == wrkgrpHelper.PrimaryKey);

                //just change existing values
                if (changedRow[COLUMN_NAME] != DBNull.Value && (string)changedRow[COLUMN_NAME] != wrkgrpHelper.Workprocess.WP_Key)
                {
                    wrkgrpHelper.Workprocess.WP_Key = changedRow.Field<string>(COLUMN_NAME);
                }
                if (changedRow[COLUMN_DESCRIPTION] != DBNull.Value && (string)changedRow[COLUMN_DESCRIPTION] != wrkgrpHelper.Workprocess.WP_Description)
                {
                    wrkgrpHelper.Workprocess.WP_Description = changedRow.Field<string>(COLUMN_DESCRIPTION);
                }
                //update workgprocess workgroups
                List<JOBGPX> relevantJobGpx = m_userDatabase.Entity.JOBGPX.Where(t => t.JGPX_WorkProc_REF == wrkgrpHelper.PrimaryKey).ToList();

                //find Workgroups wrkprocess relations wich are no longer used with this workprocess, Delete the relation
                foreach (var workgroupRel in relevantJobGpx)
                {
                    // Same two-pass comparison as for workgroup equipment: links to workgroups
                    // that are no longer checked are deleted, then each checked workgroup with no
                    // link gets a new one.
                    if (!wrkgrpHelper.AllWorkgroups.Any(t => t.WG_PK == workgroupRel.JGPX_WorkGroup_REF))
                    {
                        m_userDatabase.Entity.JOBGPX.DeleteObject(workgroupRel);
                    }
                }
                //find Workgroups wich are not written to the workprocess, save the relation
                foreach (var workgroup in wrkgrpHelper.AllWorkgroups)
                {
                    // All is true for an empty list too, so a workprocess with no links yet gets
                    // one row per checked workgroup.
                    if (relevantJobGpx.All(t => t.JGPX_WorkGroup_REF != workgroup.WG_PK))
                    {
                        JOBGPX tmpJobGpx = JOBGPX.CreateJOBGPX(Guid.NewGuid(), jobPk);
                        tmpJobGpx.JGPX_WorkProc = wrkgrpHelper.Name;
                        tmpJobGpx.JGPX_WorkProc_REF = wrkgrpHelper.PrimaryKey;
                        tmpJobGpx.JGPX_WorkGroup = workgroup.WG_Key;
                        tmpJobGpx.JGPX_WorkGroup_REF = workgroup.WG_PK;
                        tmpJobGpx.JGPX_SortOrder = 1;
                        tmpJobGpx.JGPX_TimeStamp = DateTime.Now;
                        m_userDatabase.Entity.JOBGPX.AddObject(tmpJobGpx);
                    }
                }

                #endregion changes exist
            }
        }

        /// <summary>
        /// Before a new workgroup is added, looks for a soft-deleted one (WG_Deleted set) with the
        /// same key. If one is found, its deletion mark is cleared, the type, timestamp, key and
        /// description are copied onto it, and it is returned while the passed entity stays
        /// unattached. Otherwise the passed entity is added and returned. Callers compare the
        /// returned key with their own to detect the swap.
        /// </summary>
        private WORKGROUP AddOrUpdateWorkGroup(WORKGROUP workgroup)
        {
            WORKGROUP itemWorkgroup = m_localMetaDatabase.Entity.WORKGROUP.FirstOrDefault(w => w.WG_Deleted != null && w.WG_Key == workgroup.WG_Key);
            if (itemWorkgroup == null)
            {
                m_localMetaDatabase.Entity.WORKGROUP.AddObject(workgroup);
                return workgroup;
            }

            //reactivate the deleted workgroup with the same name
            itemWorkgroup.WG_Deleted = null;
            // The chained assignment sets the fixed type on both objects.
            itemWorkgroup.WG_Type = workgroup.WG_Type = "UKN";
            itemWorkgroup.WG_TimeStamp = workgroup.WG_TimeStamp;
            itemWorkgroup.WG_Key = workgroup.WG_Key;
            itemWorkgroup.WG_Description = workgroup.WG_Description;
            return itemWorkgroup;
        }

        /// <summary>
        /// Same revive-or-add rule for workprocesses, matched on WP_Key among rows with WP_Deleted
        /// set; no type field is copied.
        /// </summary>
        private WORKPROC AddOrUpdateWorkProcess(WORKPROC workprocess)
        {
            WORKPROC itemWorkprocess = m_localMetaDatabase.Entity.WORKPROC.FirstOrDefault(w => w.WP_Deleted != null && w.WP_Key == workprocess.WP_Key);
            if (itemWorkprocess == null)
            {
                m_localMetaDatabase.Entity.WORKPROC.AddObject(workprocess);
                return workprocess;
            }

            //reactivate the deleted workprocess with the same name
            itemWorkprocess.WP_Deleted = null;
            itemWorkprocess.WP_TimeStamp = workprocess.WP_TimeStamp;
            itemWorkprocess.WP_Key = workprocess.WP_Key;
            itemWorkprocess.WP_Description = workprocess.WP_Description;
            return itemWorkprocess;
        }

        /// <summary>
        /// Fills the workgroup tab, then the workprocess tab, then sets the check marks for the
        /// first rows. Only rows not marked deleted are shown, sorted by key, except operators,
        /// which are sorted by OP_Name1.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            #region Load Workgroup Data

            //create and load datatable
            m_tblWorkgroups = new DataTable();
            m_tblWorkgroups.Columns.Add(COLUMN_PK, typeof(Guid));
            m_tblWorkgroups.Columns.Add(COLUMN_NAME, typeof(string));
            m_tblWorkgroups.Columns.Add(COLUMN_DESCRIPTION, typeof(string));

            var allWrkGpPk = new List<Guid>();
            // Each active workgroup yields one table row and one helper under the same key, which
            // later lets RowEnter, the delete handler and the save find the helper from a grid
            // row.
            foreach (var workgroup in m_localMetaDatabase.Entity.WORKGROUP.Where(t => t.WG_Deleted == null).OrderBy(t => t.WG_Key).ToList())
            {
                DataRow workgroupRow = m_tblWorkgroups.NewRow();
                workgroupRow.SetField(COLUMN_PK, workgroup.WG_PK);
                workgroupRow.SetField(COLUMN_NAME, workgroup.WG_Key);
                workgroupRow.SetField(COLUMN_DESCRIPTION, workgroup.WG_Description);
                m_tblWorkgroups.Rows.Add(workgroupRow);

                //initialize helper
                var workgroupHelper = new WorkgroupHelper(workgroup);
                m_workgroupHelpers.Add(workgroup.WG_PK, workgroupHelper);
                allWrkGpPk.Add(workgroup.WG_PK);
            }

            //load all workgroup operators and equipments
            LoadWorkgroupOperatorsAndEquipments(allWrkGpPk);

            grdWorkgroup.DataSource = m_tblWorkgroups;
            grdWorkgroup.Columns[COLUMN_PK].Visible = false;
            grdWorkgroup.Columns[COLUMN_NAME].HeaderText = Translation.Txt(CLASS_NAME, "GridWorkgroupColName", COLUMN_NAME);
            // Each visible column starts at half the grid's width.
            grdWorkgroup.Columns[COLUMN_NAME].Width = grdWorkgroup.Width/2;
            grdWorkgroup.Columns[COLUMN_DESCRIPTION].HeaderText = Translation.Txt(CLASS_NAME, "GridWorkgroupColDescription", COLUMN_DESCRIPTION);
            grdWorkgroup.Columns[COLUMN_DESCRIPTION].Width = grdWorkgroup.Width/2;

            //check lists
            foreach (var itemOperator in m_localMetaDatabase.Entity.OPERATOR.Where(t => t.OP_Deleted == null).OrderBy(t => t.OP_Name1).ToList())
            {
                // The list holds the entity objects themselves. RowEnter finds them in the helper
                // lists through Contains, which works because the list and the helpers get their
                // entities from the same context, which returns one instance per key.
                lstOperators.Items.Add(itemOperator);
            }
            //Equipments
            foreach (var itemEquipment in m_localMetaDatabase.Entity.EQUIPMENT.Where(t => t.EQ_Deleted == null).OrderBy(t => t.EQ_Key).ToList())
            {
                lstEquipments.Items.Add(itemEquipment);
            }

            #endregion Load Workgroup Data
            #region Load Workprocess Data

            Form_Load_Workprocess();

            #endregion Load Workprocess Data

            //update selected items in the check lists
            UpdateSelectedOperatorsAndEquipments();
            UpdateSelectedGroups();

            //not cached data have to check duplicities otherwise all date would be lost within save changes process
            m_tblWorkgroups.ColumnChanging += OnTblWorkgroupsOnColumnChanging;
        }

        /// <summary>
        /// Runs before a cell value is committed. For the Name column it looks up active workgroups
        /// with the proposed key in the database, then sets the row's column error or clears it
        /// with an empty text. Example: typing "Paint" while an active "Paint" exists sets the
        /// error, and ThereAreErrors returns true until the name is changed to an unused one.
        /// </summary>
        private void OnTblWorkgroupsOnColumnChanging(object o, DataColumnChangeEventArgs args)
        {
            if (args.Column.ColumnName != COLUMN_NAME) return;

            var proposalValue = (string) args.ProposedValue;
            var found = m_localMetaDatabase.Entity.WORKGROUP.Any(w => w.WG_Key == proposalValue && w.WG_Deleted == null);
            var errorText = found ? Translation.Txt(CLASS_NAME, "ErrorNameIsAlreadyUsed", "Name is already used.") : "";
            args.Row.SetColumnError(COLUMN_NAME, errorText);
        }

        /// <summary>
        /// Uses the first selected workprocess row, or row 0, and replays the RowEnter handler for
        /// it; the handler reads only the row index, not the sender.
        /// </summary>
        private void UpdateSelectedGroups()
        {
            //current row
            int selectedIndex = grdWorkprocess.RowCount == 0 ?
                0 : grdWorkprocess.SelectedRows.Count == 0 ?
                0 : grdWorkprocess.SelectedRows[0].Index;
            grdWorkprocess_RowEnter(grdWorkprocess.Rows[0], new DataGridViewCellEventArgs(0, selectedIndex));
        }

        /// <summary>
        /// With an empty workgroup grid there is no row to replay and the check lists keep their
        /// current state.
        /// </summary>
        private void UpdateSelectedOperatorsAndEquipments()
        {
            //check if some workgroup exist
            if (grdWorkgroup.RowCount == 0)
            {
                return;
            }
            // Always replays row 0, whichever row is selected.
            grdWorkgroup_RowEnter(grdWorkgroup.Rows[0], new DataGridViewCellEventArgs(0, 0));
        }

        /// <summary>
        /// Builds and binds the workprocess table and its helpers the same way Form_Load does for
        /// workgroups, then fills this tab's workgroup check list with active workgroups.
        /// </summary>
        private void Form_Load_Workprocess()
        {
            #region Load Workprocess Data

            //create and load datatable
            m_tblWorkprocesses = new DataTable();
            m_tblWorkprocesses.Columns.Add(COLUMN_PK, typeof(Guid));
            m_tblWorkprocesses.Columns.Add(COLUMN_NAME, typeof(string));
            m_tblWorkprocesses.Columns.Add(COLUMN_DESCRIPTION, typeof(string));

            var allWrkPcPk = new List<Guid>();
            foreach (var workprocess in m_localMetaDatabase.Entity.WORKPROC.Where(t => t.WP_Deleted == null).OrderBy(t => t.WP_Key).ToList())
            {
                DataRow workprocessRow = m_tblWorkprocesses.NewRow();
                workprocessRow.SetField(COLUMN_PK, workprocess.WP_PK);
                workprocessRow.SetField(COLUMN_NAME, workprocess.WP_Key);
                workprocessRow.SetField(COLUMN_DESCRIPTION, workprocess.WP_Description);
                m_tblWorkprocesses.Rows.Add(workprocessRow);

                //initialize helper
                var workprocessHelper = new WorkprocessHelper(workprocess);
                m_workprocessHelpers.Add(workprocess.WP_PK, workprocessHelper);
                allWrkPcPk.Add(workprocess.WP_PK);
            }

            //load all workprocess workgroups
            LoadWorkprocessWorkgroups(allWrkPcPk);

            grdWorkprocess.DataSource = m_tblWorkprocesses;
            grdWorkprocess.AutoGenerateColumns = true;
            grdWorkprocess.Refresh();
            grdWorkprocess.Columns[COLUMN_PK].Visible = false;
            grdWorkprocess.Columns[COLUMN_NAME].HeaderText = Translation.Txt(CLASS_NAME, "GridWorkprocessColName", COLUMN_NAME);
            grdWorkprocess.Columns[COLUMN_DESCRIPTION].HeaderText = Translation.Txt(CLASS_NAME, "GridWorkprocessColDescription", COLUMN_DESCRIPTION);

            //load Workgroups
            foreach (var workgroup in m_localMetaDatabase.Entity.WORKGROUP.Where(t => t.WG_Deleted == null).OrderBy(t => t.WG_Key).ToList())
            {
                // This list is rebuilt on each tab change, so workgroups added on the first tab
                // appear here after the save that the change triggers.
                lstWorkgroups.Items.Add(workgroup);
            }

            #endregion Load Workprocess Data
            //not cached data have to check duplicities otherwise all date would be lost within save changes process
            m_tblWorkprocesses.ColumnChanging += OnTblWorkprocessesOnColumnChanging;
        }

        /// <summary>
        /// Same duplicate-name check as for workgroups, against active WORKPROC keys.
        /// </summary>
        private void OnTblWorkprocessesOnColumnChanging(object sender, DataColumnChangeEventArgs args)
        {
            if (args.Column.ColumnName != COLUMN_NAME) return;

            var proposalValue = (string)args.ProposedValue;
            var found = m_localMetaDatabase.Entity.WORKPROC.Any(w => w.WP_Key == proposalValue && w.WP_Deleted == null);
            var errorText = found ? Translation.Txt(CLASS_NAME, "ErrorNameIsAlreadyUsed", "Name is already used.") : "";
            args.Row.SetColumnError(COLUMN_NAME, errorText);
        }

        /// <summary>
        /// Loads all operators and all equipments for the specified workgroups
        /// Adds them to the workgroup helpers
        /// </summary>
        /// <param name="workgroupsPk">Workgroup primary keys</param>
        private void LoadWorkgroupOperatorsAndEquipments(List<Guid> workgroupsPk)
        {
            // Load operators -----------------------------------------------------------------------------------------

            var opWorkgroupOperators = from item in m_localMetaDatabase.Entity.WGOPX
                join itemOperator in m_localMetaDatabase.Entity.OPERATOR on item.WGOPX_Operator_FK equals
                    itemOperator.OP_PK
                where workgroupsPk.Contains(item.WGOPX_WorkGroup_FK)
                orderby item.WGOPX_WorkGroup_FK, itemOperator.OP_Key
                select new {wrkgpPk = item.WGOPX_WorkGroup_FK, itemOperator};

            // The query is ordered by workgroup key, so the rows of one workgroup arrive together
            // and its helper is looked up once per group. Example: the rows (G1,O1), (G1,O2),
            // (G2,O3) cause two lookups. Starting from Guid.Empty makes the first row trigger a
            // lookup.
            Guid lastWrkgpPk = Guid.Empty;
            WorkgroupHelper lastWrkgpHelper = null;
            foreach (var wrkgpItem in opWorkgroupOperators)
            {
                if (wrkgpItem.wrkgpPk != lastWrkgpPk)
                {
                    lastWrkgpPk = wrkgpItem.wrkgpPk;
                    // Every key here passed the workgroupsPk filter, and each of those keys has a
                    // helper, so the indexer finds one.
                    lastWrkgpHelper = m_workgroupHelpers[wrkgpItem.wrkgpPk];
                }

                // AssignOperator ignores an operator already in the list, so duplicate relation
                // rows add it only once.
                lastWrkgpHelper.AssignOperator(wrkgpItem.itemOperator);
            }

            // Load equipments ----------------------------------------------------------------------------------------
            var eqWorkgroups =
                from item in m_localMetaDatabase.Entity.WGEQX
                join itemEquipment in m_localMetaDatabase.Entity.EQUIPMENT on item.WGEQX_Equipment_FK equals
                    itemEquipment.EQ_PK
                where workgroupsPk.Contains(item.WGEQX_WorkGroup_FK)
                orderby item.WGEQX_WorkGroup_FK, itemEquipment.EQ_Key
                select new {wrkgpPk = item.WGEQX_WorkGroup_FK, itemEquipment};

            // Reset so the equipment pass starts its own grouping.
            lastWrkgpPk = Guid.Empty;
            lastWrkgpHelper = null;
            foreach (var wrkgpItem in eqWorkgroups)
            {
                if (wrkgpItem.wrkgpPk != lastWrkgpPk)
                {
                    lastWrkgpPk = wrkgpItem.wrkgpPk;
                    lastWrkgpHelper = m_workgroupHelpers[wrkgpItem.wrkgpPk];
                }

                lastWrkgpHelper.AssignEquipment(wrkgpItem.itemEquipment);
            }
        }

        /// <summary>
        /// Loads all workgroups for specified workprocesses
        /// Adds them to the workprocess helpers
        /// </summary>
        /// <param name="workprocessesPk">Workprocess primary keys</param>
        private void LoadWorkprocessWorkgroups(List<Guid> workprocessesPk)
        {
            // Load workgroups ----------------------------------------------------------------------------------------
            WORKGROUP[] workgroups = m_localMetaDatabase.Entity.WORKGROUP.ToArray();
            // JOBGPX rows come from the user database and WORKGROUP rows from the local meta
            // database, so both are read into arrays and joined in memory. Only links whose
            // workprocess reference is among the given keys are kept, and the workgroups include
            // deleted ones.
            var wrkPrWorkgroups = from item in m_userDatabase.Entity.JOBGPX.ToArray()
                                  join itemWorkgroup in workgroups on item.JGPX_WorkGroup_REF equals itemWorkgroup.WG_PK
                                  where item.JGPX_WorkProc_REF != null && workprocessesPk.Contains((Guid)item.JGPX_WorkProc_REF)
                                  orderby item.JGPX_WorkProc_REF, itemWorkgroup.WG_Key
                                  select new { wrkgpPk = (Guid)item.JGPX_WorkProc_REF, itemWorkgroup };

            // Grouped the same way as in LoadWorkgroupOperatorsAndEquipments, here by workprocess
            // reference.
            Guid lastWrkPcPk = Guid.Empty;
            WorkprocessHelper lastWrkPcHelper = null;
            foreach (var wrkgpItem in wrkPrWorkgroups)
            {
                if (wrkgpItem.wrkgpPk != lastWrkPcPk)
                {
                    lastWrkPcPk = wrkgpItem.wrkgpPk;
                    lastWrkPcHelper = m_workprocessHelpers[wrkgpItem.wrkgpPk];
                }

                // These workgroup instances come from the same context as the items of
                // lstWorkgroups, so RowEnter can find them there.
                lastWrkPcHelper.AssignWorkgroup(wrkgpItem.itemWorkgroup);
            }
        }

        /// <summary>
        /// Saves all changes and close the form
        /// or if validation was unseccessfull it just shows the error message and let the dialog open
        /// </summary>
        private void Form_FromClosing(object sender, FormClosingEventArgs e)
        {
            // Any result other than OK closes without saving here; changes saved by earlier tab
            // switches are already committed.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            //stops the form closing
            if (ThereAreErrors())
            {
                ShowMessageCorrectData();
                e.Cancel = true;
                return;
            }

            //save all changes
            SaveAllAndSynchronize();
        }

        /// <summary>
        /// UserDeletingRow event, only changes the flag, actual processing is made on closing time
        /// </summary>
        private void grdWorkgroup_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The flag goes on the helper looked up by the key of the row being deleted.
            if (e.Row != null && e.Row.DataBoundItem != null && e.Row.DataBoundItem is DataRowView)
            {
                WorkgroupHelper deletedHelper;
                // The key is read as nullable because a new row may not have one yet; such a row
                // has no helper and nothing is flagged. The deletion itself is staged only later,
                // in SaveChangesForGroupsTab.
                Guid? deletedKey = ((DataRowView)e.Row.DataBoundItem).Row.Field<Guid?>(COLUMN_PK);
                if (deletedKey != null && m_workgroupHelpers.TryGetValue(deletedKey.Value, out deletedHelper))
                {
                    deletedHelper.Delete = true;
                }
            }
        }

        /// <summary>
        /// UserDeletingRow event, only changes the flag, actual processing is made on closing time
        /// </summary>
        private void grdWorkprocess_DeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // As with workgroups, the helper of the row being deleted is flagged and the actual
            // delete happens at save time.
            if (e.Row != null && e.Row.DataBoundItem != null && e.Row.DataBoundItem is DataRowView)
            {
                WorkprocessHelper deletedHelper;
                Guid? deletedKey = ((DataRowView)e.Row.DataBoundItem).Row.Field<Guid?>(COLUMN_PK);
                if (deletedKey != null && m_workprocessHelpers.TryGetValue(deletedKey.Value, out deletedHelper))
                {
                    deletedHelper.Delete = true;
                }
            }
        }

        /// <summary>
        /// Save details in the grid when leaving the grid
        /// </summary>
        private void grdWorkgroup_Leave(object sender, EventArgs e)
        {
            // Runs only when the current row holds edits that are not yet committed.
            if (grdWorkgroup.IsCurrentRowDirty)
            {
                grdWorkgroup.Update();
            }
        }

        /// <summary>
        /// Save details in the grid when leaving the grid
        /// </summary>
        private void grdWorkprocess_Leave(object sender, EventArgs e)
        {
            if (grdWorkprocess.IsCurrentRowDirty)
            {
                grdWorkprocess.Update();
            }
        }

        /// <summary>
        /// Selection changed - update details
        /// </summary>
        private void grdWorkgroup_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //added this for gui testing - just to not continue, it's not produktive-code
            if (e.RowIndex < 0)
            {
                return;
            }

            //if user's got here clicking on new value or workgroups = 0 then don't continue
            if (e.RowIndex + 1 > grdWorkgroup.Rows.Count || grdWorkgroup.Rows[e.RowIndex].DataBoundItem == null)
            {
                lstEquipments.Enabled = false;
                lstOperators.Enabled = false;
                //clear selection
                m_currentWorkgroupHelper = null;
                return;
            }
            else
            {
                lstEquipments.Enabled = true;
                lstOperators.Enabled = true;
            }

            //get the current workgroup helper - simply get primary key from current row
            DataRow currRow = ((DataRowView)grdWorkgroup.Rows[e.RowIndex].DataBoundItem).Row;
            var primaryKey = currRow.Field<Guid>(COLUMN_PK);
            m_currentWorkgroupHelper = m_workgroupHelpers[primaryKey];

            //load all assigned items to the operator checked list
            m_loadAssignedWorkgroupItems = true;
            for (int i = 0; i < lstOperators.Items.Count; i++)
            {
                // Contains on the helper lists finds the same entity instances that fill the check
                // lists.
                bool checkValue = m_currentWorkgroupHelper.AllOperators.Contains(lstOperators.Items[i] as OPERATOR);
                lstOperators.SetItemChecked(i, checkValue);
            }
            for (int i = 0; i < lstEquipments.Items.Count; i++)
            {
                bool checkValue = m_currentWorkgroupHelper.AllEquipments.Contains(lstEquipments.Items[i] as EQUIPMENT);
                lstEquipments.SetItemChecked(i, checkValue);
            }
            m_loadAssignedWorkgroupItems = false;
        }

        /// <summary>
        /// Workprocess row entered - load workgroups
        /// </summary>
        private void grdWorkprocess_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //added this for gui testing - just to not continue, it's not produktive-code
            if (e.RowIndex < 0)
            {
                return;
            }

            //if user's got here clicking on new value or workgroups = 0 then don't continue
            if (e.RowIndex + 1 > grdWorkprocess.Rows.Count || grdWorkprocess.Rows[e.RowIndex].DataBoundItem == null)
            {
                // As on the workgroup tab, the check list is disabled on the new-row line so no
                // check change lacks a helper.
                lstWorkgroups.Enabled = false;
                //clear selection
                m_currentWorkprocessHelper = null;
                return;
            }
            else
            {
                lstWorkgroups.Enabled = true;
            }

            //get the current workprocess helper - simply get primary key from current row
            DataRow currRow = ((DataRowView)grdWorkprocess.Rows[e.RowIndex].DataBoundItem).Row;
            var primaryKey = currRow.Field<Guid>(COLUMN_PK);
            m_currentWorkprocessHelper = m_workprocessHelpers[primaryKey];

            //load all assigned items to the workgroup checked list
            m_loadAssignedWorkprocessItems = true;
            for (int i = 0; i < lstWorkgroups.Items.Count; i++)
            {
                bool checkValue = m_currentWorkprocessHelper.AllWorkgroups.Contains(lstWorkgroups.Items[i] as WORKGROUP);
                lstWorkgroups.SetItemChecked(i, checkValue);
            }
            m_loadAssignedWorkprocessItems = false;
        }

        /// <summary>
        /// Check Lists - item Checked
        /// </summary>
        private void CheckLists_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Ignores check changes made by RowEnter while it copies a helper's assignments into
            // the lists.
            if (m_loadAssignedWorkgroupItems)
            {
                return;
            }

            // One handler serves both lists; the sender decides whether an operator or an
            // equipment is assigned.
            if (sender == lstOperators)
            {
                // ItemCheck fires before the item's state changes, so the new state is read from
                // e.NewValue, not from the list.
                if (e.NewValue == CheckState.Checked)
                {
                    m_currentWorkgroupHelper.AssignOperator(lstOperators.Items[e.Index] as OPERATOR);
                }
                else
                {
                    m_currentWorkgroupHelper.DeAssignOperator(lstOperators.Items[e.Index] as OPERATOR);
                }
            }
            else if (sender == lstEquipments)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    m_currentWorkgroupHelper.AssignEquipment(lstEquipments.Items[e.Index] as EQUIPMENT);
                }
                else
                {
                    m_currentWorkgroupHelper.DeAssignEquipment(lstEquipments.Items[e.Index] as EQUIPMENT);
                }
            }
        }

        /// <summary>
        /// Workprocess check lists - item Checked
        /// </summary>
        private void CheckListsWorkprocess_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Uses its own flag, set by grdWorkprocess_RowEnter.
            if (m_loadAssignedWorkprocessItems)
            {
                return;
            }

            if (sender == lstWorkgroups)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    m_currentWorkprocessHelper.AssignWorkgroup(lstWorkgroups.Items[e.Index] as WORKGROUP);
                }
                else
                {
                    m_currentWorkprocessHelper.DeAssignWorkgroup(lstWorkgroups.Items[e.Index] as WORKGROUP);
                }
            }
        }

        /// <summary>
        /// User is changing active tab page
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            //stops the tab change
            if (ThereAreErrors())
            {
                ShowMessageCorrectData();
                e.Cancel = true;
                return;
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Focus moves to the grid of the tab just shown.
            if (tabControl1.SelectedIndex == 1)
            {
                grdWorkprocess.Focus();
            }
            else
            {
                grdWorkgroup.Focus();
            }
            // Each tab switch that gets here saves and commits both databases and pushes the
            // changes to the global meta database, so a later Cancel does not undo them.
            SaveAllAndSynchronize();
            // The list is rebuilt from the context after the save, so it reflects workgroups
            // added, renamed or deleted on the first tab; UpdateSelectedGroups then restores its
            // check marks.
            lstWorkgroups.Items.Clear();
            foreach (var workgroup in m_localMetaDatabase.Entity.WORKGROUP.Where(t => t.WG_Deleted == null).OrderBy(t => t.WG_Key).ToList())
            {
                lstWorkgroups.Items.Add(workgroup);
            }

            UpdateSelectedGroups();
        }

        /// <summary>
        /// The order matters. Workgroup and workprocess changes are staged first. The relation step
        /// then commits the user database, so the job links written by the workprocess step are
        /// stored before it reads them. The final step commits both databases and synchronizes.
        /// </summary>
        private void SaveAllAndSynchronize()
        {
            // Also guards the call from tabControl_SelectedIndexChanged; when errors exist,
            // nothing is staged or committed.
            if (ThereAreErrors())
            {
                ShowMessageCorrectData();
                return;
            }
            //changes to workgroups first
            SaveChangesForGroupsTab();

            //changes to workprocesses
            SaveChangesForWorkprocessesTab();

            //save the relation between the groups and workprocesses for this job
            SaveChangesForProcessGroupRelation();

            //store it all into db
            CommitChangesAndSynchronizeToGlobalDatabase();
        }

        /// <summary>
        /// Shows the warning used whenever name errors block a tab change, a save or closing with
        /// OK.
        /// </summary>
        private static void ShowMessageCorrectData()
        {
            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ErrorCorrectData", "Correct the errors before saving data, please."),
                            TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Checks if are some problems with data for example duplication of names
        /// </summary>
        private bool ThereAreErrors()
        {
            // HasErrors is true while any row has a column error set by the ColumnChanging
            // handlers. Both tables exist only after Form_Load, so this check needs the form to be
            // loaded.
            return m_tblWorkgroups.HasErrors || m_tblWorkprocesses.HasErrors;
        }

        /// <summary>
        /// 1. Save changes to local database.
        /// 2. Synchronize all changes we've made to Global MetaDatabase.
        /// </summary>
        private void CommitChangesAndSynchronizeToGlobalDatabase()
        {
            //first find all updated/inserted objects within the user/local DB so we can sync them to globalDb later
            var objToSync = m_basicsSynchronizer.FindObjectsToSynchronize();

            //commiting changes to local and user DB
            m_localMetaDatabase.Commit(true);
            m_userDatabase.Commit(true);

            //Now we have everything in the Database so we can synchronize everything to the GlobalDb
            m_basicsSynchronizer.SynchronizeObjectsToGlobalMeta(objToSync);
        }

        /// <summary>
        /// 1. Synchronize User MetaDatabase(Global 2 Local) without own objects.
        /// </summary>
        private void AutoSyncGlobalToLocalMeta()
        {
            //synchronizuje lokalni meta databazi s globalni metadatabazi
            m_synchronizer.AutoSyncGlobalToLocalMeta();
        }

        /// <summary>
        /// 1. Synchronize User MetaDatabase(Local 2 Global).
        /// </summary>
        private void AutoSyncLocalMetaToGlobal()
        {
            // The finally block closes the loading box even when the synchronization throws.
            try
            {
                LoadingBoxGateway.Show(WCProject.MainForm, Translation.Txt(CLASS_NAME, "SynchronizingLabel", "Synchronizing"), 0);
                //synchronizuje globalni databazi s lokalni metadatabazi
                m_synchronizer.AutoSyncLocalMetaToGlobal();
            }
            finally
            {
                LoadingBoxGateway.Close();
            }
        }

        private MetaDatabase GetGlobalMeta()
        {
            // Called once from the constructor; the instance it opens is shared by both
            // synchronizers.
            return new MetaDatabase(LOGIC.DataConnectorProvider.GetGlobalMetaConnector(), false);
        }

        /// <summary>
        /// CellEndEdit was made within grid - we have to check and initialize collection
        ///     if it wasn't original loaded row but a new added
        /// </summary>
        private void grdWorkgroup_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Handles only cell edits on a row newly added in the grid; loaded rows already have a
            // key and a helper.
            var row = grdWorkgroup.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (row == null)
            {
                return;
            }
            if (!row.IsNew)
            {
                return;
            }

            // A new row has no key until its first finished cell edit; later edits on the same row
            // find the key and change nothing.
            var primaryKey = grdWorkgroup.Rows[e.RowIndex].Cells[COLUMN_PK].Value.ToGuid();
            if (primaryKey == null)
            {
                //add to the system db and initialize datatable with keys
                var key = Guid.NewGuid();
                // The generated key is written into the row and used for the helper, so the row
                // lookups, the delete flag and the save all use the same key. A save may later
                // replace it with the key of a revived entity.
                row.Row.SetField(COLUMN_PK, key);

                //new workgroup eg for operator and equipments assigments - just initialize
                var newWrkgrpHelper = new WorkgroupHelper();
                newWrkgrpHelper.PrimaryKey = key;
                m_workgroupHelpers.Add(key, newWrkgrpHelper);
                m_currentWorkgroupHelper = newWrkgrpHelper;
                // Replays RowEnter so the check lists become enabled for the new row and show its
                // empty assignments.
                grdWorkgroup_RowEnter(sender, e);
            }
        }

        /// <summary>
        /// CellEndEdit was made within grid - we have to check and 
        ///     initialize collection if it wasn't original loaded row but a new added
        /// </summary>
        private void grdWorkprocess_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var row = grdWorkprocess.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (row == null)
            {
                return;
            }
            if (!row.IsNew)
            {
                return;
            }

            var primaryKey = grdWorkprocess.Rows[e.RowIndex].Cells[COLUMN_PK].Value.ToGuid();
            if (primaryKey == null)
            {
                //add to the system db and initialize datatable with keys
                var key = Guid.NewGuid();
                row.Row.SetField(COLUMN_PK, key);

                //new workprocess eg for workgroup operator and equipments assigments - just initialize
                var newWrkpHelper = new WorkprocessHelper();
                newWrkpHelper.PrimaryKey = key;
                m_workprocessHelpers.Add(key, newWrkpHelper);
                m_currentWorkprocessHelper = newWrkpHelper;
                grdWorkprocess_RowEnter(sender, e);
            }
        }

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the components container also disposes the Excel exporter that was created
            // with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler of this form: grid CellEndEdit,
        /// RowEnter, UserDeletingRow and Leave, check list ItemCheck, tab Selecting and
        /// SelectedIndexChanged, and the form's Load and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderBasicsDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grdWorkgroup = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstEquipments = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstOperators = new System.Windows.Forms.CheckedListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.grdWorkprocess = new System.Windows.Forms.DataGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lstWorkgroups = new System.Windows.Forms.CheckedListBox();
            this.grdMainExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkgroup)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkprocess)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(874, 8);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.panel1);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 613);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(874, 56);
            this.pnlBottom.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonCancel1);
            this.panel1.Controls.Add(this.buttonOK1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(702, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(172, 56);
            this.panel1.TabIndex = 3;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(82, 0);
            this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(78, 36);
            this.buttonCancel1.TabIndex = 6;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(4, 0);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(75, 36);
            this.buttonOK1.TabIndex = 5;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.tabControl1);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 8);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.pnlContent.Size = new System.Drawing.Size(874, 605);
            this.pnlContent.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(10, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(854, 591);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(846, 565);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grdWorkgroup);
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(476, 548);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Workgroups";
            // 
            // grdWorkgroup
            // 
            this.grdWorkgroup.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdWorkgroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdWorkgroup.Location = new System.Drawing.Point(12, 20);
            this.grdWorkgroup.Name = "grdWorkgroup";
            this.grdWorkgroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdWorkgroup.Size = new System.Drawing.Size(452, 524);
            this.grdWorkgroup.TabIndex = 0;
            this.grdWorkgroup.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdWorkgroup_CellEndEdit);
            this.grdWorkgroup.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdWorkgroup_RowEnter);
            this.grdWorkgroup.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.grdWorkgroup_UserDeletingRow);
            this.grdWorkgroup.Leave += new System.EventHandler(this.grdWorkgroup_Leave);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstEquipments);
            this.groupBox2.Location = new System.Drawing.Point(484, 288);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(352, 268);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Equipments";
            // 
            // lstEquipments
            // 
            this.lstEquipments.FormattingEnabled = true;
            this.lstEquipments.Location = new System.Drawing.Point(12, 20);
            this.lstEquipments.Name = "lstEquipments";
            this.lstEquipments.Size = new System.Drawing.Size(332, 244);
            this.lstEquipments.TabIndex = 1;
            this.lstEquipments.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckLists_ItemCheck);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstOperators);
            this.groupBox1.Location = new System.Drawing.Point(484, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 268);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Operators";
            // 
            // lstOperators
            // 
            this.lstOperators.FormattingEnabled = true;
            this.lstOperators.Location = new System.Drawing.Point(12, 20);
            this.lstOperators.Name = "lstOperators";
            this.lstOperators.Size = new System.Drawing.Size(332, 244);
            this.lstOperators.TabIndex = 0;
            this.lstOperators.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckLists_ItemCheck);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(846, 565);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.grdWorkprocess);
            this.groupBox4.Location = new System.Drawing.Point(9, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(476, 548);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Workprocesses";
            // 
            // grdWorkprocess
            // 
            this.grdWorkprocess.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdWorkprocess.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdWorkprocess.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdWorkprocess.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdWorkprocess.Location = new System.Drawing.Point(12, 20);
            this.grdWorkprocess.Name = "grdWorkprocess";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdWorkprocess.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdWorkprocess.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdWorkprocess.Size = new System.Drawing.Size(452, 524);
            this.grdWorkprocess.TabIndex = 0;
            this.grdWorkprocess.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdWorkprocess_CellEndEdit);
            this.grdWorkprocess.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdWorkprocess_RowEnter);
            this.grdWorkprocess.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.grdWorkprocess_DeletingRow);
            this.grdWorkprocess.Leave += new System.EventHandler(this.grdWorkprocess_Leave);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lstWorkgroups);
            this.groupBox5.Location = new System.Drawing.Point(485, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(352, 548);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Workgroups";
            // 
            // lstWorkgroups
            // 
            this.lstWorkgroups.FormattingEnabled = true;
            this.lstWorkgroups.Location = new System.Drawing.Point(12, 20);
            this.lstWorkgroups.Name = "lstWorkgroups";
            this.lstWorkgroups.Size = new System.Drawing.Size(332, 514);
            this.lstWorkgroups.TabIndex = 0;
            this.lstWorkgroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckListsWorkprocess_ItemCheck);
            // 
            // WorkOrderBasicsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 669);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkOrderBasicsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WorkOrderBasicsDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FromClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.pnlBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkgroup)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkprocess)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Helper Classes

        /// <summary>
        /// Buffers the edits of one workgroup row until save. It holds the entity (null for a row
        /// added in the grid until its first save), the key linking it to its table row, the delete
        /// flag, and the operator and equipment lists edited through the check lists. The save
        /// compares these lists with the stored relation rows.
        /// </summary>
        private class WorkgroupHelper
        {
            private WORKGROUP m_workgroup;

            //have to save the assigned operators and equipments, because we're allowed to work with values 
            //soon as EF is disattached from previously loaded values we cannot write WG_DestOper.Workgroup.Operators.Remove or Add
            private List<OPERATOR> m_assignedOperators = new List<OPERATOR>();

            private List<EQUIPMENT> m_assignedEquipments = new List<EQUIPMENT>();

            /// <summary>
            /// Used for rows added in the grid; the caller sets PrimaryKey, and Name and
            /// Description stay unset because the save reads them from the table row.
            /// </summary>
            public WorkgroupHelper()
            {
                m_workgroup = null;
                Delete = false;
            }

            /// <summary>
            /// Copies the key, name and description once at load; later grid edits change the table
            /// row, not these properties.
            /// </summary>
            public WorkgroupHelper(WORKGROUP workgroup)
            {
                m_workgroup = workgroup;
                Name = m_workgroup.WG_Key;
                Description = m_workgroup.WG_Description;
                PrimaryKey = m_workgroup.WG_PK;
                Delete = false;
            }

            /// <summary>
            /// Set by the save to the new or revived entity, which moves the helper into the update
            /// case on later saves.
            /// </summary>
            public WORKGROUP Workgroup
            {
                get { return m_workgroup; }
                set { m_workgroup = value; }
            }

            public string Name { get; set; }

            public string Description { get; set; }

            /// <summary>
            /// Can change during a save when a deleted workgroup with the same name is revived.
            /// </summary>
            public Guid PrimaryKey { get; set; }

            /// <summary>
            /// Set by the grid's delete handler and checked first by the save.
            /// </summary>
            public bool Delete { get; set; }

            public List<OPERATOR> AllOperators
            {
                get { return m_assignedOperators; }
            }

            public List<EQUIPMENT> AllEquipments
            {
                get { return m_assignedEquipments; }
            }

            /// <summary>
            /// Adds only when absent, so repeated relation rows or repeated checks keep a single
            /// entry.
            /// </summary>
            public void AssignOperator(OPERATOR obj)
            {
                if (!m_assignedOperators.Contains(obj))
                {
                    m_assignedOperators.Add(obj);
                }
            }

            public void AssignEquipment(EQUIPMENT obj)
            {
                if (!m_assignedEquipments.Contains(obj))
                {
                    m_assignedEquipments.Add(obj);
                }
            }

            /// <summary>
            /// Removing an item that is not assigned does nothing.
            /// </summary>
            public void DeAssignOperator(OPERATOR obj)
            {
                if (m_assignedOperators.Contains(obj))
                {
                    m_assignedOperators.Remove(obj);
                }
            }

            public void DeAssignEquipment(EQUIPMENT obj)
            {
                if (m_assignedEquipments.Contains(obj))
                {
                    m_assignedEquipments.Remove(obj);
                }
            }
        }

        /// <summary>
        /// Plays the same buffering role for one workprocess row, with a list of assigned
        /// workgroups that the save turns into JOBGPX links for the current job.
        /// </summary>
        private class WorkprocessHelper
        {
            private WORKPROC m_workproc;

            //same to workgroups
            private List<WORKGROUP> m_assignedWorkgroups = new List<WORKGROUP>();

            public WorkprocessHelper()
            {
                m_workproc = null;
                Delete = false;
            }

            /// <summary>
            /// Copies the key, name and description from the loaded entity; Name is also written
            /// into new JOBGPX rows as the workprocess name.
            /// </summary>
            public WorkprocessHelper(WORKPROC workproc)
            {
                m_workproc = workproc;
                Name = m_workproc.WP_Key;
                Description = m_workproc.WP_Description;
                PrimaryKey = m_workproc.WP_PK;
                Delete = false;
            }

            public WORKPROC Workprocess
            {
                get { return m_workproc; }
                set { m_workproc = value; }
            }

            public string Name { get; set; }

            public string Description { get; set; }

            public Guid PrimaryKey { get; set; }

            public bool Delete { get; set; }

            public List<WORKGROUP> AllWorkgroups
            {
                get { return m_assignedWorkgroups; }
            }

            /// <summary>
            /// Adds only when absent, like the workgroup helper.
            /// </summary>
            public void AssignWorkgroup(WORKGROUP obj)
            {
                if (!m_assignedWorkgroups.Contains(obj))
                {
                    m_assignedWorkgroups.Add(obj);
                }
            }

            public void DeAssignWorkgroup(WORKGROUP obj)
            {
                if (m_assignedWorkgroups.Contains(obj))
                {
                    m_assignedWorkgroups.Remove(obj);
                }
            }
        }

        #endregion Helper Classes
    }
}
