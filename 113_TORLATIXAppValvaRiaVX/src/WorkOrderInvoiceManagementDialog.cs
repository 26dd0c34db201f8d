/*
 * Shows a modal dialog for managing work order invoices: a tree lists single invoices at root
 * level and chained invoices under italic chain nodes, and buttons create, delete, assign, send
 * and accept the selected invoice or export its documents. UpdateTreeInvoices is the central
 * refresh: it reloads m_invoices, rebuilds the tree and then calls RefreshJobPosPanel, and most
 * actions call it after changing data through WOMInvoice. Form_Shown triggers the first load, so
 * m_invoices stays null until the dialog has been shown. The constructor taking a JOBPOS switches
 * to change mode, where assigning affects only that job position and closes the dialog on success.
 * Document export copies files into a folder per main object and work group under the project's
 * document path, renames them with a running counter and writes the new names back into the DOCU
 * rows.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX
{
    public class WorkOrderInvoiceManagementDialog : Form
    {
        /// <summary>
        /// Scope key passed to every Translation lookup in this dialog, so renaming it orphans all
        /// its translated texts.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderInvoiceManagementDialog";

        /// <summary>
        /// Reloaded by UpdateTreeInvoices; btnAddNew_Click reads it to work out the existing and
        /// next chain numbers.
        /// </summary>
        List<WOMInvoice> m_invoices = null;
        /// <summary>
        /// Set only by the JOBPOS constructor; when not null, RefreshJobPosPanel also reapplies the
        /// positions grid filter.
        /// </summary>
        JOBPOS m_jobPos = null;
        /// <summary>
        /// Chooses between assigning the selected invoice to m_jobPos alone (true) and to all
        /// uninvoiced job positions (false).
        /// </summary>
        bool m_changeInvoice;

        private System.ComponentModel.IContainer components = null;
        private TORLATIX.Core.UI.ButtonCancel btnCancel;
        private GroupBox grpInvoices;
        private TreeView treInvoices;
        private GroupBox grpNew;
        private TORLATIX.Core.UI.ButtonCancel btnNewCancel;
        private TORLATIX.Core.UI.ButtonOK btnNewOk;
        private ListBox lstInvoiceChains;
        private RadioButton optInvoiceChain;
        private RadioButton optSingleInvoice;
        private TextBox txtInvoiceName;
        private Label lblInvoiceName;
        private Button btnAssignInvoice;
        private Button btnSendInvoice;
        private Button btnAcceptInvoice;
        private ProgressBar progressBarSendInvoice;
        private Button btnSendInvoiceDocuments;
        private Button btnAddNew;
        private Button btnDelete;

        /// <summary>
        /// English fallback, replaced by the translated term in InitializeLanguage; it prefixes
        /// every chain node label and the chain option text.
        /// </summary>
        private string m_lngTextInvoiceChain = "Invoice chain";

        public WorkOrderInvoiceManagementDialog()
        {
            InitializeComponent();
            if (!DesignMode) Initialize();
        }

        /// <summary>
        /// Chains to the parameterless constructor so controls and translations exist first;
        /// SetChangeInvoiceMode must run afterwards because it overwrites the assign button text
        /// set by InitializeLanguage.
        /// </summary>
        public WorkOrderInvoiceManagementDialog(JOBPOS jobPos) : this()
        {
            m_jobPos = jobPos;
            SetChangeInvoiceMode();
        }

        private void Initialize()
        {
            InitializeLanguage();
            // These buttons show only their images once their texts are cleared.
            btnCancel.Text = "";
            btnNewCancel.Text = "";
            btnNewOk.Text = "";
            // The designer gives these buttons OK or Cancel results, which would close the modal
            // dialog on click; resetting them to None keeps it open so the handlers can switch
            // panels.
            btnAddNew.DialogResult = DialogResult.None;
            btnDelete.DialogResult = DialogResult.None;
            btnNewCancel.DialogResult = DialogResult.None;
            btnNewOk.DialogResult = DialogResult.None;
            // The create panel is laid exactly over the invoice list panel, and the handlers show
            // one of the two at a time.
            grpNew.Visible = false;
            grpNew.Left = grpInvoices.Left;
            grpNew.Top = grpInvoices.Top;
            grpNew.Height = grpInvoices.Height;
            grpNew.Width = grpInvoices.Width;
        }

        private void InitializeLanguage()
        {
            m_lngTextInvoiceChain = Translation.Txt(CLASS_NAME, "Term_InvoiceChain", "Invoice chain");

            this.Text = Translation.Txt(CLASS_NAME, "Caption", "Work Order - Invoice Management");
            grpInvoices.Text = Translation.Txt(CLASS_NAME, "grpInvoices_Title", "Available invoices");
            grpNew.Text = Translation.Txt(CLASS_NAME, "grpNew_Title", "Create new invoice");
            lblInvoiceName.Text = Translation.Txt(CLASS_NAME, "lblInvoiceName", "Invoice name:");
            optSingleInvoice.Text = Translation.Txt(CLASS_NAME, "optSingleInvoice", "Single invoice");
            optInvoiceChain.Text = m_lngTextInvoiceChain;
            btnAssignInvoice.Text = Translation.Txt(CLASS_NAME, "btnAssignInvoice", "Assign Invoice");
            btnSendInvoice.Text = Translation.Txt(CLASS_NAME, "btnSendInvoice", "Send Invoice");
            btnSendInvoiceDocuments.Text = Translation.Txt(CLASS_NAME, "btnSendInvoiceDocuments", "Export invoice documents");
            btnAcceptInvoice.Text = Translation.Txt(CLASS_NAME, "btnInvoiceAccepted", "Accept Invoice");
            btnAddNew.Text = Translation.Txt(CLASS_NAME, "btnAddNew", "Create Invoice");
            btnDelete.Text = Translation.Txt(CLASS_NAME, "btnDelete", "Delete Invoice");
        }

        /// <summary>
        /// Hides send, accept, create, delete and the create OK button, leaving assign (renamed to
        /// change), document export and cancel available.
        /// </summary>
        private void SetChangeInvoiceMode()
        {
            btnSendInvoice.Visible = false;
            btnAcceptInvoice.Visible = false;
            btnNewOk.Visible = false;
            btnAddNew.Visible = false;
            btnDelete.Visible = false;

            btnAssignInvoice.Text = Translation.Txt(CLASS_NAME, "btnChangeInvoice", "Change Invoice");
            m_changeInvoice = true;
        }

        /// <summary>
        /// Opens the create panel with a chain list whose first entry, labelled "New", carries the
        /// next free chain number, followed by the existing chain numbers. When the selected tree
        /// node is an invoice inside a chain, or a chain node itself, that chain is preselected and
        /// the chain option is turned on; otherwise the single invoice option stays selected.
        /// </summary>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            int? preSelectChainNumber = null;
            if (treInvoices.SelectedNode != null)
            {
                // A child node always sits under a chain node, whose Tag holds the int chain
                // number.
                if (treInvoices.SelectedNode.Parent != null)
                    preSelectChainNumber = (int)treInvoices.SelectedNode.Parent.Tag;
                else
                {
                    int chainNumber;
                    // Root nodes are either chain nodes with an int Tag or single invoices with a
                    // WOMInvoice Tag; parsing the Tag's string form picks up the chain number of
                    // chain nodes.
                    if (int.TryParse(Convert.ToString(treInvoices.SelectedNode.Tag), out chainNumber))
                        preSelectChainNumber = chainNumber;
                }
            }

            List<KeyValuePair<int, string>> data = new List<KeyValuePair<int, string>>();

            // New chain entry
            int newChainNumber = 1;
            // Distinct chain numbers in the order they first occur in m_invoices, so the list
            // shows them unsorted if GetInvoices does not order them.
            int[] existingChainNumbers = m_invoices.Where(t => t.ChainNumber.HasValue).GroupBy(t => t.ChainNumber.Value).Select(t => t.Key).ToArray();
            // The next number is one above the highest, not the first gap: chains 1 and 3 give 4,
            // and no chains give 1.
            if (existingChainNumbers.Length > 0)
                newChainNumber = existingChainNumbers.Max() + 1;
            data.Add(new KeyValuePair<int, string>(newChainNumber, Translation.Txt(CLASS_NAME, "lstInvoiceChains_NewItem", "New")));

            // Exiting chains
            foreach (int chainNumber in existingChainNumbers)
                data.Add(new KeyValuePair<int, string>(chainNumber, chainNumber.ToString()));

            grpInvoices.Visible = false;
            grpNew.Visible = true;

            // Checking the chain option and then the single option unchecks the chain option
            // again, which runs optInvoiceChain_CheckedChanged and leaves the chain list disabled
            // with the panel's background colour.
            optInvoiceChain.Checked = true;
            optSingleInvoice.Checked = true;
            txtInvoiceName.Text = "";

            // DisplayMember and ValueMember refer to the Value and Key of each KeyValuePair, so
            // SelectedValue is the chain number.
            lstInvoiceChains.DataSource = data;
            lstInvoiceChains.DisplayMember = "Value";
            lstInvoiceChains.ValueMember = "Key";

            // A null preselection compares as false here, so the single invoice option stays
            // selected.
            if (preSelectChainNumber >= 0)
            {
                lstInvoiceChains.SelectedValue = (int)preSelectChainNumber;
                optInvoiceChain.Checked = true;
            }

            txtInvoiceName.Focus();
        }

        /// <summary>
        /// Asks for confirmation with No as the default button, then deletes the selected invoice
        /// and rebuilds the tree.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            var invoice = GetSelectedInvoice();
            if (invoice == null)
                return;

            var msgResult = MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "DeleteWarning", "Are you sure you want to delete invoice \"{0}\"?\r\n\r\nThis will set all positions having this invoice assigned, uninvoiced.", invoice.Name),
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (msgResult == DialogResult.Yes)
            {
                invoice.Delete();
                UpdateTreeInvoices();
            }
        }

        /// <summary>
        /// The first tree load happens here rather than in the constructor, after the form and its
        /// controls have been created.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            UpdateTreeInvoices();
        }

        /// <summary>
        /// Clears and rebuilds the whole tree from a fresh WOMInvoice.GetInvoices call. Single
        /// invoices come first in loaded order, then one node per chain in ascending chain number
        /// with its invoices ordered by date. Invoice nodes carry the WOMInvoice and chain nodes
        /// the int chain number as Tag, which GetSelectedInvoice and btnAddNew_Click rely on. When
        /// selectInvoice matches a primary key, that node is selected again after the rebuild.
        /// </summary>
        private void UpdateTreeInvoices(Guid? selectInvoice = null)
        {
            TreeNode selectedNode = null;

            treInvoices.Nodes.Clear();

            m_invoices = WOMInvoice.GetInvoices();

            // Erst alle mit einer Chain suchen, nach Chain-Nummer und Datum sortieren
            var invoicesChains = m_invoices.Where(t => t.ChainNumber.HasValue).OrderBy(t => t.ChainNumber.Value).ThenBy(t => t.Date).ToList();

            // Dann alle ohne Chain
            foreach (WOMInvoice invoice in m_invoices.Where(t => !t.ChainNumber.HasValue).ToList())
            {
                TreeNode node = treInvoices.Nodes.Add(invoice.Name);
                node.Tag = invoice;

                if (invoice.PrimaryKey == selectInvoice) selectedNode = node;
            }

            // Dann alle mit Chain nach Nummer
            foreach (var chain in invoicesChains.GroupBy(t => t.ChainNumber.Value))
            {
                TreeNode nodeChain = treInvoices.Nodes.Add($"{m_lngTextInvoiceChain} {chain.Key}");
                nodeChain.Tag = chain.Key;
                // A new italic Font is created for each chain node on every rebuild.
                nodeChain.NodeFont = new System.Drawing.Font(treInvoices.Font.FontFamily, treInvoices.Font.Size, System.Drawing.FontStyle.Italic);

                foreach (var invoice in chain)
                {
                    TreeNode node = nodeChain.Nodes.Add(invoice.Name);
                    node.Tag = invoice;

                    if (invoice.PrimaryKey == selectInvoice) selectedNode = node;
                }

                // Chains are expanded so their invoices can be selected without opening each chain
                // node.
                nodeChain.Expand();
            }

            if (selectedNode != null)
                treInvoices.SelectedNode = selectedNode;
            treInvoices.Focus();

            // Every rebuild also reloads the invoice entities and the positions panel in the main
            // window.
            RefreshJobPosPanel();
        }

        /// <summary>
        /// Leaves the create panel without creating anything and returns to the invoice list.
        /// </summary>
        private void btnNewCancel_Click(object sender, EventArgs e)
        {
            grpInvoices.Visible = true;
            grpNew.Visible = false;
            treInvoices.Focus();
        }

        /// <summary>
        /// Rejects empty or whitespace-only names and stores the trimmed name. A single invoice is
        /// created with chain number -1; otherwise the selected list key is used, so choosing the
        /// "New" entry opens a new chain one above the highest existing number.
        /// </summary>
        private void btnNewOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtInvoiceName.Text))
            {
                MessageDialogs.VXMessageBox.Show(Translation.Txt(CLASS_NAME, "btnNewOk_Click_MissingInvoiceName", "Invoice name is required."),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtInvoiceName.Focus();
                return;
            }

            if (optSingleInvoice.Checked)
                WOMInvoice.CreateNew(null, txtInvoiceName.Text.Trim(), -1);
            else
            {
                // The chain list normally has an item selected, because
                // optInvoiceChain_CheckedChanged selects the first entry whenever the list becomes
                // enabled without a selection.
                var chain = (KeyValuePair<int, string>)lstInvoiceChains.SelectedItem;
                WOMInvoice.CreateNew(null, txtInvoiceName.Text.Trim(), chain.Key);
            }

            grpInvoices.Visible = true;
            grpNew.Visible = false;

            UpdateTreeInvoices();
            treInvoices.Focus();
        }

        /// <summary>
        /// Enables the chain list only while the chain option is checked, and matches its colour to
        /// an editable text box or to the panel background.
        /// </summary>
        private void optInvoiceChain_CheckedChanged(object sender, EventArgs e)
        {
            lstInvoiceChains.Enabled = optInvoiceChain.Checked;
            if (lstInvoiceChains.Enabled)
            {
                lstInvoiceChains.BackColor = txtInvoiceName.BackColor;
                // Items[0] is the "New" entry, so turning on the chain option without a
                // preselected chain defaults to starting a new chain.
                if (lstInvoiceChains.SelectedItem == null && lstInvoiceChains.Items.Count > 0)
                    lstInvoiceChains.SelectedItem = lstInvoiceChains.Items[0];
            }
            else
                lstInvoiceChains.BackColor = grpNew.BackColor;
        }

        /// <summary>
        /// Does nothing without a selected invoice. In change mode the invoice goes only to
        /// m_jobPos, and the dialog closes only when ChangeInvoice reports success; otherwise it
        /// goes to every job position returned by GetUninvoicedJobPositionPks, after which the tree
        /// and positions panel are reloaded.
        /// </summary>
        private void btnAssignInvoice_Click(object sender, EventArgs e)
        {
            var invoice = GetSelectedInvoice();
            if (invoice == null)
                return;

            if (m_changeInvoice)
            {
                var msgResult = MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "AssignInvoiceSingleJosPosConfirmation", "Are you sure you want to assign invoice \"{0}\" to selected job position", invoice.Name),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (msgResult == DialogResult.Yes)
                {
                    if (invoice.ChangeInvoice(m_jobPos.POS_PK))
                    {
                        RefreshJobPosPanel();
                        Close();
                    }
                }
            }
            else
            {
                var msgResult = MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "AssignInvoiceConfirmation", "Are you sure you want to assign invoice \"{0}\" to job positions?", invoice.Name),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (msgResult == DialogResult.Yes)
                {
                    invoice.AssignJobPositions(WOMInvoice.GetUninvoicedJobPositionPks());

                    UpdateTreeInvoices();
                    RefreshJobPosPanel();
                }
            }
        }

        /// <summary>
        /// After confirmation, DistributeInvoice sets the status of the invoice's job positions and
        /// reloads the tree.
        /// </summary>
        private void btnSendInvoice_Click(object sender, EventArgs e)
        {
            var invoice = GetSelectedInvoice();
            if (invoice == null)
                return;

            var msgResult = MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "SendInvoiceConfirmation", "Are you sure you want to send invoice \"{0}\"?", invoice.Name),
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (msgResult == DialogResult.Yes)
            {
                DistributeInvoice(invoice);
            }
        }

        /// <summary>
        /// Exports the invoice's documents into a folder named after the invoice and the current
        /// date in yyyyMMdd form below the project's document path. An existing folder of that name
        /// is deleted with its contents first, so a second export of the same invoice on the same
        /// day replaces the first. The job overview dialog writes its own documents into the folder
        /// before the per-position files are copied.
        /// </summary>
        private void DistributeInvoiceDocuments(WOMInvoice invoice, DIALOGS.ExportDocumentsResult dialogResult)
        {
            Cursor.Current = Cursors.WaitCursor;

            string postDocuPath = WCProject.CurrentProject.Directory.MiscDocuPath;
            string exportPath = Path.Combine(postDocuPath, $"{invoice.Name}_{DateTime.Now:yyyyMMdd}");

            if (Directory.Exists(exportPath))
                Directory.Delete(exportPath, true);
            Directory.CreateDirectory(exportPath);

            // LST bereitstellen
            WorkOrderJobOverviewDialog.OpenCurrent(invoice.JobVariant.JV_Job_FK.Value, invoice.JobVariant.JV_PK);
            {
                // The overview dialog names its output from the invoice name and the date in
                // yyyy-MM-dd form, unlike the folder, which uses the date without dashes.
                WorkOrderJobOverviewDialog.Current.DistributeInvoiceDocuments(invoice, exportPath, $"{invoice.Name}_{DateTime.Now:yyyy-MM-dd}");
            }
            WorkOrderJobOverviewDialog.CloseCurrent();

            // The dialog is disabled while files are copied. It is enabled again at the end, also
            // when an exception occurs.
            this.Enabled = false;
            // Progress bar, enabled state and cursor are restored in the finally block even when
            // copying or report generation throws.
            try
            {

            // In Ordner der Hauptobjektgruppe aufteilen
            var mainObjectGroups = invoice.GetAssignedJobPositions().
                OrderBy(t => t.MainObjectName).ThenBy(t => t.WorkGroupName).ThenBy(t => t.JobPos.POS_Distance).ThenBy(t => t.JobPos.POS_SortOrder).ToList()
                .GroupBy(t => t.MainObjectName).ToList();

            // The positions are sorted by main object, work group, distance and sort order before
            // grouping, so files are numbered in that order; the progress bar advances once per
            // main object group.
            progressBarSendInvoice.Maximum = mainObjectGroups.Count;
            progressBarSendInvoice.Visible = true;
            progressBarSendInvoice.Value = 0;

            foreach (var mainObjectGroup in mainObjectGroups)
            {
                progressBarSendInvoice.Value++;
                progressBarSendInvoice.Refresh();

                // Positions without a main object or work group name go into folders called
                // "_unknown_".
                string mainObjectFolder = mainObjectGroup.Key ?? "_unknown_";
                Directory.CreateDirectory(Path.Combine(exportPath, mainObjectFolder));

                // The counter belongs to a main object and runs across all its work groups, rising
                // only when a file is actually copied, so file numbers start at 001 per main
                // object folder.
                int counter = 0;

                // In Ordner der Arbeitsgruppen aufteilen
                foreach (var workGroup in mainObjectGroup.GroupBy(t => t.WorkGroupName))
                {
                    // Wird auch für Bilder usw. zum kopieren verwendet
                    List<string> sourceFileNames = new List<string>();

                    string workGroupFolder = workGroup.Key ?? "_unknown_";
                    string distributionFolder = Path.Combine(exportPath, mainObjectFolder + "\\" + workGroupFolder);
                    Directory.CreateDirectory(distributionFolder);

                    // Haltungsdifferenzialbilder usw. bereitstellen
                    foreach (var invoiceJobPosition in workGroup)
                    {
                        // One database call per position collects the DOCU rows changed by
                        // CopyDocument, saves them, and the returned rows are then attached to the
                        // project's shared entity context. sourceFileNames is shared by all
                        // positions of a work group, so a file name linked to several of them is
                        // handled only once per work group, compared without regard to case.
                        WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        {
                            List<DOCU> updatedDocus = new List<DOCU>();

                            // Only documents that reference this job position and have no deletion
                            // mark are exported.
                            foreach (var docFile in context.DOCU.Where(t => t.DOC_Record_REF != null && t.DOC_Record_REF.Value == invoiceJobPosition.JobPos.POS_PK && t.DOC_Deleted == null).ToList())
                            {
                                if (sourceFileNames.Contains((docFile.DOC_FileName?.ToUpper() ?? string.Empty)))
                                    continue;
                                sourceFileNames.Add(docFile.DOC_FileName?.ToUpper() ?? string.Empty);

                                // A document is looked up first under its stored subfolder of the
                                // document path and then directly in the document path; if neither
                                // file exists it is skipped, although its name is already recorded
                                // as handled.
                                var sourceFile = Path.Combine(docFile.DOC_FilePath == null ? WCProject.CurrentProject.Directory.MiscDocuPath : Path.Combine(WCProject.CurrentProject.Directory.MiscDocuPath, docFile.DOC_FilePath), docFile.DOC_FileName);
                                if (!File.Exists(sourceFile))
                                    sourceFile = Path.Combine(WCProject.CurrentProject.Directory.MiscDocuPath, docFile.DOC_FileName);
                                if (!File.Exists(sourceFile))
                                    continue;

                                // Photos, clips and work protocols get the prefixes FO, VI and EP
                                // and other types no prefix, each only when the matching option
                                // was chosen in the export dialog; the counter is pre-incremented
                                // so the first copied file gets number 1.
                                if (docFile.DOC_Type == "DOC_PIC")
                                {
                                    if (dialogResult.PhotoFiles)
                                        CopyDocument(context, docFile, updatedDocus, invoiceJobPosition, "FO", mainObjectFolder, workGroupFolder, sourceFile, distributionFolder, ++counter);
                                }
                                else if (docFile.DOC_Type == "DOC_CLI")
                                {
                                    if (dialogResult.VideoFiles)
                                        CopyDocument(context, docFile, updatedDocus, invoiceJobPosition, "VI", mainObjectFolder, workGroupFolder, sourceFile, distributionFolder, ++counter);
                                }
                                else if (docFile.DOC_Type == "DOC_WRP")
                                {
                                    if (dialogResult.WorkInstallationProtocol)
                                        CopyDocument(context, docFile, updatedDocus, invoiceJobPosition, "EP", mainObjectFolder, workGroupFolder, sourceFile, distributionFolder, ++counter);
                                }
                                else
                                {
                                    if (dialogResult.AllOtherFiles)
                                        CopyDocument(context, docFile, updatedDocus, invoiceJobPosition, string.Empty, mainObjectFolder, workGroupFolder, sourceFile, distributionFolder, ++counter);
                                }
                            }

                            // Persists the new document descriptions set by CopyDocument within
                            // this context before the rows are returned.
                            context.SaveChanges(false);

                            return updatedDocus;
                        }).ForEach(docu => WCProject.CurrentProject.UserDatabase.Entity.AttachIfDetached(docu));
                    }

                    // WorkOrder-PlannedMethodsReport (AB_ Name)
                    if (dialogResult.PlannedMethodReport)
                    {
                        // The planned methods report for the whole work group is built from its
                        // first position only and saved as AB_ followed by the main object and
                        // work group folder names.
                        DistributeInvoice_GenerateWorkOrderPlannedMethodReport(workGroup.FirstOrDefault(), Path.Combine(distributionFolder, "AB_" + mainObjectFolder + "_" + workGroupFolder + ".pdf"));
                    }

                    // Wenn es der "unknown" Ordner ist und keine Datei bereitgestellt wird, Ordner wieder löschen
                    if (workGroupFolder == "_unknown_" && Directory.GetFiles(distributionFolder).Length == 0)
                        Directory.Delete(distributionFolder);
                }
            }

            // Other windows are notified of the changed work order data only after every group has
            // been exported.
            Messaging.SpreadMessage(this, Messages.WORKORDERLISTCHANGED);
            }
            finally
            {
            progressBarSendInvoice.Visible = false;
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies one document under a generated name and sets that name as description of every
        /// DOCU row with the same file name. The name is prefix, main object, work group,
        /// three-digit counter and distance with one to two decimals, plus the source extension:
        /// prefix FO, main object M1, work group G2, counter 7 and distance 12.5 give
        /// FO_M1_G2_007_12.5.jpg for a .jpg source. A missing distance counts as 0 and prints 0.0,
        /// and an empty prefix leaves a leading underscore.
        /// </summary>
        private void CopyDocument(WCUSEREntities context, DOCU docFile, List<DOCU> updatedDocus, WOMInvoice.InvoiceJobPosition invoiceJobPosition, string targetFileName, string mainObjectFolder, string workGroupFolder, string sourceFile, string distributionFolder, int counter)
        {
            decimal distance = invoiceJobPosition.JobPos.POS_Distance.GetValueOrDefault();
            targetFileName = $"{targetFileName}_{mainObjectFolder}_{workGroupFolder}_{counter:000}_{distance:0.0#}";
            targetFileName += Path.GetExtension(sourceFile);

            File.Copy(sourceFile, Path.Combine(distributionFolder, targetFileName));

            context.DOCU.Where(t => t.DOC_FileName == docFile.DOC_FileName).ToList().ForEach(docu =>
            {
                updatedDocus.Add(docu);
                docu.DOC_Description = Path.GetFileName(targetFileName);
            });
        }

        /// <summary>
        /// Sets the status code of the invoice's job positions under a wait cursor, then rebuilds
        /// the tree with this invoice selected again.
        /// </summary>
        private void DistributeInvoice(WOMInvoice invoice)
        {
            Cursor.Current = Cursors.WaitCursor;

            invoice.SetJosPosGAEBStatus("4");

            Cursor.Current = Cursors.Default;
            UpdateTreeInvoices(invoice.PrimaryKey);
        }

        /// <summary>
        /// Writes the planned methods report for one position's object and work group into
        /// outputFilename.
        /// </summary>
        private void DistributeInvoice_GenerateWorkOrderPlannedMethodReport(WOMInvoice.InvoiceJobPosition invoiceJobPos, string outputFilename)
        {
            // Without an object reference, a work group reference or an inspection no report is written.
            if (invoiceJobPos?.JobPos?.POS_Object_REF == null || invoiceJobPos?.JobPos?.POS_WorkGroup_REF == null)
                return;

            // The position's work group key selects the work group shown by the report.
            Guid websiteWorkGroupPk = invoiceJobPos.JobPos.POS_WorkGroup_REF.Value;

            // Print settings point the report output at the target folder and file.
            VxPrintSettings printSettings = new VxPrintSettings(WCProject.CurrentProject);
            printSettings.OptGeneral.OutputFolderPath = Path.GetDirectoryName(outputFilename);
            printSettings.OptGeneral.OutputFilePath = outputFilename;
            ReportObjectAndInspection reportData = new ReportObjectAndInspection();

            BaseReport report;
            // Object type NOD selects the node inspection and node report; any other type is
            // treated as a section. The inspection comes from the position or else from the first
            // inspection stored for the object, and without one no report is written.
            if (invoiceJobPos.JobPos.POS_ObjectType == "NOD")
            {
                var inspPk = invoiceJobPos.JobPos.POS_Inspection_REF ?? WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODINSP.FirstOrDefault(t => t.INS_Node_FK == invoiceJobPos.JobPos.POS_Object_REF.Value)?.INS_PK);
                if (inspPk == null)
                    return;
                reportData.ForNode(printSettings, inspPk.Value, null);

                report = new WorkOrderNodePlannedMethodsReport("NOD-WorkOrderNodePlannedMethods.lst", reportData, websiteWorkGroupPk);
            }
            else
            {
                var inspPk = invoiceJobPos.JobPos.POS_Inspection_REF ?? WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECINSP.FirstOrDefault(t => t.INS_Section_FK == invoiceJobPos.JobPos.POS_Object_REF.Value)?.INS_PK);
                if (inspPk == null)
                    return;
                reportData.ForSection(printSettings, MainObjectType.Section, inspPk.Value, null);

                report = new WorkOrderPlannedMethodsReport("SEC-WorkOrderPlannedMethods.lst", reportData, websiteWorkGroupPk);
            }
            // The report needs the same print settings object that holds the output path.
            report.m_printSettings = printSettings;

            // Preview files are merged into the output file only when generation reports success.
            if (report.GenerateReport(false, true, printSettings.ReportTitle_WorkOrderPlannedMethod) == GenerateStatus.Success)
                printSettings.MergePreviewFiles(outputFilename);
        }

        /// <summary>
        /// After confirmation, sets a different status code on the invoice's job positions than
        /// sending does, then rebuilds the tree.
        /// </summary>
        private void btnAcceptInvoice_Click(object sender, EventArgs e)
        {
            var invoice = GetSelectedInvoice();
            if (invoice == null)
                return;

            var msgResult = MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "AcceptInvoiceConfirmation", "Are you sure you want to accept invoice \"{0}\"?", invoice.Name),
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (msgResult == DialogResult.Yes)
            {
                invoice.SetJosPosGAEBStatus("5");
                UpdateTreeInvoices();
            }
        }

        /// <summary>
        /// Returns null when nothing is selected, when the node has no Tag, or when the node has
        /// children, as chain nodes with invoices do; an empty chain node's int Tag also gives null
        /// through the as cast.
        /// </summary>
        private WOMInvoice GetSelectedInvoice()
        {
            treInvoices.Focus();
            if (treInvoices.SelectedNode == null || treInvoices.SelectedNode.Tag == null || (treInvoices.SelectedNode.Tag != null && treInvoices.SelectedNode.Nodes.Count > 0))
                return null;
            return treInvoices.SelectedNode.Tag as WOMInvoice;
        }

        /// <summary>
        /// Does nothing without an active main form. Otherwise every cached JOBINVOICE and
        /// JOBINVPOS entity is reloaded with StoreWins, so database values overwrite any values
        /// held in memory, before the positions panel refreshes; in change mode its grid filter is
        /// applied again.
        /// </summary>
        private void RefreshJobPosPanel()
        {
            if (FormBase.ActiveForm == null) return;

            WCProject.CurrentProject.UserDatabase.Entity.JOBINVOICE
                .ToList()
                .ForEach(t =>
                {
                    WCProject.CurrentProject.UserDatabase.Entity.Refresh(RefreshMode.StoreWins, t);
                });
            WCProject.CurrentProject.UserDatabase.Entity.JOBINVPOS
                .ToList()
                .ForEach(t =>
                {
                    WCProject.CurrentProject.UserDatabase.Entity.Refresh(RefreshMode.StoreWins, t);
                });

            FormBase.ActiveForm.CurrentWorkOrderPositionsPanel?.RefreshData();
            if (m_jobPos != null)
            {
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.GridContainer.ApplyFilter();
            }
        }

        /// <summary>
        /// The document export runs only when the options dialog closes with OK, and uses the
        /// options chosen there.
        /// </summary>
        private void btnSendInvoiceDocuments_Click(object sender, EventArgs e)
        {
            var invoice = GetSelectedInvoice();
            if (invoice == null)
                return;

            DIALOGS.WorkOrderInvoiceExportDocumentsDialog dialog = new DIALOGS.WorkOrderInvoiceExportDocumentsDialog(invoice.Name);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                DistributeInvoiceDocuments(invoice, dialog.Result);
            }
        }

        /// <summary>
        /// Disposes designer components only on explicit disposal, before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the DialogResult values set here on the create, delete and create panel
        /// buttons are reset to None in Initialize. Both AcceptButton and CancelButton are
        /// btnCancel, so Enter and Escape each close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderInvoiceManagementDialog));
            this.btnCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.grpInvoices = new GroupBox();
            this.btnSendInvoiceDocuments = new Button();
            this.btnAcceptInvoice = new Button();
            this.btnSendInvoice = new Button();
            this.btnAssignInvoice = new Button();
            this.treInvoices = new TreeView();
            this.btnDelete = new Button();
            this.btnAddNew = new Button();
            this.grpNew = new GroupBox();
            this.lstInvoiceChains = new ListBox();
            this.optInvoiceChain = new RadioButton();
            this.optSingleInvoice = new RadioButton();
            this.txtInvoiceName = new TextBox();
            this.lblInvoiceName = new Label();
            this.btnNewCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.btnNewOk = new TORLATIX.Core.UI.ButtonOK();
            this.progressBarSendInvoice = new ProgressBar();
            this.grpInvoices.SuspendLayout();
            this.grpNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(345, 506);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 44);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpInvoices
            // 
            this.grpInvoices.Controls.Add(this.btnSendInvoiceDocuments);
            this.grpInvoices.Controls.Add(this.btnAcceptInvoice);
            this.grpInvoices.Controls.Add(this.btnSendInvoice);
            this.grpInvoices.Controls.Add(this.btnAssignInvoice);
            this.grpInvoices.Controls.Add(this.treInvoices);
            this.grpInvoices.Controls.Add(this.btnDelete);
            this.grpInvoices.Controls.Add(this.btnAddNew);
            this.grpInvoices.Location = new System.Drawing.Point(21, 20);
            this.grpInvoices.Margin = new Padding(4);
            this.grpInvoices.Name = "grpInvoices";
            this.grpInvoices.Padding = new Padding(4);
            this.grpInvoices.Size = new System.Drawing.Size(431, 460);
            this.grpInvoices.TabIndex = 1;
            this.grpInvoices.TabStop = false;
            this.grpInvoices.Text = "Available invoices";
            // 
            // btnSendInvoiceDocuments
            // 
            this.btnSendInvoiceDocuments.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSendInvoiceDocuments.Image = ((System.Drawing.Image)(resources.GetObject("btnSendInvoiceDocuments.Image")));
            this.btnSendInvoiceDocuments.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendInvoiceDocuments.Location = new System.Drawing.Point(216, 320);
            this.btnSendInvoiceDocuments.Name = "btnSendInvoiceDocuments";
            this.btnSendInvoiceDocuments.Padding = new Padding(5, 0, 0, 0);
            this.btnSendInvoiceDocuments.Size = new System.Drawing.Size(208, 44);
            this.btnSendInvoiceDocuments.TabIndex = 11;
            this.btnSendInvoiceDocuments.Text = "Export invoice documents";
            this.btnSendInvoiceDocuments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendInvoiceDocuments.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSendInvoiceDocuments.UseVisualStyleBackColor = true;
            this.btnSendInvoiceDocuments.Click += new EventHandler(this.btnSendInvoiceDocuments_Click);
            // 
            // btnAcceptInvoice
            // 
            this.btnAcceptInvoice.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAcceptInvoice.Image = ((System.Drawing.Image)(resources.GetObject("btnAcceptInvoice.Image")));
            this.btnAcceptInvoice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAcceptInvoice.Location = new System.Drawing.Point(8, 364);
            this.btnAcceptInvoice.Name = "btnAcceptInvoice";
            this.btnAcceptInvoice.Padding = new Padding(5, 0, 0, 0);
            this.btnAcceptInvoice.Size = new System.Drawing.Size(208, 44);
            this.btnAcceptInvoice.TabIndex = 10;
            this.btnAcceptInvoice.Text = "Accept Invoice";
            this.btnAcceptInvoice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAcceptInvoice.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAcceptInvoice.UseVisualStyleBackColor = true;
            this.btnAcceptInvoice.Click += new EventHandler(this.btnAcceptInvoice_Click);
            // 
            // btnSendInvoice
            // 
            this.btnSendInvoice.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSendInvoice.Image = ((System.Drawing.Image)(resources.GetObject("btnSendInvoice.Image")));
            this.btnSendInvoice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendInvoice.Location = new System.Drawing.Point(7, 320);
            this.btnSendInvoice.Name = "btnSendInvoice";
            this.btnSendInvoice.Padding = new Padding(5, 0, 0, 0);
            this.btnSendInvoice.Size = new System.Drawing.Size(209, 44);
            this.btnSendInvoice.TabIndex = 10;
            this.btnSendInvoice.Text = "Send Invoice";
            this.btnSendInvoice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendInvoice.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSendInvoice.UseVisualStyleBackColor = true;
            this.btnSendInvoice.Click += new EventHandler(this.btnSendInvoice_Click);
            // 
            // btnAssignInvoice
            // 
            this.btnAssignInvoice.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAssignInvoice.Image = ((System.Drawing.Image)(resources.GetObject("btnAssignInvoice.Image")));
            this.btnAssignInvoice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAssignInvoice.Location = new System.Drawing.Point(8, 408);
            this.btnAssignInvoice.Name = "btnAssignInvoice";
            this.btnAssignInvoice.Padding = new Padding(5, 0, 0, 0);
            this.btnAssignInvoice.Size = new System.Drawing.Size(208, 44);
            this.btnAssignInvoice.TabIndex = 9;
            this.btnAssignInvoice.Text = "Assign Invoice";
            this.btnAssignInvoice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAssignInvoice.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAssignInvoice.UseVisualStyleBackColor = true;
            this.btnAssignInvoice.Click += new EventHandler(this.btnAssignInvoice_Click);
            // 
            // treInvoices
            // 
            this.treInvoices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treInvoices.Location = new System.Drawing.Point(8, 20);
            this.treInvoices.Name = "treInvoices";
            this.treInvoices.Size = new System.Drawing.Size(416, 294);
            this.treInvoices.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnDelete.DialogResult = DialogResult.OK;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(216, 364);
            this.btnDelete.Margin = new Padding(4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Padding = new Padding(5, 0, 0, 0);
            this.btnDelete.Size = new System.Drawing.Size(208, 44);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete Invoice";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAddNew.DialogResult = DialogResult.OK;
            this.btnAddNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNew.Image")));
            this.btnAddNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNew.Location = new System.Drawing.Point(216, 408);
            this.btnAddNew.Margin = new Padding(4);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Padding = new Padding(5, 0, 0, 0);
            this.btnAddNew.Size = new System.Drawing.Size(208, 44);
            this.btnAddNew.TabIndex = 0;
            this.btnAddNew.Text = "Create Invoice";
            this.btnAddNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNew.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new EventHandler(this.btnAddNew_Click);
            // 
            // grpNew
            // 
            this.grpNew.Controls.Add(this.lstInvoiceChains);
            this.grpNew.Controls.Add(this.optInvoiceChain);
            this.grpNew.Controls.Add(this.optSingleInvoice);
            this.grpNew.Controls.Add(this.txtInvoiceName);
            this.grpNew.Controls.Add(this.lblInvoiceName);
            this.grpNew.Controls.Add(this.btnNewCancel);
            this.grpNew.Controls.Add(this.btnNewOk);
            this.grpNew.Location = new System.Drawing.Point(21, 20);
            this.grpNew.Name = "grpNew";
            this.grpNew.Size = new System.Drawing.Size(431, 460);
            this.grpNew.TabIndex = 2;
            this.grpNew.TabStop = false;
            this.grpNew.Text = "Create new invoice";
            // 
            // lstInvoiceChains
            // 
            this.lstInvoiceChains.FormattingEnabled = true;
            this.lstInvoiceChains.ItemHeight = 16;
            this.lstInvoiceChains.Location = new System.Drawing.Point(236, 108);
            this.lstInvoiceChains.Name = "lstInvoiceChains";
            this.lstInvoiceChains.Size = new System.Drawing.Size(132, 180);
            this.lstInvoiceChains.TabIndex = 7;
            // 
            // optInvoiceChain
            // 
            this.optInvoiceChain.AutoSize = true;
            this.optInvoiceChain.Location = new System.Drawing.Point(216, 84);
            this.optInvoiceChain.Name = "optInvoiceChain";
            this.optInvoiceChain.Size = new System.Drawing.Size(103, 20);
            this.optInvoiceChain.TabIndex = 6;
            this.optInvoiceChain.TabStop = true;
            this.optInvoiceChain.Text = "Invoice chain";
            this.optInvoiceChain.UseVisualStyleBackColor = true;
            this.optInvoiceChain.CheckedChanged += new EventHandler(this.optInvoiceChain_CheckedChanged);
            // 
            // optSingleInvoice
            // 
            this.optSingleInvoice.AutoSize = true;
            this.optSingleInvoice.Location = new System.Drawing.Point(8, 84);
            this.optSingleInvoice.Name = "optSingleInvoice";
            this.optSingleInvoice.Size = new System.Drawing.Size(109, 20);
            this.optSingleInvoice.TabIndex = 5;
            this.optSingleInvoice.TabStop = true;
            this.optSingleInvoice.Text = "Single invoice";
            this.optSingleInvoice.UseVisualStyleBackColor = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.Location = new System.Drawing.Point(8, 48);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.Size = new System.Drawing.Size(416, 22);
            this.txtInvoiceName.TabIndex = 4;
            // 
            // lblInvoiceName
            // 
            this.lblInvoiceName.AutoSize = true;
            this.lblInvoiceName.Location = new System.Drawing.Point(8, 32);
            this.lblInvoiceName.Name = "lblInvoiceName";
            this.lblInvoiceName.Size = new System.Drawing.Size(90, 16);
            this.lblInvoiceName.TabIndex = 3;
            this.lblInvoiceName.Text = "Invoice name:";
            // 
            // btnNewCancel
            // 
            this.btnNewCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNewCancel.DialogResult = DialogResult.Cancel;
            this.btnNewCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnNewCancel.Image")));
            this.btnNewCancel.Location = new System.Drawing.Point(323, 408);
            this.btnNewCancel.Name = "btnNewCancel";
            this.btnNewCancel.Size = new System.Drawing.Size(100, 44);
            this.btnNewCancel.TabIndex = 2;
            this.btnNewCancel.Text = "buttonCancel1";
            this.btnNewCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNewCancel.UseVisualStyleBackColor = true;
            this.btnNewCancel.Click += new EventHandler(this.btnNewCancel_Click);
            // 
            // btnNewOk
            // 
            this.btnNewOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNewOk.DialogResult = DialogResult.OK;
            this.btnNewOk.Image = ((System.Drawing.Image)(resources.GetObject("btnNewOk.Image")));
            this.btnNewOk.Location = new System.Drawing.Point(223, 408);
            this.btnNewOk.Margin = new Padding(4);
            this.btnNewOk.Name = "btnNewOk";
            this.btnNewOk.Size = new System.Drawing.Size(100, 44);
            this.btnNewOk.TabIndex = 1;
            this.btnNewOk.Text = "OK";
            this.btnNewOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNewOk.UseVisualStyleBackColor = true;
            this.btnNewOk.Click += new EventHandler(this.btnNewOk_Click);
            // 
            // progressBarSendInvoice
            // 
            this.progressBarSendInvoice.Location = new System.Drawing.Point(28, 480);
            this.progressBarSendInvoice.Name = "progressBarSendInvoice";
            this.progressBarSendInvoice.Size = new System.Drawing.Size(416, 20);
            this.progressBarSendInvoice.TabIndex = 3;
            this.progressBarSendInvoice.Visible = false;
            // 
            // WorkOrderInvoiceManagementDialog
            // 
            this.AcceptButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 563);
            this.Controls.Add(this.progressBarSendInvoice);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpInvoices);
            this.Controls.Add(this.grpNew);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkOrderInvoiceManagementDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Work Order - Invoice Management";
            this.Shown += new EventHandler(this.Form_Shown);
            this.grpInvoices.ResumeLayout(false);
            this.grpNew.ResumeLayout(false);
            this.grpNew.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
