/*
 * Dialog that links one node observation to a node entry: either a row the user picks or a newly
 * created entry. On load the grid is bound to an empty list, which is then filled in the
 * background with the entries NodeModel.GetNodeEntriesWithoutObs returns for the parent node. OK
 * or a double-click writes the active row's key into the observation's OBS_Entry_REF and closes
 * the dialog. New creates an entry through NodeEntrySynchronizer, exposes it as
 * NewlyCreatedNodeEntry and closes. Handlers are attached in the constructor, outside design mode,
 * and detached on dispose.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Standards;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry
{
    public partial class NodeEntrySelectionDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry.NodeEntrySelectionDialog";

        /// <summary>
        /// Key of the NODOBS row to update. Both database actions use First on it, which throws if
        /// no row matches.
        /// </summary>
        private Guid _connectionObservationId;
        /// <summary>
        /// Used only to choose which entries are loaded into the grid.
        /// </summary>
        private Guid _parentNodeId;
        private GridModelBindingList<NodeEntryRowModel> _nodeEntries;

        public NodeEntrySelectionDialog(Guid obsId, Guid parentNodeId)
        {
            _connectionObservationId = obsId;
            _parentNodeId = parentNodeId;
            Initialize();
        }

        #region Properties

        /// <summary>
        /// Stays null unless New was clicked, so after the dialog closes a caller can tell whether
        /// an entry was created.
        /// </summary>
        public NODENTRY NewlyCreatedNodeEntry { get; private set; }

        #endregion

        #region Init

        private void Initialize()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                InitializeLanguage();
                AttachEventHandlers();
            }
        }

        private void InitializeLanguage()
        {
            Text = Translation.Txt(CLASS_NAME, "Caption", "Node Entry selection") + " (" + TORLATIXCommon.Application.Version + ")";
            cmdNew.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
            cmdNew.ImageSize = new Size(24, 24);
            cmdOk.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");
            cmdOk.ImageSize = new Size(24, 24);
            cmdCancel.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
            cmdCancel.ImageSize = new Size(24, 24);
        }

        private void AttachEventHandlers()
        {
            Load += Form_Load;
            Shown += Form_Shown;
            cmdNew.Click += cmdNew_Click;
            cmdCancel.Click += cmdCancel_Click;
            cmdOk.Click += cmdOk_Click;
        }

        private void DetachEventHandlers()
        {
            Load -= Form_Load;
            Shown -= Form_Shown;
            cmdNew.Click -= cmdNew_Click;
            cmdCancel.Click -= cmdCancel_Click;
            cmdOk.Click -= cmdOk_Click;
        }
        #endregion

        #region Event Handlers

        private void Form_Load(object sender, EventArgs e)
        {
            // The wait cursor set here is reset in Form_Shown.
            Cursor.Current = Cursors.AppStarting;
            PrepareGrid();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            Refresh();
            Cursor.Current = Cursors.Default;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (AttachReferenceNodeEntry())
            {
                Close();
            }
        }

        private void NodeEntryGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (AttachReferenceNodeEntry())
            {
                Close();
            }
        }
        
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            CreateNodeEntry();
            Close();
        }

        #endregion

        #region Grid

        private void PrepareGrid()
        {
            var nodeModel = ((ProjectModel)WCProject.CurrentProject.ProjectModel).NodeModel;
            // Column info is requested with false here, where the project control asks with true.
            _nodeEntries = new GridModelBindingList<NodeEntryRowModel>(nodeModel.GetNodeEntryColumnsInfo(false));
            LoadData(nodeModel);
            NodeEntryGrid.DataSource = _nodeEntries;
            NodeEntryGrid.UpdateGridLayout(nodeModel.GridListFont, Color.LightSteelBlue);

            var gridConfig = new GridConfig
            {
                Columns = _nodeEntries.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
            };
            UltraGridExtensions.UpdateColumns(NodeEntryGrid, gridConfig);
        }

        private void LoadData(NodeModel nodeModel)
        {
            // The query runs on the thread pool. The continuation is scheduled on the UI context
            // captured during Load, so AddRange and Refresh touch the grid on the UI thread.
            Task.Factory.StartNew(() => nodeModel.GetNodeEntriesWithoutObs(_parentNodeId))
                .ContinueWith(x =>
                {
                    _nodeEntries.AddRange(x.Result.ToList());
                    NodeEntryGrid.Refresh();
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false when there is no active row, so both callers leave the dialog open.
        /// Otherwise the row's entity is attached so that its NOE_PK can be read, its key is stored
        /// on the observation, and the change is saved.
        /// </summary>
        private bool AttachReferenceNodeEntry()
        {
            if (NodeEntryGrid.ActiveRow?.ListObject is NodeEntryRowModel nodeEntryRow)
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
                {
                    var entity = (NODENTRY)nodeEntryRow.DataObject;
                    context.Attach(entity);
                    var nodeObservation = context.NODOBS.First(x => x.OBS_PK == _connectionObservationId);
                    nodeObservation.OBS_Entry_REF = entity.NOE_PK;
                    context.SaveAndSendMessages();
                });

                return true;
            }
            return false;
        }

        /// <summary>
        /// The observation is loaded in the same context as the new entry, so one
        /// SaveAndSendMessages saves both the entry and any change the synchronizer makes to the
        /// observation.
        /// </summary>
        private void CreateNodeEntry()
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
            {
                var nodeObservation = context.NODOBS.First(n => n.OBS_PK == _connectionObservationId);
                var synchronizer = new NodeEntrySynchronizer();
                NODENTRY newNodeEntry = synchronizer.CreateNodeEntryAndUpdateObservation(nodeObservation);
                NewlyCreatedNodeEntry = newNodeEntry;
                // Add entry to DB
                context.AddObject(nameof(NODENTRY), newNodeEntry);
                context.SaveAndSendMessages();
            });
        }
        #endregion

        /// <summary>
        /// Detaches the handlers that were attached in Initialize.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                DetachEventHandlers();
            }
            base.Dispose(disposing);
        }
    }
}
