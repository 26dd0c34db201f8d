/*
 * Wraps one job-invoice record of a job variant and manages which job positions that invoice
 * covers, working on the project's user database through ExecuteFunc/ExecuteAction contexts and
 * through the shared Entity context. Static members list invoices, find job positions that can
 * still be invoiced, and create invoice and invoice-position rows. CreateNew chains these: it asks
 * for a name, checks it, saves the invoice, then can assign the open positions to it. Instance
 * members read or change the wrapped record, mark it deleted, list, assign or move positions, and
 * set the GAEB status of assigned positions. When no job variant is passed, the one tagged on the
 * main form's current work-order job is used.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX {

    /// <summary>
    /// Work order position funcitonality which is invoice specific
    /// </summary>
    public class WOMInvoice {

        /// <summary>
        /// Passed to every Translation call as the scope for this class's message keys.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WOMInvoice";

        /// <summary>
        /// The wrapped invoice entity, set only by the constructor. The property setters change it
        /// in memory and don't save it.
        /// </summary>
        private JOBINVOICE m_jobInvoice = null;

        /// <summary>
        /// Only job positions with this GAEB status count as candidates for invoicing in the
        /// internal GetUninvoicedJobPositionPks.
        /// </summary>
        internal const string GAEB_STATUS_FOR_INVOICE = "3";

        // ---------------------------------------------------------------
        // --- Helpers ---------------------------------------------------

        private static JOBVAR GetActiveJOBVAR() {
            // The 'as' cast gives null when the tag holds no JOBVAR. GetInvoices and CreateNew
            // check for that, but the other callers read members of the result directly.
            var activeJOBVAR = Super.TheMainForm.WorkOrderCurrentJob.Tag as JOBVAR;

            return activeJOBVAR;
        }

        // ---------------------------------------------------------------
        // --- Invoices --------------------------------------------------

        public static List<WOMInvoice> GetInvoices(JOBVAR jobVar = null) {
            jobVar ??= GetActiveJOBVAR();
            if (jobVar is null) {
                return [];
            }

            // ToArray runs the query before the wrapping, so the WOMInvoice constructor runs in
            // memory. Invoices marked deleted are left out, and the list is sorted by invoice
            // date.
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context
                => context.JOBINVOICE.Where(t
                    => t.JI_JobVariant_REF == jobVar.JV_PK
                    && t.JI_Deleted == null).OrderBy(t
                        => t.JI_Date).ToArray().Select(t
                            => new WOMInvoice(t)).ToList());
        }

        /// <summary>
        /// A non-empty invoiceName skips the prompt, and a negative invoiceChainNo leaves the
        /// invoice unnumbered. Returns null when there is no variant, no open position, the prompt
        /// is cancelled, or the name is invalid or taken.
        /// </summary>
        public static WOMInvoice CreateNew(JOBVAR jobVar = null
            , string invoiceName = "", int invoiceChainNo = -1) {
            jobVar ??= GetActiveJOBVAR();
            if (jobVar is null) {
                return null;
            }

            WOMInvoice ret = null;

            // Counts only open positions whose main object is among the active form's current main
            // objects. With no active form it counts zero.
            var count = GetUninvoicedJobPositionCount(jobVar);
            if (count < 1) {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CreateNew_NoPositions"
                    , "There aren't any job positions, for which an invoice can be created")
                    , TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return ret;
            }

            var ok = false;

            // A name passed in is not trimmed, but it still goes through the length and duplicate
            // checks below.
            if (!string.IsNullOrEmpty(invoiceName)) {
                ok = true;
            } else {
                using var dlg = new BaseInputBox();
                var txt = Translation.Msg(CLASS_NAME, "CreateNew_Prompt"
                    , "Enter a name for the new invoice to be created");
                var cap = Translation.Txt(CLASS_NAME, "CreateNew_Title", "New work order invoice");
                ok = dlg.ShowDialog(txt, cap, string.Empty
                    , string.Empty) == DialogResult.OK;
                if (ok) {
                    invoiceName = dlg.Input.Trim();
                }
            }

            if (!ok) {
                return ret;
            } else if (string.IsNullOrEmpty(invoiceName) || invoiceName.Length < 1 || invoiceName.Length > 100) {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME
                    , "CreateNew_InvalidName"
                    , "The text \"{0}\" is not a valid invoice name\r\n\r\nInvoice names needs to have {1} to {2} characters"
                    , invoiceName, 1, 100), TORLATIXCommon.Application.Title
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return ret;

            } else if (WCProject.CurrentProject.UserDatabase.Entity.JOBINVOICE.Count(t
                => t.JI_Key == invoiceName
                && t.JI_JobVariant_REF == jobVar.JV_PK
                && t.JI_Deleted == null) > 0) {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME
                    , "CreateNew_NameExistsAlready"
                    , "An invoice with the name \"{0}\" exists already"
                    , invoiceName), TORLATIXCommon.Application.Title
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return ret;
            }

            // CreateJobInvoice saves the invoice at once, so it exists before the user is asked
            // about assigning positions.
            var invoice = CreateJobInvoice(invoiceName, jobVar, invoiceChainNo);
            // The wrapper is built before the question, so the method returns the created invoice
            // whether or not the user declines.
            ret = new WOMInvoice(invoice);

            if (VXMessageBox.Show(Translation.Msg(CLASS_NAME
                , "CreateNew_AssignJobPositions"
                , "Do you want to automatically assign newly created invoice to job positions?")
                , TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo
                , MessageBoxIcon.Question) == DialogResult.Yes) {
                // Passes the same filtered key list that was counted above. AssignJobPositions
                // skips keys already on this invoice, and a new invoice has none.
                var inserted = ret.AssignJobPositions(
                    GetUninvoicedJobPositionPks(jobVar));
                if (inserted < 1) {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME
                        , "CreateNew_CreatedNothingAssigned"
                        , "An invoice with the name \"{0}\" has been successfully created, but no positions have been assigned"
                        , invoiceName), TORLATIXCommon.Application.Title
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } else {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME
                        , "CreateNew_CreatedJobPosAssigned"
                        , "An invoice with the name \"{0}\" has been successfully created and a total of {1} positions have been assigned"
                        , invoiceName, inserted.ToString("#,##0"))
                        , TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Refreshes and re-filters the positions grid so that it shows the new invoice and its
            // assignments.
            if (FormBase.ActiveForm != null) {
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.RefreshData();
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.GridContainer.ApplyFilter();
            }

            return ret;
        }

        // ---------------------------------------------------------------
        // --- Job Positions ---------------------------------------------

        public static int GetUninvoicedJobPositionCount(JOBVAR jobVar = null) {
            // Requires a job variant, passed in or active, because the next call reads
            // jobVar.JV_PK.
            jobVar ??= GetActiveJOBVAR();

            return GetUninvoicedJobPositionPks(jobVar).Count;
        }

        public static List<Guid> GetUninvoicedJobPositionPks(JOBVAR jobVar = null) {
            jobVar ??= GetActiveJOBVAR();

            // JOBPOS and JOBINVPOS are passed as IEnumerable, so the filtering in the internal
            // overload runs in memory over the loaded rows. Its result is a set that has already
            // been built.
            var uninvoicedJobPosPks = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context
                => GetUninvoicedJobPositionPks(jobVar.JV_PK, context.JOBPOS, context.JOBINVPOS));
            if (!uninvoicedJobPosPks.Any()) {
                return [];
            }

            // Without an active form there are no current main objects to filter by, so nothing
            // counts as open.
            if (FormBase.ActiveForm == null) {
                return [];
            }

            var currentActiveMainObjectIds = FormBase.ActiveForm.CurrentMainObjectIds().ToList();
            // The projection runs in the database, and AsEnumerable moves the two Contains tests
            // into memory. Example: open {A,B,C}, where only A's object is current, gives [A].
            var ret = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBPOS.Where(t
                => t.POS_Deleted == null && t.POS_Object_REF != null)
                .Select(t => new {
                    POS_PK = t.POS_PK,
                    POS_Object_REF = t.POS_Object_REF.Value
                })
                .AsEnumerable()
                .Where(t
                    => uninvoicedJobPosPks.Contains(t.POS_PK)
                    && currentActiveMainObjectIds.Contains(t.POS_Object_REF))
                .Select(t => t.POS_PK).ToList());

            return ret;
        }

        /// <summary>
        /// Works on any sequences and returns an unordered set. Example: P1 (variant V, status
        /// "3"), P2 (V, another status) and P3 (V, "3"), with a live invoice row for P1 and a
        /// deleted one for P3, give {P3}.
        /// </summary>
        internal static IEnumerable<Guid> GetUninvoicedJobPositionPks(
            Guid jobVariantPk, IEnumerable<JOBPOS> jobPositions, IEnumerable<JOBINVPOS> jobInvoicePositions) {
            if (jobPositions == null || jobInvoicePositions == null) {
                return [];
            }

            var jobPositionPks = jobPositions.Where(jobPos
                => jobPos.POS_JobVariant_FK is not null
                    && jobPos.POS_JobVariant_FK == jobVariantPk
                    && jobPos.POS_GAEBStatus == GAEB_STATUS_FOR_INVOICE
                    && jobPos.POS_Deleted == null && jobPos.POS_Object_REF != null)
                .Select(jobPos => jobPos.POS_PK)
                .ToHashSet();

            // Invoice rows of any invoice count here if the row itself isn't marked deleted; the
            // invoice's own deleted mark isn't checked. Delete stamps an invoice's rows, and that
            // frees their positions again.
            var invoicedPks = jobInvoicePositions.Where(jobInvPos
                => jobInvPos.POS_Deleted == null
                && jobInvPos.POS_JobPos_REF.HasValue)
                .Select(jobInvPos => jobInvPos.POS_JobPos_REF!.Value)
                .Where(jobInvPos => jobPositionPks.Contains(jobInvPos))
                .ToHashSet();

            var uninvoicedJobPosPks = jobPositionPks
                .Where(t => !invoicedPks.Contains(t))
                .ToHashSet();

            return uninvoicedJobPosPks;
        }

        // ---------------------------------------------------------------

        public static JOBINVOICE CreateJobInvoice(string name, JOBVAR jobVar = null, int invoiceChainNo = -1) {
            jobVar ??= GetActiveJOBVAR();

            var ret = JOBINVOICE.CreateJOBINVOICE(Guid.NewGuid()
                , jobVar.JV_Job_FK!.Value, Guid.Empty
                , "UKN");
            ret.JI_JobVariant_REF = jobVar.JV_PK;

            if (!string.IsNullOrEmpty(name)) {
                ret.JI_Key = name;
            }

            if (invoiceChainNo >= 0) {
                ret.JI_Number = Convert.ToString(invoiceChainNo);
            }

            ret.JI_TimeStamp = DateTime.Now;
            // The date is taken from the timestamp, so both fields come from one clock reading.
            ret.JI_Date = ret.JI_TimeStamp.Value.Date;
            ret.JI_SortOrder = 1;

            WCProject.CurrentProject.UserDatabase.Entity.JOBINVOICE.AddObject(ret);
            WCProject.CurrentProject.UserDatabase.Entity.SaveChanges();

            return ret;
        }

        public static JOBINVPOS CreateJobInvoicePosition(JOBINVOICE invoice, Guid jobPosPk) {
            return CreateJobInvoicePosition(invoice, [jobPosPk]).FirstOrDefault();
        }

        /// <summary>
        /// Rows get sort orders 1, 2, 3… in the order the keys are enumerated, share one timestamp,
        /// and are saved with one SaveChanges. Empty input returns an empty list.
        /// </summary>
        public static List<JOBINVPOS> CreateJobInvoicePosition(JOBINVOICE invoice, IEnumerable<Guid> jobPosPks) {
            var sortOrder = 1;
            var timeStamp = DateTime.Now;

            List<JOBINVPOS> ret = [];

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context => {
                jobPosPks.ForEach(jobPosPk => {
                    var jr = JOBINVPOS.CreateJOBINVPOS(Guid.NewGuid(), invoice.JI_PK
                        , "UKN");
                    jr.POS_JobPos_REF = jobPosPk;
                    jr.POS_TimeStamp = timeStamp;
                    jr.POS_SortOrder = sortOrder++;

                    context.JOBINVPOS.AddObject(jr);

                    // The returned entities were added through the ExecuteAction context, not the
                    // shared Entity context.
                    ret.Add(jr);
                });

                context.SaveChanges();
            });

            return ret;
        }

        // ---------------------------------------------------------------
        // --- Dynamic accessors -----------------------------------------

        public WOMInvoice(JOBINVOICE invoice) {
            m_jobInvoice = invoice;
        }

        public Guid PrimaryKey
            => m_jobInvoice.JI_PK;

        public string Name {
            get => m_jobInvoice.JI_Key;
            set => m_jobInvoice.JI_Key = value;
        }

        /// <summary>
        /// Convert.ToInt32 throws a FormatException when JI_Number isn't numeric. The setter stores
        /// null for null or negative values, so -1 gives null and 7 gives "7", which matches
        /// CreateJobInvoice.
        /// </summary>
        public int? ChainNumber {
            get {
                if (!string.IsNullOrEmpty(m_jobInvoice.JI_Number)) {
                    return Convert.ToInt32(m_jobInvoice.JI_Number);
                }

                return null;
            }

            set => m_jobInvoice.JI_Number = (value is null || value < 0)
                ? null : value.ToString();
        }

        public DateTime? Date {
            get => m_jobInvoice.JI_Date;
            set => m_jobInvoice.JI_Date = value;
        }

        /// <summary>
        /// Reading JI_JobVariant_REF.Value throws when the invoice has no variant reference. The
        /// property returns null when no matching variant is found.
        /// </summary>
        public JOBVAR JobVariant
            => WCProject.CurrentProject.UserDatabase.Entity.JOBVAR.FirstOrDefault(t
                => t.JV_PK == m_jobInvoice.JI_JobVariant_REF.Value);

        // ---------------------------------------------------------------

        public bool Delete() {
            var ret = false;

            var delTime = DateTime.Now;
            // The wrapped object is stamped even when the lookup below finds nothing, but in that
            // case nothing is saved.
            m_jobInvoice.JI_Deleted = delTime;

            var invoice = WCProject.CurrentProject.UserDatabase.Entity.JOBINVOICE.FirstOrDefault(inv
                => inv.JI_PK == m_jobInvoice.JI_PK);
            if (invoice is not null) {
                invoice.JI_Deleted = delTime;
                // All of the invoice's position rows get the same timestamp, which makes their job
                // positions open again for GetUninvoicedJobPositionPks.
                WCProject.CurrentProject.UserDatabase.Entity.JOBINVPOS.Where(t
                    => t.POS_JobInvoice_FK == m_jobInvoice.JI_PK).ForEach(t
                        => t.POS_Deleted = delTime);
                WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
                ret = true;
            }

            if (FormBase.ActiveForm != null) {
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.RefreshData();
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.GridContainer.ApplyFilter();
            }

            // The result is true only when the invoice was found and saved as deleted.
            return ret;
        }

        // ---------------------------------------------------------------

        public List<InvoiceJobPosition> GetAssignedJobPositions() {
            // Reads the invoice's live position rows and then the live job positions they point
            // to, all in one context. The display names are then filled from lookup dictionaries.
            var jobPositions = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var jobPosPks = context.JOBINVPOS.Where(t
                    => t.POS_JobInvoice_FK == m_jobInvoice.JI_PK
                    && t.POS_Deleted == null
                    && t.POS_JobPos_REF != null)
                .Select(t => t.POS_JobPos_REF.Value).ToList();
                var positions = context.JOBPOS
                    .Where(t => jobPosPks.Contains(t.POS_PK) && t.POS_Deleted == null)
                    .Select(t => new InvoiceJobPosition() { JobPos = t }).ToList();

                return positions;
            });
            // Loads the whole WORKGROUP table from the meta database to map work-group keys to
            // names.
            var workGroups = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKGROUP
                .ToDictionary(t => t.WG_PK, t => t.WG_Key);
            var mainObjectPks = jobPositions.Where(t
                => t.JobPos.POS_Object_REF.HasValue).Select(t
                    => t.JobPos.POS_Object_REF.Value).ToList();
            var mainObjects = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context
                => context.SECTION.Where(t
                    => mainObjectPks.Contains(t.OBJ_PK))
                .ToDictionary(t => t.OBJ_PK, t => t.OBJ_Number ?? t.OBJ_Key));

            foreach (var job in jobPositions) {
                if (job.JobPos.POS_WorkGroup_REF.HasValue) {
                    // TryGetValue sets name to null when there is no match, so a missing lookup
                    // leaves the display name null.
                    workGroups.TryGetValue(job.JobPos.POS_WorkGroup_REF.Value,
                        out string name);
                    job.WorkGroupName = name;
                }

                if (job.JobPos.POS_Object_REF.HasValue) {
                    mainObjects.TryGetValue(job.JobPos.POS_Object_REF.Value,
                        out string name);
                    job.MainObjectName = name;
                }
            }

            return jobPositions;
        }

        public void AssignJobPosition(Guid pk) => AssignJobPositions([pk]);

        /// <summary>
        /// Returns the number of rows created. Example: pks {A,B} with A already assigned creates
        /// one row for B and returns 1. Other invoices are not checked here; ChangeInvoice moves a
        /// position from one invoice to another.
        /// </summary>
        public int AssignJobPositions(IEnumerable<Guid> pks) {
            var existingPks = GetAssignedJobPositionPks();
            var nonExistiningPks = pks.Where(t => !existingPks.Contains(t)).ToList();

            return CreateJobInvoicePosition(m_jobInvoice, nonExistiningPks).Count;
        }

        // --- Helpers ---

        public List<Guid> GetAssignedJobPositionPks() {
            // Keys from live invoice rows are kept only when their job position still exists and
            // isn't marked deleted.
            var jobPosPks = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context
                    => context.JOBINVPOS.Where(t
                        => t.POS_JobInvoice_FK == m_jobInvoice.JI_PK
                        && t.POS_Deleted == null
                        && t.POS_JobPos_REF != null)
                    .Select(t => t.POS_JobPos_REF.Value).ToList());
            var ret = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context
                => context.JOBPOS.Where(t => jobPosPks.Contains(t.POS_PK) && t.POS_Deleted == null)
                    .Select(t => t.POS_PK).ToList());

            return ret;
        }

        // ---------------------------------------------------------------

        public void SetJosPosGAEBStatus(string gaebStatus) {
            var jobPosPks = WCProject.CurrentProject.UserDatabase.Entity.JOBINVPOS
                .Where(t => t.POS_JobInvoice_FK == m_jobInvoice.JI_PK
                    && t.POS_Deleted == null && t.POS_JobPos_REF != null)
                .Select(t => t.POS_JobPos_REF.Value).ToList();

            WCProject.CurrentProject.UserDatabase.Entity.JOBPOS
                .Where(t => jobPosPks.Contains(t.POS_PK) && t.POS_Deleted == null)
                .ForEach(t => t.POS_GAEBStatus = gaebStatus);
            WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
            if (FormBase.ActiveForm != null) {
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.RefreshData();
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.GridContainer.ApplyFilter();
            }
        }

        // ---

        public bool ChangeInvoice(Guid pk) {
            // Collects the position's live invoice rows across all invoices.
            var list = WCProject.CurrentProject.UserDatabase.Entity.JOBINVPOS.Where(j
                => j.POS_JobPos_REF == pk && j.POS_Deleted == null).ToList();
            // The check compares invoice names, not keys, so any invoice with the same name blocks
            // the move.
            if (list.Exists(j => (j.JOBINVOICE.JI_Key == m_jobInvoice.JI_Key))) {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME
                    , "ChangeInvoice_AlreadyExists"
                    , "Invoice {0} already assigned to selected job position."
                    , m_jobInvoice.JI_Key)
                    , TORLATIXCommon.Application.Title
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Marks the position's rows on other invoices as deleted before adding a row for this
            // one. Example: a position on "A" moved to "B" loses its "A" row and gets a "B" row.
            list.ForEach(j => j.MarkDeleted(WCProject.CurrentProject.UserDatabase.Entity));
            WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);

            CreateJobInvoicePosition(m_jobInvoice, pk);

            return true;
        }

        // ---------------------------------------------------------------

        public class InvoiceJobPosition {
            public JOBPOS JobPos { get; set; }
            public string MainObjectName { get; set; }
            public string WorkGroupName { get; set; }
        }
    }
}
