/*
 * Runs a dialog that finds, for each live section, abandoned inspections run in direction 1 and
 * direction 2 with the same INS_Type, and lets the user combine chosen pairs into one inspection.
 * FindInspectionsToMerge picks one of two searches, depending on the "show modified" box, and
 * stores (direction 1, direction 2, last combined or null) tuples. RefreshShownData turns those
 * tuples into CombineInspectionModel rows in a BindingList that the grid built in FormShown is
 * bound to. CmdOkClick merges the selected rows on a worker task against the shared context, then
 * saves, scores and closes on the UI thread. Cancel sets a flag that the worker loop checks before
 * each pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;
using Infragistics.Win;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;

namespace TORLATIX.App.ValvaRia.VX
{
    public class MultiCombineInspectionDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MultiCombineInspectionDialog";

        #region fields
        /// <summary>
        /// Every candidate pair found by the last search, not only the rows shown: Item1 has
        /// direction 1, Item2 has direction 2 and the same type, and Item3 is the section's last
        /// combined inspection in modified mode or null otherwise.
        /// </summary>
        private List<Tuple<SECINSP, SECINSP, SECINSP>> _mergableInspections;
        /// <summary>
        /// New inspections made by the current OK run. The worker task fills it and the UI
        /// continuation saves and auto-scores it, so it is recreated at the start of every run.
        /// </summary>
        private List<SECINSP> _combinedInspections;
        /// <summary>
        /// Set by Cancel during a run or by a failed merge. The worker loop checks it before each
        /// pair, and the continuation then reloads the list instead of closing.
        /// </summary>
        private bool _breakCombineProcess;
        private readonly ILogger _logger = Logger.Get<MultiCombineInspectionDialog>(VXComponent.ValvaRiaApplication);
        /// <summary>
        /// Context passed in by the caller and used for every query, merge, deletion and save here;
        /// this class never disposes it.
        /// </summary>
        private WCUSEREntities _dbContext;
        /// <summary>
        /// Rows bound to grdMain. RefreshShownData rebuilds it as a whole, and CmdOkClick reads the
        /// Sel flag and the edited length and direction from it.
        /// </summary>
        private BindingList<CombineInspectionModel> _model = new BindingList<CombineInspectionModel>();
        private IContainer components;
        private ButtonCancel cmdCancel;
        private ButtonOK cmdOk;
        private DataGridView grdMain;
        private CheckBox cbShowMostRecentInspections;
        private Panel gridAdnProgressbarPanel;
        private ProgressBar progressBar;
        private Label lblNoData;
        private CheckBox cbShowModified;
        private CheckBox cbAutoCalculateNewLength;
        private CheckBox cbMarkAbandonedInspectionsAsDeleted;
        #endregion
        /// <summary>
        /// Builds the controls, translates the captions and runs the first search at once, so
        /// candidates are known before the form is shown. A given sectionID limits that first
        /// search to one section.
        /// </summary>
        public MultiCombineInspectionDialog(WCUSEREntities dbContext, Guid? sectionID = null)
        {
            _dbContext = dbContext;
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
            Text = Translation.Txt(CLASS_NAME, "Caption", "Combine abandoned inspections");
            lblNoData.Text = Translation.Txt(CLASS_NAME, "NoInspectionFoundForCombine", "No inspections found which match search criteria");
            cbShowMostRecentInspections.Text = Translation.Txt(CLASS_NAME, "cbShowMostRecentInspections", "Show only most recent inspections");
            cbShowModified.Text = Translation.Txt(CLASS_NAME, "cbShowModified1", "Show modified inspections (changed since previous merge)");
            cbAutoCalculateNewLength.Text = Translation.Txt(CLASS_NAME, "cbAutoCalculateNewLength", "Auto-calculate new length");
            cbMarkAbandonedInspectionsAsDeleted.Text = Translation.Txt(CLASS_NAME, "cbMarkAbandonedInspectionsAsDeleted", "Mark abandoned inspections as deleted");
            // The OK and Cancel buttons are left with their images only and no text.
            cmdOk.Text = "";
            cmdCancel.Text = "";

            if (DesignMode)
                return;

            // Places the "no data" label once by hand, because the size event has not fired yet.
            GrdMain_SizeChanged(grdMain, new EventArgs());
            // Only Reset updates the label, because RefreshShownData turns off per-item events and
            // ends with one ResetBindings call.
            _model.ListChanged += (s, e) =>
            {
                if (e.ListChangedType == ListChangedType.Reset)
                    lblNoData.Visible = _model.Count == 0;
            };
            FindInspectionsToMerge(sectionID);
        }

        /// <summary>
        /// Counts all candidates from the last search, including rows the "most recent" filter
        /// hides. It is meaningful only after the constructor has run a search.
        /// </summary>
        public Boolean HasInspectionsToMerge
        {
            get
            {
                return _mergableInspections.Count > 0;
            }
        }

        /// <summary>
        /// Reruns the database search for the current mode and then rebuilds the grid rows. A null
        /// sectionID searches every section, which is how the checkbox handler and the post-cancel
        /// reload call it.
        /// </summary>
        private void FindInspectionsToMerge(Guid? sectionID = null)
        {
            // The loading box covers only the queries, not the rebuilding of the rows.
            TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Show(this);
            if (cbShowModified.Checked)
                _mergableInspections = GetModifiedAbandonedInspections(sectionID);
            else
                _mergableInspections = GetUncombinedAbandonedInspections(sectionID);
            TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Close(false);
            RefreshShownData();
        }

        /// <summary>
        /// Finds sections whose newest inspection by start date is a combined one, but where some
        /// abandoned, uncombined inspection, or one of its observations, has a timestamp later than
        /// that combined inspection. For these, it pairs the abandoned inspections again and
        /// attaches the combined inspection as Item3, so the grid can flag changes and the merge
        /// can replace it.
        /// </summary>
        private List<Tuple<SECINSP, SECINSP, SECINSP>> GetModifiedAbandonedInspections(Guid? sectionID)
        {
            var result = new List<Tuple<SECINSP, SECINSP, SECINSP>>();
            // The section filter sits inside the inspection subquery, so other sections come back
            // with no inspections and are dropped by the count check below. The grouping into
            // abandoned, combined and newest inspections runs in memory after AsEnumerable.
            var query = (from sec in _dbContext.SECTION
                         where sec.OBJ_Deleted == null
                         select new { itemInsp = (from ins in sec.SECINSP where ins.INS_Deleted == null && (sectionID == null || sec.OBJ_PK == sectionID) select ins) })
                        .AsEnumerable().Select(newSec => new
                        {
                            itemInspAbandoned = (from ins in newSec.itemInsp where ins.V_INS_Abandoned && !ins.V_INS_Combined select ins).OrderByDescending(x => x.INS_StartDate).ToList(),
                            itemInspCombined = (from ins in newSec.itemInsp where ins.V_INS_Combined select ins).ToList(),
                            itemLastInsp = newSec.itemInsp.OrderBy(t => t.INS_StartDate).LastOrDefault()
                        }).Where(item => item.itemInspAbandoned.Count() > 1);

            foreach (var itemWrapper in query)
            {
                SECINSP itemLastCombined = null;
                var abandonedInspections = itemWrapper.itemInspAbandoned.ToList();
                // A section with no combined inspection adds nothing in this mode, even if it has
                // many abandoned ones.
                if (itemWrapper.itemInspCombined.Any())
                {
                    itemLastCombined = itemWrapper.itemInspCombined.OrderBy(t => t.INS_StartDate).Last();
                    // Only the latest combined inspection counts, and only if no later inspection
                    // exists. The newest inspection is found by start date over all non-deleted
                    // inspections of the section, so any later one of any kind skips the section.
                    if (itemLastCombined == itemWrapper.itemLastInsp)
                    {
                        // A combined inspection without a timestamp is taken as the latest
                        // possible time, so no abandoned data can be later than it.
                        var lastCombinedDate = itemLastCombined.INS_TimeStamp ?? DateTime.MaxValue;
                        if (!abandonedInspections.All(t => t.INS_TimeStamp <= lastCombinedDate) ||
                            !abandonedInspections.All(t => t.SECOBS.All(obs => obs.OBS_TimeStamp <= lastCombinedDate)))
                        {
                            // Abandoned inspections that started on or before an older combined
                            // inspection are dropped as already merged. The latest combined one is
                            // skipped here because its inputs are the ones being offered again.
                            foreach (var itemCombined in itemWrapper.itemInspCombined)
                            {
                                if (itemCombined == itemLastCombined)
                                    continue;
                                if (itemCombined.INS_StartDate != null)
                                {
                                    //remove all inspection which is related to previous combination
                                    abandonedInspections.RemoveAll(t => t.INS_StartDate != null && t.INS_StartDate <= itemCombined.INS_StartDate);
                                }
                            }
                            // Every direction-1 inspection is paired with every direction-2
                            // inspection of the same type. Two direction-1 and one direction-2 of
                            // one type give two tuples, and an abandoned inspection with no
                            // direction set joins neither list.
                            var inspDir1 = abandonedInspections.Where(t => t.INS_InspectionDir.GetValueOrDefault() == 1).ToList();
                            var inspDir2 = abandonedInspections.Where(t => t.INS_InspectionDir.GetValueOrDefault() == 2).ToList();

                            foreach (var itemDir1 in inspDir1)
                            {
                                foreach (var item in inspDir2.Where(insp => insp.INS_Type == itemDir1.INS_Type))
                                {
                                    result.Add(new Tuple<SECINSP, SECINSP, SECINSP>(itemDir1, item, itemLastCombined));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds sections with at least two abandoned, not completed inspections that were not yet
        /// covered by a combination, and pairs them by direction and type, with null as Item3. Any
        /// abandoned inspection that started on or before any combined inspection of the section is
        /// left out.
        /// </summary>
        public List<Tuple<SECINSP, SECINSP, SECINSP>> GetUncombinedAbandonedInspections(Guid? sectionID)
        {
            var result = new List<Tuple<SECINSP, SECINSP, SECINSP>>();
            var query = (from sec in _dbContext.SECTION
                         where sec.OBJ_Deleted == null && (sectionID == null || sec.OBJ_PK == sectionID)
                         select new { itemInsp = (from ins in sec.SECINSP where ins.INS_Deleted == null select ins) })
                        .AsEnumerable().Select(newSec => new
                        {
                            itemInspAbandoned = (from ins in newSec.itemInsp where ins.V_INS_Abandoned && !ins.V_INS_Completed select ins).OrderByDescending(x => x.INS_StartDate).ToList(),
                            itemInspCombined = (from ins in newSec.itemInsp where ins.V_INS_Combined select ins).ToList()
                        }).Where(item => item.itemInspAbandoned.Count() > 1);

            // Sections with fewer than two abandoned inspections were already dropped by the
            // query, but pairs may still be missing when all remaining inspections share one
            // direction.
            foreach (var item in query)
            {
                var abandonedInspections = item.itemInspAbandoned.ToList();
                if (item.itemInspCombined.Any())
                {
                    // Removing at or before every combined start date is the same as cutting at
                    // the newest one. With combined inspections that started at times A < B, only
                    // abandoned inspections that started after B remain.
                    foreach (var itemCombined in item.itemInspCombined)
                    {
                        if (itemCombined.INS_StartDate != null)
                        {
                            abandonedInspections.RemoveAll(t => t.INS_StartDate != null && t.INS_StartDate <= itemCombined.INS_StartDate);
                        }
                    }
                }
                var inspDir1 = abandonedInspections.Where(t => t.INS_InspectionDir.GetValueOrDefault() == 1).ToList();
                var inspDir2 = abandonedInspections.Where(t => t.INS_InspectionDir.GetValueOrDefault() == 2).ToList();

                foreach (var itemDir1 in inspDir1)
                {
                    foreach (var itemDIr2 in inspDir2.Where(insp => insp.INS_Type == itemDir1.INS_Type))
                    {
                        result.Add(new Tuple<SECINSP, SECINSP, SECINSP>(itemDir1, itemDIr2, null));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the grid rows from _mergableInspections. Checkbox state and edited lengths or
        /// directions are lost, because every row is created anew and the checkboxes also call it.
        /// </summary>
        private void RefreshShownData()
        {
            // Loads the node keys at both ends of every candidate section in one query, so each
            // row can show its upper and lower node without a query of its own.
            IEnumerable<Guid> sectionIds = _mergableInspections.Select((x, y) => x.Item1.INS_Section_FK).Distinct();
            Dictionary<Guid, string> nodes = (from section in (_dbContext.SECTION as IQueryable<SECTION>)
                                              from node in _dbContext.NODE
                                              where sectionIds.Contains(section.OBJ_PK) && (section.OBJ_FromNode_REF == node.OBJ_PK || section.OBJ_ToNode_REF == node.OBJ_PK)
                                              select new { NodeId = node.OBJ_PK, NodeKey = node.OBJ_Key }).Distinct().ToDictionary(x => x.NodeId, y => y.NodeKey);
            List<Tuple<SECINSP, SECINSP, SECINSP>> shownList;
            if (cbShowMostRecentInspections.Checked)
            {
                // Keeps one pair per section: the one whose direction-1 inspection started last,
                // and among those, the one whose direction-2 inspection started last.
                shownList = _mergableInspections.GroupBy(x => x.Item1.INS_Section_FK).Select(x => x.OrderByDescending(y => y.Item1.INS_StartDate).ThenByDescending(y => y.Item2.INS_StartDate).First()).ToList();
            }
            else
            {
                shownList = _mergableInspections;
            }
            _model.RaiseListChangedEvents = false;
            _model.Clear();
            // Node keys not found in the map stay null and show as empty cells. The sequence is
            // lazy and is built while it is added to the list below.
            var models = shownList.Select(item =>
            {
                nodes.TryGetValue(item.Item1.SECTION.OBJ_FromNode_REF ?? Guid.Empty, out string fromNodeKey);
                nodes.TryGetValue(item.Item1.SECTION.OBJ_ToNode_REF ?? Guid.Empty, out string toNodeKey);
                return new CombineInspectionModel(item, fromNodeKey, toNodeKey, cbAutoCalculateNewLength.Checked);
            }).OrderBy(x=>x.Section);
            // The modified filter on rows applies only together with "most recent". Without it,
            // every pair is listed and the modified cells are only colored.
            if (cbShowModified.Checked && cbShowMostRecentInspections.Checked)
            {
                models.ForEach(item =>
                {
                    if (item.InspectionDir1Modified || item.InspectionDir2Modified)
                    {
                        _model.Add(item);
                    }
                });
            }
            else
            {
                models.ForEach(item => _model.Add(item));
            }
            _model.RaiseListChangedEvents = true;
            // Raises the single Reset event that updates the "no data" label and the grid.
            _model.ResetBindings();
            grdMain.ClearSelection();
        }

        /// <summary>
        /// Merges every selected row. The UI is locked first, the merges run on a worker task, and
        /// the continuation on the UI thread saves, scores and either closes the dialog or reopens
        /// it for another try.
        /// </summary>
        private void CmdOkClick(object sender, EventArgs e)
        {
            cmdOk.Enabled = false;
            grdMain.Enabled = false;
            cbShowMostRecentInspections.Enabled = false;
            cbShowModified.Enabled = false;
            cbAutoCalculateNewLength.Enabled = false;
            cbMarkAbandonedInspectionsAsDeleted.Enabled = false;
            _breakCombineProcess = false;
            // The OK button carries DialogResult.OK, which would close the form after this
            // handler. Resetting it keeps the dialog open until the continuation decides.
            this.DialogResult = DialogResult.None;

            progressBar.Visible = true;
            var inspectionsToMerge = _model.Where(t => t.Sel).ToList();
            inspectionsToMerge.ForEach(item =>
            {
                // Runs the length check on the UI thread with this form as owner, before any
                // merging starts.
                InspectionService.CheckInspectedLength(this, item.Inspection1);
                InspectionService.CheckInspectedLength(this, item.Inspection2);
            });
            progressBar.Value = 0;
            progressBar.Maximum = inspectionsToMerge.Count;
            _combinedInspections = new List<SECINSP>();
            Exception mergeError = null;
            // Merging runs off the UI thread against the shared context, and saving happens
            // afterwards on the UI thread. An exception stops the loop and is reported, but the
            // pairs already merged are still saved below.
            Task.Factory.StartNew(() =>
            {
                //use project they same used during normal combin process instead of session project which is in fact not needed for combining
                WCProject project = WCProject.CurrentProject;
                try
                {
                    InspectionService inspectionService = new InspectionService(project);
                    foreach (var item in inspectionsToMerge)
                    {
                        if (_breakCombineProcess)
                            break;
                        // In modified mode, the section's newest inspection is deleted first if it
                        // is a combined one, so the new combination replaces it instead of being
                        // added beside it.
                        if (cbShowModified.Checked)
                        {
                            RemoveLastCombinedInspection(item.Inspection1.INS_Section_FK);
                        }
                        SECINSP newInspection;
                        // The inspection whose direction matches the chosen target direction goes
                        // first to CombineAbandonedInspections. With target 2 and InspectionDir1 =
                        // 1, Inspection2 is passed first. An empty new length is passed as 0.
                        if (item.InspectionDir1 == item.TargetInspectionDir)
                            newInspection = inspectionService.CombineAbandonedInspections(item.Inspection1, item.Inspection2, _dbContext, item.InspectedLengthNew ?? 0, false);
                        else
                            newInspection = inspectionService.CombineAbandonedInspections(item.Inspection2, item.Inspection1, _dbContext, item.InspectedLengthNew ?? 0, false);
                        // Both source inspections and the media of their observations are marked
                        // deleted with one shared time. This only changes the context and is
                        // written by the save in the continuation.
                        if (cbMarkAbandonedInspectionsAsDeleted.Checked)
                        {
                            var deletedDateTime = DateTime.Now;
                            item.Inspection1.SECOBS.ForEach(obs => obs.SECOBSMM.ForEach(media => media.OMM_Deleted = deletedDateTime));
                            item.Inspection2.SECOBS.ForEach(obs => obs.SECOBSMM.ForEach(media => media.OMM_Deleted = deletedDateTime));
                            _dbContext.MarkDeleted(item.Inspection1);
                            _dbContext.MarkDeleted(item.Inspection2);
                        }
                        _combinedInspections.Add(newInspection);
                        // The progress bar belongs to the UI thread, so it is set through Invoke,
                        // using the count of finished merges.
                        Invoke(new Action(() => progressBar.Value = _combinedInspections.Count));
                    }
                }
                catch (Exception ex)
                {
                    mergeError = ex;
                    _logger.Exception(ex, "Error during merging of abandoned inspections");
                }
            }
            ).ContinueWith(r =>
            {
                try
                {
                    // The video prompt is switched off during the save and scoring, and the
                    // finally block turns it back on even if either throws.
                    Super.MainVideoContainer.IsVideoPromptEnabled = false;
                    _dbContext.SaveAndSendMessages(this);
                    //calculate autoscoring based on master pipe reduction and new attribute catalog
                    _combinedInspections.ForEach(insp =>
                    {
                        // Scoring runs after the save, on every new inspection made in this run.
                        AutoScoringCommon.DoAutoScoring(insp, true, null);
                    });
                }
                finally
                {
                    Super.MainVideoContainer.IsVideoPromptEnabled = true;
                }
                if (mergeError != null)
                {
                    VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "MergeFailed", "Error during merging of abandoned inspections"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _breakCombineProcess = true;
                }
                // After a cancel or a failed merge, the merges done so far are already saved. The
                // list is reloaded so those sections drop out, and the dialog stays open.
                if (_breakCombineProcess)
                {
                    // Reloads all sections, without the constructor's section filter, and turns
                    // the controls back on so the user can go on.
                    FindInspectionsToMerge();
                    RefreshShownData();
                    cmdOk.Enabled = true;
                    grdMain.Enabled = true;
                    cbShowMostRecentInspections.Enabled = true;
                    cbShowModified.Enabled = true;
                    cbAutoCalculateNewLength.Enabled = true;
                    cbMarkAbandonedInspectionsAsDeleted.Enabled = true;
                    progressBar.Visible = false;
                    return;
                }

                // Sets the result to OK, asks the active project view's section model, if there is
                // one, to reload its inspections, and closes.
                this.DialogResult = DialogResult.OK;
                //reread project view section model grid to display updated data
                SectionModel model = FormBase.ActiveForm?.Model as SectionModel;
                model?.GetInspections();
                this.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Deletes the section's newest non-deleted inspection by start date through the project's
        /// user database, but only when it is a combined one.
        /// </summary>
        private void RemoveLastCombinedInspection(Guid sectionId)
        {
            SECINSP lastInspection = null;
            lastInspection = (from item in _dbContext.SECINSP where item.INS_Section_FK == sectionId && item.INS_Deleted == null orderby item.INS_StartDate descending select item).FirstOrDefault();
            if (lastInspection.V_INS_Combined)
                WCProject.CurrentProject.UserDatabase.Delete(lastInspection, 1);
        }

        /// <summary>
        /// During a run (OK disabled), Cancel only asks the worker to stop and keeps the form open
        /// by resetting DialogResult. Otherwise the handler does nothing, and the button's own
        /// DialogResult.Cancel closes the dialog.
        /// </summary>
        private void CmdCancelClick(object sender, EventArgs e)
        {
            if (!cmdOk.Enabled)
            {
                this.DialogResult = DialogResult.None;
                _breakCombineProcess = true;
                return;
            }
        }

        /// <summary>
        /// The header checkbox sets Sel on every row currently in the list. Rows hidden by the
        /// "most recent" filter are not in _model, so they are not affected.
        /// </summary>
        private void CheckboxHeaderCheckedChanged(object sender, EventArgs e)
        {
            bool select = ((CheckBox)sender).Checked;
            _model.ForEach(t => t.Sel = select);
        }

        /// <summary>
        /// Builds the grid columns by hand and then binds _model. AutoGenerateColumns is turned off
        /// before DataSource is set, so only these columns appear.
        /// </summary>
        private void FormShown(object sender, EventArgs e)
        {
            // Direction keys used by all three direction columns: 1 is shown as "->" and 2 as
            // "<-".
            var dirOptions = new List<KeyValuePair<int, string>>();
            dirOptions.Add(new KeyValuePair<int, string>(1, "->"));
            dirOptions.Add(new KeyValuePair<int, string>(2, "<-"));
            var selColumn = new DataGridViewCheckBoxColumn();
            selColumn.DataPropertyName = "Sel";
            selColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            selColumn.Width = 20;
            selColumn.MinimumWidth = 20;
            selColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            selColumn.TrueValue = true;
            selColumn.FalseValue = false;
            grdMain.Columns.Add(selColumn);
            var sectionIdCol = new DataGridViewTextBoxColumn();
            sectionIdCol.DataPropertyName = "Section";
            sectionIdCol.ReadOnly = true;
            sectionIdCol.DefaultCellStyle.BackColor = Color.AntiqueWhite;
            sectionIdCol.HeaderText = Translation.Txt(CLASS_NAME, "Grid_Section", "Section");
            grdMain.Columns.Add(sectionIdCol);

            var fromNodeCol = new DataGridViewTextBoxColumn();
            fromNodeCol.DataPropertyName = "FromNode";
            fromNodeCol.ReadOnly = true;
            fromNodeCol.DefaultCellStyle.BackColor = Color.AntiqueWhite;
            fromNodeCol.HeaderText = Translation.Txt(CLASS_NAME, "Grid_FromNode", "Upper node");
            grdMain.Columns.Add(fromNodeCol);

            var toNodeCol = new DataGridViewTextBoxColumn();
            toNodeCol.DataPropertyName = "ToNode";
            toNodeCol.ReadOnly = true;
            toNodeCol.DefaultCellStyle.BackColor = Color.AntiqueWhite;
            toNodeCol.HeaderText = Translation.Txt(CLASS_NAME, "Grid_ToNode", "Lower node");
            grdMain.Columns.Add(toNodeCol);

            var direction1Col = new DataGridViewComboBoxColumn();
            direction1Col.DataPropertyName = "InspectionDir1";

            direction1Col.ReadOnly = true;
            direction1Col.DefaultCellStyle.BackColor = Color.LightGray;
            // DisplayStyle Nothing shows the direction as plain text without a drop-down button.
            // Only the target column below can be edited.
            direction1Col.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            direction1Col.DataSource = dirOptions;
            direction1Col.DisplayMember = "Value";
            direction1Col.ValueMember = "Key";
            direction1Col.HeaderText = Translation.Txt(CLASS_NAME, "Grid_InspectionDir1", "Direction 1");
            grdMain.Columns.Add(direction1Col);

            var length1Col = new DataGridViewTextBoxColumn();
            length1Col.DataPropertyName = "InspectedLength1";
            length1Col.ReadOnly = true;
            length1Col.DefaultCellStyle.BackColor = Color.LightGray;
            length1Col.HeaderText = Translation.Txt(CLASS_NAME, "Grid_InspectedLength1", "Length 1");
            length1Col.DefaultCellStyle.Format = "0.00";
            length1Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            length1Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdMain.Columns.Add(length1Col);

            var direction2Col = new DataGridViewComboBoxColumn();
            direction2Col.DataPropertyName = "InspectionDir2";

            direction2Col.ReadOnly = true;
            direction2Col.DefaultCellStyle.BackColor = Color.AntiqueWhite;
            direction2Col.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            direction2Col.DataSource = dirOptions;
            direction2Col.DisplayMember = "Value";
            direction2Col.ValueMember = "Key";
            direction2Col.HeaderText = Translation.Txt(CLASS_NAME, "Grid_InspectionDir2", "Direction 2");
            grdMain.Columns.Add(direction2Col);

            var length2Col = new DataGridViewTextBoxColumn();
            length2Col.DataPropertyName = "InspectedLength2";
            length2Col.ReadOnly = true;
            length2Col.DefaultCellStyle.BackColor = Color.AntiqueWhite;
            length2Col.HeaderText = Translation.Txt(CLASS_NAME, "Grid_InspectedLength2", "Length 2");
            length2Col.DefaultCellStyle.Format = "0.00";
            length2Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            length2Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdMain.Columns.Add(length2Col);

            var summaryLengthCol = new DataGridViewTextBoxColumn();
            summaryLengthCol.DataPropertyName = "InspectedLengthSummary";
            summaryLengthCol.ReadOnly = true;
            summaryLengthCol.DefaultCellStyle.BackColor = Color.LightGray;
            summaryLengthCol.HeaderText = Translation.Txt(CLASS_NAME, "Grid_TotalInspectedLengthSummary", "Total Insp. length");
            summaryLengthCol.DefaultCellStyle.Format = "0.00";
            summaryLengthCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            summaryLengthCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdMain.Columns.Add(summaryLengthCol);

            // The only editable text column. Its value is passed to the merge, and an empty cell
            // means 0.
            var newLengthCol = new DataGridViewTextBoxColumn();
            newLengthCol.DataPropertyName = "InspectedLengthNew";
            newLengthCol.HeaderText = Translation.Txt(CLASS_NAME, "Grid_InspectedLengthNew", "New length");
            newLengthCol.DefaultCellStyle.Format = "0.00";
            newLengthCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            newLengthCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdMain.Columns.Add(newLengthCol);

            var newDirection2Col = new DataGridViewComboBoxColumn();
            newDirection2Col.DataPropertyName = "TargetInspectionDir";
            newDirection2Col.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            newDirection2Col.DataSource = dirOptions;
            newDirection2Col.DisplayMember = "Value";
            newDirection2Col.ValueMember = "Key";
            newDirection2Col.HeaderText = Translation.Txt(CLASS_NAME, "Grid_InspectionNewDir", "New Direction");
            grdMain.Columns.Add(newDirection2Col);

            //place header checkbox to first col
            var rectangle = grdMain.GetCellDisplayRectangle(0, -1, true);
            rectangle.Y = 3;
            rectangle.X = rectangle.Location.X + 2;
            var checkboxHeader = new CheckBox();
            checkboxHeader.Name = "checkboxHeader";
            checkboxHeader.Size = new Size(18, 18);
            checkboxHeader.Location = rectangle.Location;
            checkboxHeader.CheckedChanged += CheckboxHeaderCheckedChanged;
            grdMain.Controls.Add(checkboxHeader);

            grdMain.AutoGenerateColumns = false;
            grdMain.DataSource = _model;
            grdMain.ClearSelection();
            grdMain.AutoResizeColumns();
        }

        /// <summary>
        /// Also wired to the auto-calculate box, so toggling that box rebuilds the rows and
        /// recomputes the new lengths.
        /// </summary>
        private void ShowMostRecentInspectionsCheckedChanged(object sender, EventArgs e)
        {
            RefreshShownData();
        }
        /// <summary>
        /// Ticks the row of the given section if it is shown. It does nothing when the list is
        /// empty or the section is hidden by a filter or has no candidate.
        /// </summary>
        public void SelectSection(Guid sectionID)
        {
            if (_model.Count == 0)
                return;
            var itemShown = _model.FirstOrDefault(t => t.SectionID == sectionID);
            if (itemShown == null)
                return;
            itemShown.Sel = true;
        }
        //recenter the label if the grid size changes
        private void GrdMain_SizeChanged(object sender, EventArgs e)
        {
            // Centers the label across the width and sets its top at half the height. For the grid
            // at 0,0 with size 877 by 325 and a label 113 wide, x = 438 - 56 = 382 and y = 162.
            var x = grdMain.Location.X + grdMain.Width / 2 - lblNoData.Width / 2;
            var y = grdMain.Location.Y + grdMain.Height / 2;
            lblNoData.Location = new Point(x, y);
        }

        /// <summary>
        /// The two modes use different searches, so switching them reruns the database search
        /// rather than filtering again.
        /// </summary>
        private void CbShowModified_CheckedChanged(object sender, EventArgs e)
        {
            FindInspectionsToMerge();
        }

        /// <summary>
        /// In modified mode, colors a direction cell orange when that inspection changed after the
        /// last combination. Columns are matched by DataPropertyName, so this still works after the
        /// user reorders columns.
        /// </summary>
        private void grdMain_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (!cbShowModified.Checked || e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            var column = grdMain.Columns[e.ColumnIndex];
            if (column.DataPropertyName != "InspectionDir1" && column.DataPropertyName != "InspectionDir2")
                return;
            // Header and row-header cells were returned above, so a row with a bound item can be
            // assumed here.
            var item = (CombineInspectionModel)grdMain.Rows[e.RowIndex].DataBoundItem;
            if (column.DataPropertyName == "InspectionDir1" && item.InspectionDir1Modified)
            {
                e.CellStyle.BackColor = Color.DarkOrange;
            }
            else if(column.DataPropertyName == "InspectionDir2" && item.InspectionDir2Modified)
            {
                e.CellStyle.BackColor = Color.DarkOrange;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. OK and Cancel are the form's accept and cancel buttons and carry
        /// DialogResult OK and Cancel, which the click handlers override while a merge runs. "Most
        /// recent" starts checked, the progress bar starts hidden, and the mark-as-deleted box has
        /// no handler and is only read during a merge.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MultiCombineInspectionDialog));
            cmdCancel = new ButtonCancel();
            cmdOk = new ButtonOK();
            grdMain = new DataGridView();
            cbShowMostRecentInspections = new CheckBox();
            gridAdnProgressbarPanel = new Panel();
            lblNoData = new Label();
            progressBar = new ProgressBar();
            cbShowModified = new CheckBox();
            cbAutoCalculateNewLength = new CheckBox();
            cbMarkAbandonedInspectionsAsDeleted = new CheckBox();
            ((ISupportInitialize)grdMain).BeginInit();
            gridAdnProgressbarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Image = (Image)resources.GetObject("cmdCancel.Image");
            cmdCancel.Location = new Point(775, 365);
            cmdCancel.Margin = new Padding(2, 2, 2, 2);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(110, 45);
            cmdCancel.TabIndex = 6;
            cmdCancel.Text = "Cancel";
            cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += CmdCancelClick;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdOk.DialogResult = DialogResult.OK;
            cmdOk.Image = (Image)resources.GetObject("cmdOk.Image");
            cmdOk.Location = new Point(661, 365);
            cmdOk.Margin = new Padding(2, 2, 2, 2);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(110, 45);
            cmdOk.TabIndex = 5;
            cmdOk.Text = "OK";
            cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += CmdOkClick;
            // 
            // grdMain
            // 
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToDeleteRows = false;
            grdMain.AllowUserToOrderColumns = true;
            grdMain.AllowUserToResizeRows = false;
            grdMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdMain.Dock = DockStyle.Fill;
            grdMain.Location = new Point(0, 0);
            grdMain.MultiSelect = false;
            grdMain.Name = "grdMain";
            grdMain.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grdMain.Size = new Size(877, 325);
            grdMain.TabIndex = 7;
            grdMain.CellPainting += grdMain_CellPainting;
            grdMain.SizeChanged += GrdMain_SizeChanged;
            // 
            // cbShowMostRecentInspections
            // 
            cbShowMostRecentInspections.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbShowMostRecentInspections.AutoSize = true;
            cbShowMostRecentInspections.Checked = true;
            cbShowMostRecentInspections.CheckState = CheckState.Checked;
            cbShowMostRecentInspections.Location = new Point(8, 368);
            cbShowMostRecentInspections.Name = "cbShowMostRecentInspections";
            cbShowMostRecentInspections.Size = new Size(189, 17);
            cbShowMostRecentInspections.TabIndex = 8;
            cbShowMostRecentInspections.Text = "Show only most recent inspections";
            cbShowMostRecentInspections.UseVisualStyleBackColor = true;
            cbShowMostRecentInspections.CheckedChanged += ShowMostRecentInspectionsCheckedChanged;
            // 
            // gridAdnProgressbarPanel
            // 
            gridAdnProgressbarPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridAdnProgressbarPanel.Controls.Add(lblNoData);
            gridAdnProgressbarPanel.Controls.Add(grdMain);
            gridAdnProgressbarPanel.Controls.Add(progressBar);
            gridAdnProgressbarPanel.Location = new Point(8, 12);
            gridAdnProgressbarPanel.Name = "gridAdnProgressbarPanel";
            gridAdnProgressbarPanel.Size = new Size(877, 348);
            gridAdnProgressbarPanel.TabIndex = 9;
            // 
            // lblNoData
            // 
            lblNoData.AutoSize = true;
            lblNoData.BackColor = SystemColors.AppWorkspace;
            lblNoData.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lblNoData.Location = new Point(383, 127);
            lblNoData.Name = "lblNoData";
            lblNoData.Size = new Size(113, 18);
            lblNoData.TabIndex = 10;
            lblNoData.Text = "No data present";
            // 
            // progressBar
            // 
            progressBar.Dock = DockStyle.Bottom;
            progressBar.Location = new Point(0, 325);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(877, 23);
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.TabIndex = 8;
            progressBar.Visible = false;
            // 
            // cbShowModified
            // 
            cbShowModified.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbShowModified.AutoSize = true;
            cbShowModified.Location = new Point(8, 387);
            cbShowModified.Name = "cbShowModified";
            cbShowModified.Size = new Size(305, 17);
            cbShowModified.TabIndex = 10;
            cbShowModified.Text = "Show modified inspections (changed since previous merge)";
            cbShowModified.UseVisualStyleBackColor = true;
            cbShowModified.CheckedChanged += CbShowModified_CheckedChanged;
            // 
            // cbAutoCalculateNewLength
            // 
            cbAutoCalculateNewLength.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbAutoCalculateNewLength.AutoSize = true;
            cbAutoCalculateNewLength.Location = new Point(359, 368);
            cbAutoCalculateNewLength.Name = "cbAutoCalculateNewLength";
            cbAutoCalculateNewLength.Size = new Size(149, 17);
            cbAutoCalculateNewLength.TabIndex = 8;
            cbAutoCalculateNewLength.Text = "Auto-calculate new length";
            cbAutoCalculateNewLength.UseVisualStyleBackColor = true;
            cbAutoCalculateNewLength.CheckedChanged += ShowMostRecentInspectionsCheckedChanged;
            // 
            // cbMarkAbandonedInspectionsAsDeleted
            // 
            cbMarkAbandonedInspectionsAsDeleted.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbMarkAbandonedInspectionsAsDeleted.AutoSize = true;
            cbMarkAbandonedInspectionsAsDeleted.Location = new Point(359, 387);
            cbMarkAbandonedInspectionsAsDeleted.Name = "cbMarkAbandonedInspectionsAsDeleted";
            cbMarkAbandonedInspectionsAsDeleted.Size = new Size(215, 17);
            cbMarkAbandonedInspectionsAsDeleted.TabIndex = 8;
            cbMarkAbandonedInspectionsAsDeleted.Text = "Mark abandoned inspections as deleted";
            cbMarkAbandonedInspectionsAsDeleted.UseVisualStyleBackColor = true;
            // 
            // MultiCombineInspectionDialog
            // 
            this.AcceptButton = cmdOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = cmdCancel;
            this.ClientSize = new Size(897, 416);
            this.ControlBox = false;
            this.Controls.Add(cbShowModified);
            this.Controls.Add(gridAdnProgressbarPanel);
            this.Controls.Add(cbMarkAbandonedInspectionsAsDeleted);
            this.Controls.Add(cbAutoCalculateNewLength);
            this.Controls.Add(cbShowMostRecentInspections);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(cmdOk);
            this.MinimumSize = new Size(798, 394);
            this.Name = "MultiCombineInspectionDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MultiCombineInspectionDialog";
            this.Shown += FormShown;
            ((ISupportInitialize)grdMain).EndInit();
            gridAdnProgressbarPanel.ResumeLayout(false);
            gridAdnProgressbarPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One grid row for a candidate pair. It copies the display values from the tuple when it
        /// is created, and keeps the two inspection entities so the merge can use them.
        /// </summary>
        private class CombineInspectionModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Item1 of the tuple, the direction-1 inspection, which is also used for the section,
            /// its key and its length.
            /// </summary>
            public SECINSP Inspection1;
            public SECINSP Inspection2;
            private bool _sel;
            private string _section;
            private string _fromNode;
            private string _toNode;
            private int _inspectionDir1;
            private int _inspectionDir2;
            private int _targetInspectionDir;
            private decimal _inspectedLength1;
            private decimal _inspectedLength2;

            /// <summary>
            /// When auto-calculate is on, the new length starts as the sum of both inspected
            /// lengths (12.5 and 30 give 42.5); otherwise it is the section length, which may be
            /// null. A missing direction is shown as 1, and the target always starts at 1.
            /// </summary>
            public CombineInspectionModel(Tuple<SECINSP, SECINSP, SECINSP> item, string fromNodeKey, string toNodeKey, bool autoCalculateNewLength)
            {
                FromNode = fromNodeKey;
                ToNode = toNodeKey;
                Inspection1 = item.Item1;
                Inspection2 = item.Item2;
                Section = Inspection1.SECTION.OBJ_Key;
                InspectionDir1 = Inspection1.INS_InspectionDir ?? 1;
                InspectionDir2 = Inspection2.INS_InspectionDir ?? 1;
                TargetInspectionDir = 1;
                InspectedLength1 = Inspection1.INS_InspectedLength ?? 0;
                InspectedLength2 = Inspection2.INS_InspectedLength ?? 0;
                InspectedLengthNew = (autoCalculateNewLength) ? InspectedLength1 + InspectedLength2 : item.Item1.SECTION.OBJ_Length;
                var lastCombined = item.Item3;
                // compare if modified
                if (lastCombined != null)
                {
                    var lastCombinedDate = lastCombined.INS_TimeStamp ?? DateTime.MaxValue;
                    InspectionDir1Modified = Inspection1.INS_TimeStamp > lastCombinedDate || Inspection1.Observations.Any(obs => obs.OBS_TimeStamp > lastCombinedDate);
                    InspectionDir2Modified = Inspection2.INS_TimeStamp > lastCombinedDate || Inspection2.Observations.Any(obs => obs.OBS_TimeStamp > lastCombinedDate);
                }
            }

            /// <summary>
            /// Each bound setter raises PropertyChanged only when the value really changes, so the
            /// grid redraws just that cell.
            /// </summary>
            public bool Sel
            {
                get { return this._sel; }
                set
                {
                    if (this._sel != value)
                    {
                        this._sel = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Sel"));
                    }
                }
            }

            public string Section
            {
                get { return this._section; }
                set
                {
                    if (this._section != value)
                    {
                        this._section = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Section"));
                    }
                }
            }

            public string FromNode
            {
                get { return this._fromNode; }
                set
                {
                    if (this._fromNode != value)
                    {
                        this._fromNode = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FromNode"));
                    }
                }
            }

            public string ToNode
            {
                get { return this._toNode; }
                set
                {
                    if (this._toNode != value)
                    {
                        this._toNode = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ToNode"));
                    }
                }
            }

            public int InspectionDir1
            {
                get { return this._inspectionDir1; }
                set
                {
                    if (this._inspectionDir1 != value)
                    {
                        this._inspectionDir1 = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InspectionDir1"));
                    }
                }
            }

            public int InspectionDir2
            {
                get { return this._inspectionDir2; }
                set
                {
                    if (this._inspectionDir2 != value)
                    {
                        this._inspectionDir2 = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InspectionDir2"));
                    }
                }
            }

            /// <summary>
            /// Plain properties with no change notice, set from the constructor. They decide the
            /// orange cells and the modified-only filter.
            /// </summary>
            public bool InspectionDir1Modified { get; set; }
            public bool InspectionDir2Modified { get; set; }
            public int TargetInspectionDir
            {
                get { return this._targetInspectionDir; }
                set
                {
                    if (this._targetInspectionDir != value)
                    {
                        this._targetInspectionDir = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TargetInspectionDir"));
                    }
                }
            }

            public decimal InspectedLength1
            {
                get { return this._inspectedLength1; }
                set
                {
                    if (this._inspectedLength1 != value)
                    {
                        this._inspectedLength1 = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InspectedLength1"));
                    }
                }
            }

            public decimal InspectedLength2
            {
                get { return this._inspectedLength2; }
                set
                {
                    if (this._inspectedLength2 != value)
                    {
                        this._inspectedLength2 = value;
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InspectedLength2"));
                    }
                }
            }

            /// <summary>
            /// The sum of both inspected lengths, capped at the section length. 30 and 25 with a
            /// section of 50 give 50. A section without a length leaves the sum unchanged.
            /// </summary>
            public decimal InspectedLengthSummary { get {
                    var value = InspectedLength1 + InspectedLength2;
                    return Math.Min(Inspection1.SECTION.OBJ_Length.GetValueOrDefault(value), value);
                } }

            public Guid SectionID { get { return this.Inspection1.SECTION.OBJ_PK; } private set { } }
            /// <summary>
            /// Plain property that the grid edits through the "New length" column. The merge reads
            /// it, and null means 0.
            /// </summary>
            public decimal? InspectedLengthNew { get; set; }
            public event PropertyChangedEventHandler PropertyChanged;
        }
    }
}
