/*
 * Draws a 2D view of the current manhole from a node model and redraws it when the model, its
 * inspection, or a messaged node entry, part or observation changes. Changes that arrive while the
 * control is hidden only set a pending flag, and the next VisibleChanged turns that flag into one
 * redraw. ShowManhole builds a graph node through DataProvider and invalidates the control, and
 * OnPaint then has ManholeDraw render it into a new WCGraphicsScreen. That screen is kept so that
 * mouse moves and clicks can hit-test its highlight regions for tooltips and click actions. A
 * SINGLEMETHOD row dropped on the control starts a work order through WorkOrderPanel.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.UI;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.MainWindowUI;
using TORLATIX.App.ValvaRia.VX.MainWindowUI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.ValvaRia.Business;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.PIPEGRAPH;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.MainWindowUI.Sections;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.App.ValvaRia.VX.Workflows.PipeMeasurements;
using TORLATIX.App.ValvaRia.VX.Workflows.CableMeasurements;
using Node = TORLATIX.ValvaRia.GraphDrawing.Model.Node;

namespace TORLATIX.App.ValvaRia.VX.ManholeControls
{
    public class Manhole2DControl : Control, IVisibleControl
    {
        /// <summary>
        /// Source of the current node, inspection and observations. It is assigned only by
        /// SetModel, and ShowManhole reads it without a null check, so SetModel must run before any
        /// update.
        /// </summary>
        private INodeObjectModel _nodeModel;
        private ToolTip toolTip;
        /// <summary>
        /// Replaced on every paint that has a graph node, and null until the first one. The mouse
        /// handlers use it to find the highlight region under the cursor.
        /// </summary>
        private WCGraphicsScreen _wcgraphics;
        /// <summary>
        /// Last cursor position over a highlight region, with -1 meaning none yet. A move event at
        /// the same point then returns early instead of setting the tooltip again.
        /// </summary>
        private int _prevMouseMoveX = -1;
        private int _prevMouseMoveY = -1;
        /// <summary>
        /// Node id of the last manhole shown; the drag handlers do nothing while it has no value.
        /// </summary>
        private Guid? _currentManholeKey;

        /// <summary>
        /// Drawing model built by ShowManhole; while it is null, OnPaint draws nothing beyond the
        /// base control.
        /// </summary>
        private Node _graphNode;
        /// <summary>
        /// Job of the current inspection, reloaded only when the inspection points to a different
        /// job.
        /// </summary>
        private JOB _currentJob;
        private bool _disposed;
        /// <summary>
        /// Set when an update arrives while the control is hidden, and cleared by the redraw that
        /// follows.
        /// </summary>
        private bool _updateRequired;

        public GraphDataProvider DataProvider { get; set; }

        /// <summary>
        /// Reference to the WOP panel to create workorders on the proper node
        /// </summary>
        public PanelForWorkOrderPlanning WorkOrderPanel { get; set; }

        private EntityObject[] _observations = new EntityObject[0];

        /// <summary>
        /// Create manhole control
        /// </summary>
        public Manhole2DControl()
        {
            InitializeComponent();

            // ResizeRedraw repaints the whole control on resize, because OnPaint lays out the full
            // drawing from ClientRectangle; double buffering hides that full redraw.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            // The tooltip starts with empty text and hidden, so OnMouseMove can set and hide it
            // from the first event on.
            toolTip = new System.Windows.Forms.ToolTip();
            this.toolTip.SetToolTip(this, "");
            this.toolTip.Hide(this);

            // Messaging is an application-wide event source, so Dispose detaches this handler
            // again.
            Messaging.NewMessage += Messaging_NewMessage;
            VisibleChanged += ManholeControl_VisibleChanged;

            DragEnter += VisualPipe_DragEnter;
            DragDrop += VisualPipe_DragDrop;
            DragOver += VisualPipe_DragOver;
        }

        /// <summary>
        /// Dispose removes these same three handlers from whichever model is held at that time.
        /// </summary>
        internal void SetModel(INodeObjectModel model)
        {
            _nodeModel = model;

            _nodeModel.BaseObjectChanged += OnNodeChanged;
            _nodeModel.InspectionChanged += OnInspectionChanged;
            _nodeModel.NodeDataChanged += OnNodeDataChanged;
        }

        private void OnNodeDataChanged(object sender, EventArgs e)
        {
            UpdateOrSetPending();
        }

        private void OnInspectionChanged(object sender, Guid inspectionId)
        {
            // Reloads the job only when the inspection has a job key that differs from the cached
            // job; for example, a null cache and a set key loads the job, and an equal key skips
            // the lookup.
            if (_nodeModel.CurrentNodInsp != null &&
                _currentJob?.JOB_PK != _nodeModel.CurrentNodInsp.INS_Job_FK &&
                _nodeModel.CurrentNodInsp.INS_Job_FK != null)
            {
                SetCurrentJob(_nodeModel.CurrentNodInsp.INS_Job_FK.Value);
            }
            
            this.UpdateOrSetPending();
        }

        private void OnNodeChanged(object sender, Guid nodeId)
        {
            this.UpdateOrSetPending();
        }

        private void SetCurrentJob(Guid jobId)
        {
            this._currentJob = this.DataProvider.GetJob(jobId);
        }

        /// <summary>
        /// Called by the rotate buttons of ManholeDraw with a step in clock positions. It adds the
        /// step to the stored long-side reference, wraps the result into 0 to 11, and saves the
        /// change.
        /// </summary>
        private void UpdateCurrentInspectionLongSideRef(int rotation)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // First throws if no inspection with the current key is found in the context.
                var inspection = context.NODINSP.First(x => x.INS_PK == this._nodeModel.CurrentNodInsp.INS_PK);
                var newLongSideref = inspection.V_INS_LongSideRef + rotation;

                // If we rotate to the west we would have numbers like -1 -2 -3 which is incorrect.
                inspection.INS_LongsideRef = (((newLongSideref % 12) + 12) % 12).ToString();

                context.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// Update the current manhole
        /// </summary>
        public void UpdateOrSetPending()
        {
            // A hidden control defers the work; ManholeControl_VisibleChanged runs ShowManhole
            // once the control becomes visible.
            if (!Visible)
            {
                _updateRequired = true;
                return;
            }

            _updateRequired = false;

            ShowManhole();
        }
        
        private void ExecuteObjectChanged(Object[] args)
        {
            // Compares exact runtime types, so a subclass of these entity types does not match.
            // Only the first argument is inspected.
            Type changedType = args[0].GetType();
            if (changedType.Equals(typeof(NODENTRY)) || changedType.Equals(typeof(NODPART)) || changedType.Equals(typeof(NODOBS)))
            {
                // Without a current node there is nothing drawn to refresh.
                if (this._nodeModel?.CurrentNode != null)
                {
                    this.UpdateOrSetPending();
                }
            }
        }
        
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            switch (message)
            {
                // AdaptationMode_ON hides the control, so later updates are only marked pending;
                // AdaptationMode_OFF shows it again, and VisibleChanged then redraws if needed.
                case Messages.AdaptationMode_ON:
                    this.Visible = false;
                    break;
                case Messages.AdaptationMode_OFF:
                    this.Visible = true;
                    break;
                case Messages.ModificationMode_ON:
                    this.Enabled = false;
                    break;
                case Messages.ModificationMode_OFF:
                    this.Enabled = true;
                    break;
                case Messages.OBJECT_CHANGED:
                case Messages.OBJECT_ADDED:
                case Messages.OBJECT_DELETED:
                    this.ExecuteObjectChanged(args);
                    break;
            }
        }
        
        /// <summary>
        /// Updates the control if changes happened to it or its data object while it wasn't visible.
        /// </summary>
        private void ManholeControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && _updateRequired)
            {
                _updateRequired = false;
                ShowManhole();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls return at once instead of detaching handlers
            // and disposing the tooltip twice.
            if (_disposed)
                return;

            _disposed = true;
            if (disposing)
            {
                if (this._nodeModel != null)
                {
                    this._nodeModel.BaseObjectChanged -= this.OnNodeChanged;
                    this._nodeModel.InspectionChanged -= this.OnInspectionChanged;
                    this._nodeModel.NodeDataChanged -= this.OnNodeDataChanged;
                }

                Messaging.NewMessage -= Messaging_NewMessage;
                this.VisibleChanged -= this.ManholeControl_VisibleChanged;

                this.DragEnter -= this.VisualPipe_DragEnter;
                this.DragDrop -= this.VisualPipe_DragDrop;
                this.DragOver -= this.VisualPipe_DragOver;

                // Only the screen from the most recent paint is still held here.
                this._wcgraphics?.Dispose();

                this.DataProvider = null;
                this.toolTip.RemoveAll();
                this.toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Refreshes the manhole drawing based on the current node.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_graphNode == null)
                return;

            // A new screen wraps this paint's Graphics and is stored for hit-testing by
            // OnMouseMove and OnMouseClick until the next paint replaces it.
            _wcgraphics = new WCGraphicsScreen(e.Graphics, WCProject.CurrentProject)
            {
                m_clientRectangle = ClientRectangle
            };

            var areNodeEntriesPositionsFromBottom = _nodeModel.AreNodeEntriesPositionsFromBottom;
            var isNorthUp = this._nodeModel.CurrentNodInsp?.INS_InspectionDir == 1;

            bool hasUnlRot = ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature(LicenseFeature.HostGrandOpen);

            // The rotate buttons call back into UpdateCurrentInspectionLongSideRef, and selecting
            // a section calls ShowSelectedObject, which selects it in the grid.
            var manholeGraph = new ManholeDraw((WCGraphics)_wcgraphics, WCProject.CurrentProject.ProjectUnit())
            {
                ShowRotateButtons = true,
                UpdateCurrentInspectionLongSideRef = this.UpdateCurrentInspectionLongSideRef,
                ShowSelectedSection = this.ShowSelectedObject
            };
            // The top and the front view, node entries counted from the bottom where the model says so;
            // this ManholeDraw draws the top view in one orientation, so isNorthUp has no parameter here.
            manholeGraph.DrawManhole(this._graphNode, true, true, areNodeEntriesPositionsFromBottom);
        }

        private void ShowSelectedObject(Guid id)
        {
            GridSelectionHelper.SelectSection(id);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (this._wcgraphics == null)
                return;

            // Returns the region under the point, or null when the cursor is over no active part
            // of the drawing.
            WCHighLightRegion highLightRegion = this._wcgraphics.GetHighLightRegion(e.X, e.Y);

            // handle tooltips
            if (highLightRegion != null)
            {
                if (this._prevMouseMoveX == e.X && _prevMouseMoveY == e.Y)
                    return;//we have the tooltip already, no adjusting needed.

                _prevMouseMoveX = e.X;
                _prevMouseMoveY = e.Y;

                this.Cursor = Cursors.Hand;
                if (highLightRegion.Tooltip != null)
                {
                    this.toolTip.SetToolTip(this, highLightRegion.Tooltip);
                }
            }
            else
            {
                // Leaving all regions restores the default cursor and hides the tooltip; the
                // remembered position is kept.
                this.Cursor = Cursors.Default;
                this.toolTip.Hide(this);
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (this._wcgraphics != null)
            {
                WCHighLightRegion highLightRegion = this._wcgraphics.GetHighLightRegion(e.X, e.Y);

                // Regions without a click action are ignored, and so are clicks that hit no
                // region.
                if (highLightRegion?.OnClick != null)
                {
                    highLightRegion.OnClick();
                }
            }

            base.OnMouseClick(e);
        }

        public void ShowManhole()
        {
            // Returns without touching _graphNode while the model changes its base object, so the
            // previous drawing stays on screen.
            if (_nodeModel.IsBaseObjectChanging)
            {
                return;
            }

            // No current node clears the drawing; the invalidate makes OnPaint show an empty
            // control.
            if (_nodeModel.CurrentNode == null)
            {
                _graphNode = null;
                Invalidate();
                return;
            }

            // Builds the drawing model for the current node and inspection, then attaches its
            // observations. Rows whose DataObject is not a NODOBS are passed on as null by the as
            // cast.
            _graphNode = DataProvider.PrepareGraphNode(_nodeModel.CurrentNode, _nodeModel.InspectionId);
            _graphNode.Observations = DataProvider.PrepareNodeObservations(_nodeModel.Observations.Select(rowModel => rowModel.DataObject as NODOBS));

            // The stored id is what lets the drag handlers accept a drop.
            if (_nodeModel.NodeId != _currentManholeKey)
            {
                this._currentManholeKey = _nodeModel.NodeId;
            }

            Invalidate();

        }
        
        private void VisualPipe_DragDrop(object sender, DragEventArgs e)
        {
            var wo = WorkOrderFromDragEvent(e);

            // The work order is created for the dragged method with -1 for both position values
            // and the SectionPosition method type.
            this.WorkOrderPanel.New(wo.SM_PK, decimal.MinusOne, decimal.MinusOne, WOMMethods.WOMMethodType.SectionPosition);
        }

        /// <summary>
        /// Maps a dragged SINGLEMETHOD row to a WorkOrder. It returns null when the drag carries no
        /// DataRow.
        /// </summary>
        private WorkOrder WorkOrderFromDragEvent(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(DataRow)))
                return null;

            var row = (DataRow)e.Data.GetData(typeof(DataRow));

            var wo = new WorkOrder
            {
                SM_PK = row.Field<Guid>("SM_PK"),
                Name = row.Field<string>("SM_Key"),
                LengthType = row.Field<string>("SM_LengthType"),
            };
            // A method without a colour keeps the work order's default colour.
            if (!row.IsNull("SM_Color"))
                wo.SetDrawColor(row.Field<int>("SM_Color"));
            wo.SetLength(CoreLib.DataField(row.Field<decimal?>("SM_DefaultLength")));

            return wo;
        }

        private void VisualPipe_DragEnter(object sender, DragEventArgs e)
        {
            // With no manhole shown the effect is left as is.
            if (!_currentManholeKey.HasValue)
                return;

            var row = (DataRow)e.Data.GetData(typeof(System.Data.DataRow));

            // Only rows of the SINGLEMETHOD table get the Link effect; the drop handler reads SM_
            // columns that rows of that table are expected to have.
            if (row != null && row.Table.TableName == "SINGLEMETHOD")
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        private void VisualPipe_DragOver(object sender, DragEventArgs e)
        {
            // Checks the same conditions as DragEnter before reading the row into a work order.
            if (!this._currentManholeKey.HasValue)
                return;

            var row = (DataRow)e.Data.GetData(typeof(System.Data.DataRow));
            if (row == null || row.Table.TableName != "SINGLEMETHOD")
                return;

            WorkOrderFromDragEvent(e);
        }

        /// <summary>
        /// AllowDrop must be true, or the drag events subscribed in the constructor never fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AllowDrop = true;
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The interface reports the control's own Visible value.
        /// </summary>
        bool IVisibleControl.Visible => this.Visible;
    }
}
