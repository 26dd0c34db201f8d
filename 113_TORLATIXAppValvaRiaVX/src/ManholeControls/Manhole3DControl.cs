using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.MQData;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using WCViewportLayout = TORLATIX.App.ValvaRia.VX.ManholeControls.WCViewportLayout;
using FlowDirection = TORLATIX.ValvaRia.GraphDrawing.FlowDirection;
using Region = devDept.Eyeshot.Entities.Region;

namespace TORLATIX.App.ValvaRia.VX.ManholeControls
{
    // inside the namespace, so that it is found before the namespace TORLATIX.Entity
    using Entity = devDept.Eyeshot.Entities.Entity;

    /// <summary>
    /// 3D Manhole control for the new architecture.
    /// Visualizes sewer manhole 3D geometry using the Eyeshot viewport.
    /// Display only - no editing capabilities.
    /// </summary>
    public class Manhole3DControl : Control, IVisibleControl
    {
        // Flag indicating whether the object has been disposed
        private bool _disposed = false;

        // PROPERTIES
        /// <summary>
        ///  VX model of the selected node
        /// </summary>
        private INodeObjectModel _nodeModel;

        /// <summary>
        /// 3D model of the node selected to be drawn
        /// </summary>
        private TORLATIX.ValvaRia.Core3d.Model.Node3d _node3D;

        /// <summary>
        /// The 3D clock block drawing
        /// </summary>
        private BlockReference _clock;

        /// <summary>
        /// Layout of the 3D viewports
        /// </summary>
        private WCViewportLayout _viewport;

        /// <summary>
        /// Used for graph drawing of node
        /// </summary>
        private TORLATIX.ValvaRia.GraphDrawing.Model.Node _graphNode;

        /// <summary>
        /// List of all connections to show their inner view
        /// </summary>
        private List<TORLATIX.ValvaRia.GraphDrawing.Connection> _connections = new List<TORLATIX.ValvaRia.GraphDrawing.Connection>();

        /// <summary>
        /// Flag indicating whether the zoom should be fit when updating drawing
        /// </summary>
        private bool _zoomOnUpdate = false;

        /// <summary>
        /// Dictionary of parts of a defined inspection model, whose solid geometry is merged with mesh to two seperate entities
        /// Parts geometry can be then selected from the Eyeshot environment and their id is used to select appropriate row in the grid
        /// </summary>
        private Dictionary<Entity, Guid> _nodePartsMeshes = new Dictionary<Entity, Guid>();

        /// <summary>
        /// Dictionary of inner geometry parts belonging to inlets and outlets
        /// </summary>
        private Dictionary<Entity, Guid> _nodeInOutLetSections = new Dictionary<Entity, Guid>();

        /// <summary>
        /// Dictionary of in/out lets of a defined inspection model
        /// Inlet and outlet geometry can be selected from the Eyeshot environment and their id is used to select appropriate row in the grid
        /// </summary>
        private Dictionary<Entity, Guid> _nodeInOutLets = new Dictionary<Entity, Guid>();

        /// <summary>
        /// Dictionary of obstacle parts of a defined inspection model
        /// Obstacle geometry can be selected from the Eyeshot environment and their id is used to select appropriate row in the grid
        /// </summary>
        private Dictionary<Entity, Guid> _nodeObsParts = new Dictionary<Entity, Guid>();

        /// <summary>
        /// List of eyeshot entities the plugin adds into the viewport, so they can be cleared safely, before removing all entities with <see cref="EyeshotCollection{TEntity}.Clear()"/> function
        /// </summary>
        private List<Entity> _eyeshotEntities = new List<Entity>();

        /// <summary>
        /// List of labelsthe plugin adds into the viewport, so they can be cleared safely, before removing all entities with <see cref="EyeshotCollection{TEntity}.Clear()"/> function
        /// </summary>
        private List<LeaderAndText> _eyeshotLabels = new List<LeaderAndText>();

        /// <summary>
        /// Flag indicating whether the manhole should be updated in Do method, to omit from OnChange trigger
        /// </summary>
        private bool _updateRequired;

        /// <summary>
        /// Flag indicating whether the entry or part should be still selected after the 3D has been shown
        /// </summary>
        private Guid _entityToSelectId = Guid.Empty;

        private bool _canNavigate;

        private IContainer components;
        private System.Windows.Forms.Panel viewportPanel;

        /// <summary>
        /// Flag indicating whether the viewport has been initialized
        /// </summary>
        private bool _viewportInitialized;

        /// <summary>
        /// Provider of data from graph, seperate to not have that code in graph drawing plugin
        /// </summary>
        public Node3DDataProvider DataProvider { get; set; }

        /// <summary>
        /// Default constructor for VXDesigner
        /// </summary>
        public Manhole3DControl()
            : this(false)
        {
        }
        
        /// <summary>
        /// Creates a new instance of the 3D Manhole control
        /// </summary>
        public Manhole3DControl(bool canNavigate)
        {
            _canNavigate = canNavigate;
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }
        
        /// <summary>
        /// Sets the node model for this control
        /// </summary>
        /// <param name="nodeModel">The VX node model containing node data and event notifications</param>
        internal void SetModel(INodeObjectModel nodeModel)
        {
            // The old model's handlers are detached first, so a replaced model does not keep
            // driving this control.
            if (_nodeModel != null)
            {
                DetachEventHandlers();
            }
            
            _nodeModel = nodeModel;
            _zoomOnUpdate = true;
            
            AttachHandlers();
        }
        
        /// <summary>
        /// Sets the flag to zoom to fit on next redraw
        /// </summary>
        internal void SetToZoomToFitOnRedraw()
        {
            _zoomOnUpdate = true;
        }
        
        /// <summary>
        /// Attaches event handlers from the node model
        /// </summary>
        private void AttachHandlers()
        {
            _nodeModel.BaseObjectChanged += OnNodeChanged;
            _nodeModel.InspectionChanged += OnInspectionChanged;
            _nodeModel.NodeDataChanged += OnNodeDataChanged;
            
            // HACK: Observations are not handled with VX, so we need to subscribe to observation changed event as well
            if (_nodeModel is IObservationObjectModel observationModel)
            {
                observationModel.ObservationChanged += OnObservationChanged;
            }
            
            _nodeModel.NodeEntryChanged += OnNodeEntrySelectedChange;
            _nodeModel.NodePartChanged += OnNodePartSelectedChange;
            
            VisibleChanged -= Manhole3DControl_VisibleChanged;
            VisibleChanged += Manhole3DControl_VisibleChanged;
            Messaging.NewMessage -= Messaging_NewMessage;
            Messaging.NewMessage += Messaging_NewMessage;
        }
        
        /// <summary>
        /// Detaches event handlers from the node model
        /// </summary>
        private void DetachEventHandlers()
        {
            _nodeModel.BaseObjectChanged -= OnNodeChanged;
            _nodeModel.InspectionChanged -= OnInspectionChanged;
            _nodeModel.NodeDataChanged -= OnNodeDataChanged;
            
            // Observations are not handled with VX, so the observation changed event is unsubscribed as well
            if (_nodeModel is IObservationObjectModel observationModel)
            {
                observationModel.ObservationChanged -= OnObservationChanged;
            }
            
            _nodeModel.NodeEntryChanged -= OnNodeEntrySelectedChange;
            _nodeModel.NodePartChanged -= OnNodePartSelectedChange;
        }

        private void SetViewportLayout(bool canNavigate)
        {
            _viewport = PanelFor3D.CreateViewportLayout(new WCViewportLayout(), viewportPanel);
            _viewport.ActionMode = actionType.SelectVisibleByPickDynamic;
            if (canNavigate)
            {
                _viewport.MouseDoubleClick += OnViewportMouseDoubleClick;
            }
            _viewport.SelectionChanged += SelectionChanged;
            _viewport.MouseHover += m_viewport_MouseHover;
        }

        /// <summary>
        /// Handles double-click events on the viewport to navigate to connection sections
        /// </summary>
        private void OnViewportMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var selectedEntity = _viewport.Entities.Where(entity => entity.Selected).FirstOrDefault();
            if (selectedEntity != null && _nodeInOutLetSections.TryGetValue(selectedEntity, out var sectionId))
            {
                GridSelectionHelper.SelectSection(sectionId);
            }
        }
        
        /// <summary>
        /// Updates the manhole display or sets it to update when the control becomes visible
        /// </summary>
        public void UpdateOrSetPending()
        {
            // While hidden, only a flag is set. The redraw happens in the VisibleChanged handler.
            if (!Visible)
            {
                _updateRequired = true;
                return;
            }
            
            ShowManhole();
            _updateRequired = false;
        }

        /// <summary>
        /// Selects an entity or sets it to be selected when the control becomes visible
        /// </summary>
        /// <param name="entityId">The ID of the entity to select</param>
        public void SelectOrSetPending(Guid entityId)
        {
            if (!Visible)
            {
                _entityToSelectId = entityId;
                return;
            }
           
            SelectEntity(entityId);
        }

        /// <summary>
        /// Event handler triggered when an observation changes(signals are rarely fired so)
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="obsId">Observation identifier</param>
        private void OnObservationChanged(object sender, Guid obsId)
        {
            UpdateOrSetPending();
            SelectOrSetPending(obsId);
        }

        /// <summary>
        /// Event handler triggered when an inspection changes
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="inspectionId">Inspection identifier</param>
        private void OnInspectionChanged(object sender, Guid inspectionId)
        {
            UpdateOrSetPending();
        }
        
        /// <summary>
        /// Event handler triggered when a node changes
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="nodeId">Node identifier</param>
        private void OnNodeChanged(object sender, Guid nodeId)
        {
            _zoomOnUpdate = true;
            
            UpdateOrSetPending();
            
            if (_nodeModel.NodePartId != Guid.Empty)
            {
                SelectEntity(_nodeModel.NodePartId);
            }
        }

        /// <summary>
        /// Event handler triggered when node data changes
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void OnNodeDataChanged(object sender, EventArgs e)
        {
            // Node data can change off the UI thread, so the update is marshalled to it.
            this.InvokeIf(()=> UpdateOrSetPending());
        }

        /// <summary>
        /// Handles node entry selection change events
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="entryId">Entry identifier</param>
        private void OnNodeEntrySelectedChange(object sender, Guid entryId)
        {
            SelectOrSetPending(entryId);
        }

        /// <summary>
        /// Handles node part selection change events
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="nodPartId">Node part identifier</param>
        private void OnNodePartSelectedChange(object sender, Guid nodPartId)
        {
            SelectOrSetPending(nodPartId);
        }

        /// <summary>
        /// Handles messaging events for entity and node changes
        /// </summary>
        /// <param name="sender">Object sending the message</param>
        /// <param name="message">Message type</param>
        /// <param name="args">Message arguments</param>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            switch (message)
            {
                case Messages.NODE_PART_SAVE:
                case Messages.NODE_OBS_SAVE:
                    // Only saves of entries, parts or obstacles trigger a redraw, and only while a
                    // node is loaded.
                    Type objectType = args[0].GetType();
                    if ((objectType.Equals(typeof(NODENTRY))
                        || objectType.Equals(typeof(NODPART))
                        || objectType.Equals(typeof(NODOBS)))
                        && _nodeModel.CurrentNode != null)
                    {
                        UpdateOrSetPending();
                    }

                    break;
                case Messages.NODE_PART_SELECTED:
                    if (args[0] is NODPART part)
                    {
                        SelectOrSetPending(part.NOP_PK);
                    }
                    break;
            }
        }

        /// <summary>
        /// Selects an entity in the 3D view by its key
        /// </summary>
        /// <param name="entityKey">The entity key to select</param>
        public void SelectEntity(Guid entityKey)
        {
            _entityToSelectId = entityKey;
            SelectEntity();
        }

        /// <summary>
        /// Selects the entity currently set as entity to select
        /// </summary>
        private void SelectEntity()
        {
            if (
                _viewport == null || (
                _viewport != null
                 &&(_viewport.Entities == null || _viewport.Entities.Count < 1))
              )
            {
                return;
            }

            // The entity id is looked up in inlets first, then part meshes, then obstacles. If
            // nothing matches, the current selection is kept.
            var selectedEntity = new List<Dictionary<Entity, Guid>>(){ _nodeInOutLets, _nodePartsMeshes, _nodeObsParts }.SelectMany(x => x)
                        .Where(x => x.Value.Equals(_entityToSelectId))
                        .FirstOrDefault().Key;
            if(selectedEntity != null)
            {
                _viewport.Entities.ClearSelection();
                selectedEntity.Selected = true;
            }
            
            _viewport.Invalidate();
        }

        /// <summary>
        /// Handles selection change events in the 3D view
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void SelectionChanged(object sender, EventArgs e)
        {
            // Only the first selected entity is considered. An inlet wins over a part, and any
            // other entity is ignored.
            foreach (Entity entity in _viewport.Entities)
            {
                if (entity.Selected)
                {
                    if (_nodeInOutLets.TryGetValue(entity, out Guid entryId))
                    {
                        _nodeModel.NodeEntryId = entryId;
                        return;
                    }
                    if (_nodePartsMeshes.TryGetValue(entity, out Guid partId))
                    {
                        _nodeModel.NodePartId = partId;
                        FormBase.ActiveForm.GridContainers.FirstOrDefault(container => container.Key == typeof(NODPART)).Value?.Select();
                        TORLATIX.ValvaRia.WCProject.CurrentProject.CallSelectObjectForAny(partId);
                        return;
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Event handler triggered when the viewport is moused over
        /// </summary>
        private void m_viewport_MouseHover(object sender, EventArgs e)
        {
            if (!_viewport.Focused)
            {
                _viewport.Focus();
            }
        }
        
        /// <summary>
        /// Event handler triggered when visibility changes
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void Manhole3DControl_VisibleChanged(object sender, EventArgs e)
        {
            // Viewport creation is deferred until the control is first visible and not in a layout
            // pass, so a hidden control never creates Eyeshot views.
            if (Visible && !_nodeModel.LayoutInProgress)
            {
                if (!_viewportInitialized)
                {
                    SetViewportLayout(_canNavigate);
                    _viewportInitialized = true;
                }

                // An update postponed while hidden is run here. Otherwise the view is only
                // refitted.
                if (_updateRequired)
                {
                    _updateRequired = false;
                    ShowManhole();
                }
                else
                {
                    _viewport?.ZoomFit();
                }

                SelectEntity();
            }
        }

        /// <summary>
        /// Displays the manhole in the 3D view based on the current node data
        /// </summary>
        public void ShowManhole()
        {
            // Redraws are skipped while the base object is still changing, to avoid drawing a
            // half-switched node.
            if (_nodeModel.IsBaseObjectChanging)
            {
                return;
            }
            if (_nodeModel.CurrentNode == null)
            {
                _graphNode = null;
                RemoveAllEntities();
                _viewport?.Invalidate();
                return;
            }
            _graphNode = DataProvider.PrepareGraphNode(_nodeModel.CurrentNode, _nodeModel.InspectionId);
            
            if (_nodeModel is IObservationObjectModel observationModel)
            {
                _graphNode.Observations = DataProvider.PrepareNodeObservations(
                observationModel.Observations.Select(rowModel => rowModel.DataObject as NODOBS));
            }
            else
            {
                _graphNode.Observations = new List<NodeObservation>();
            }
            
            ConstructManholeGeometry();
        }
        
        /// <summary>
        /// Constructs the geometry for the manhole in the 3D view
        /// </summary>
        private void ConstructManholeGeometry()
        {
            if (_viewport == null)
            {
                return;
            }
            RemoveAllEntities();
            _nodePartsMeshes.Clear();
            if (_graphNode == null)
            {
                AddClock();
                return;
            }
            // This also refreshes the connection list used by InOutLets. It must come before
            // drawing pipes.
            _connections = Connection.SetDrawShiftX(_graphNode);
            var nodeParts = new List<WCNodePart>(_nodeModel.NodeParts
                .Where(partRowModel => !partRowModel.IsDeleted).Select(partRowModel => partRowModel.ToWCNodePart()));
            _node3D = Node3dHelper.ToNode3d(_graphNode, nodeParts);
            if (_node3D.Parts.Count > 0)
            {
                NodeMesh.ConstructParts(_node3D);
            }

            // A node height of 0.1 or less counts as unknown. The height built from the parts is
            // used instead, and if that is also too small, no pipes or parts are drawn.
            if (_graphNode.Height <= 0.1)
            {
                _graphNode.Height = _node3D.Height;
            }
            // The clock radius is 1.2 times the widest part, or the node width when no part has a
            // width.
            double sizeWidth = _node3D.Parts.DefaultIfEmpty(null).Max(x => x?.SizeWidth ?? 0);
            if (sizeWidth == 0)
            {
                sizeWidth = _node3D.SizeWidth;
            }
            AddClock(sizeWidth * 1.2);

            if (_graphNode.Height > 0.1)
            {
                var drawEntriesFromBottom = _nodeModel.AreNodeEntriesPositionsFromBottom;
                InOutLets(_graphNode, drawEntriesFromBottom);

                // Parts are added in reverse order. They are also registered for selection by
                // their id.
                for (int i = _node3D.Parts.Count - 1; i >= 0; i--)
                {
                    var mesh = _node3D.Parts[i];
                    if (mesh.Mesh != null)
                    {
                        mesh.Mesh.Color = Color.FromArgb(180, Color.Gray);
                        mesh.Mesh.ColorMethod = colorMethodType.byEntity;
                        AddEntity(mesh.Mesh);
                        _nodePartsMeshes.Add(mesh.Mesh, mesh.Id);
                    }
                }
            }

            // The zoom-fit failure is ignored so that the selection below still runs.
            try
            {
                if (_zoomOnUpdate)
                {
                    _zoomOnUpdate = false;
                    _viewport.ZoomFit();
                }
            }
            catch
            {
            }

            SelectEntity();
        }

        /// <summary>
        /// Adds a clock visualization to the view
        /// </summary>
        /// <param name="radius">Preferred radius for the view</param>
        private void AddClock(double radius = 5)
        {
            MakeClockBlock(radius);
            _clock = new BlockReference(0, 0, 0, "clock");
            _clock.Selectable = false;
            AddEntity(_clock);
        }

        /// <summary>
        /// Shows a default manhole without actual data
        /// </summary>
        /// <param name="preset">User preset of graph manhole model</param>
        public void ShowDefaultManhole(ManholePreset preset = null)
        {
            if (_viewport == null)
            {
                return;
            }
            RemoveAllEntities();
            MakeClockBlock(5);
            _clock = new BlockReference(0, 0, 0, "clock");
            _clock.Selectable = false;
            AddEntity(_clock);
            _graphNode = new TORLATIX.ValvaRia.GraphDrawing.Model.Node();
            _graphNode.WidthSize = 3;
            _graphNode.HeightSize = 3;
            ShowManholePreset(preset);
            try
            {
                _viewport.ZoomFit();
            }
            catch
            {
            }

            _viewport.Invalidate();
        }
        
        /// <summary>
        /// Creates a clock block in the viewport
        /// </summary>
        /// <param name="radius">Radius of the clock block</param>
        private void MakeClockBlock(double radius)
        {
            // Blocks are registered by name, so any old clock block is replaced to pick up the new
            // radius.
            if (_viewport.Blocks.Contains("clock"))
            {
                _viewport.Blocks.Remove("clock");
            }
            _viewport.Blocks.Add("clock", ClockBlock.MakeClockBlock(radius));
        }
        
        /// <summary>
        /// Shows the manhole based on user preset
        /// </summary>
        /// <param name="preset">User preset of graph manhole model</param>
        private void ShowManholePreset(ManholePreset preset)
        {
            if (preset == null)
            {
                return;
            }
            _node3D = new Node3d() { SizeDepth = 4, SizeWidth = 4 };
            var nodeParts = new List<WCNodePart>(preset.GetAllParts()
                .Select(presetPart => presetPart.ToWCNodePart()));
            _node3D = Node3dHelper.ToNode3d(_graphNode, nodeParts);
            if (_node3D.Parts.Count > 0)
            {
                NodeMesh.ConstructParts(_node3D);
            }

            var inOutLets = preset.NumberOfInlets + preset.NumberOfOutlets;
            // With n = inlets + outlets, the 12 clock hours are split into steps of 12/n. Example:
            // n = 5 gives 2.4, so the big step is 3 and the small step is 2.
            double aliquant = inOutLets > 0 ? 12.0 / inOutLets : 1;
            int bigClockPosition = (int)Math.Ceiling(aliquant);
            int smallClockPosition = (int)Math.Floor(aliquant);
            // The first clockPeriodSwitch connections use the big step and the rest use the small
            // step. Example: n = 5 gives a switch of 2, so the positions are 0, 3, 6, 8, 10.
            // When n >= 12 the switch is n + 1, so every connection uses the big step of 1.
            int clockPeriodSwitch = 12 - inOutLets > 0 ? 12 - inOutLets * smallClockPosition : inOutLets + 1;

            var drawEntriesFromBottom = _nodeModel.AreNodeEntriesPositionsFromBottom;
            for (int i = 0; i < inOutLets; i++)
            {
                var connection = new Connection();
                if (i < clockPeriodSwitch)
                    connection.ClockPosition = i * bigClockPosition;
                else
                    connection.ClockPosition = clockPeriodSwitch * bigClockPosition + (i - clockPeriodSwitch) * smallClockPosition; ;
                // Once all twelve hours have been used (i > 11), the remaining connections are
                // raised to a second height so they do not overlap the first ring.
                connection.Position = i > 11 ? 2 : 1;
                // The first NumberOfInlets connections are inflows and the rest are outflows, so
                // the preset's inlet count fixes the colour split.
                connection.FlowDirection = i < preset.NumberOfInlets ? FlowDirection.ToNode : FlowDirection.FromNode;
                InOutLet(_graphNode, connection, drawEntriesFromBottom);
            }

            foreach (var part in _node3D.Parts)
            {
                if (part.Mesh != null)
                {
                    AddEntity(part.Mesh);
                }
            }
        }

        /// <summary>
        /// Draws pipes in the manhole
        /// </summary>
        /// <param name="node">Node to extract drawing connections from</param>
        /// <param name="drawEntriesFromBottom">If <c>true</c>, draw entries' position from bottom</param>
        private void InOutLets(TORLATIX.ValvaRia.GraphDrawing.Model.Node node, bool drawEntriesFromBottom)
        {
            _nodeInOutLetSections.Clear();
            _nodeInOutLets.Clear();
            if (node.Height <= 0.1f)
            {
                return;
            }
            foreach (var connection in _connections)
            {
                //dont draw not ptoivided positons
                if (connection.ClockPosition < 0)
                {
                    continue;
                }
                InOutLet(node, connection, drawEntriesFromBottom);
            }
        }

        /// <summary>
        /// Sizes below 0.01 are raised to 0.01 so that solids never get a zero or negative radius.
        /// </summary>
        private double validPipeRadius(double size)
        {
            var validSize = Math.Max(size, 0.01);
            return validSize * .5;
        }


        /// <summary>
        /// Draws a connection pipe in the  manhole
        /// </summary>
        /// <param name="node">The node containing the connection</param>
        /// <param name="connection">The connection to be drawn</param>
        /// <param name="drawEntriesFromBottom">If <c>true</c>, draw entry position from bottom</param>
        private void InOutLet(TORLATIX.ValvaRia.GraphDrawing.Model.Node node, Connection connection, bool drawEntriesFromBottom)
        {
            double radius = validPipeRadius(connection.Size1);
            double outerLayerWidth = 4;
            // Position is measured either from the bottom or from the top (node height minus
            // position). Negative results are clamped to the floor.
            double position = drawEntriesFromBottom ? connection.Position : node.Height - connection.Position;
            position = position < 0 ? 0 : position;
            // One clock hour is 30 degrees, pi/6 rad. Example: 3 o'clock gives pi/2.
            var angle = connection.ClockPosition * Math.PI / 6.0d; // 12 hours to Rad
            // Adding the radius lifts the pipe's lowest point, not its centre, to the entry
            // position.
            double pipePositionZ = position + radius;
            var part = ConnectingPart(pipePositionZ);
            // A pipe whose centre lies above the summed height of all meshed parts has no part to
            // attach to and is not drawn.
            if (part == null)
            {
                return;
            }
            Transformation clockRotation = new Transformation();
            // The rotation is negative so clock positions run clockwise when seen from above.
            clockRotation.Rotation(-angle, Vector3D.AxisZ);

            double offsetRatio = .01;
            // In dual drawing mode the pipe is shifted sideways by whole outer diameters, so
            // paired pipes sit next to each other.
            double offset = connection.DualPipeShiftX * (radius + offsetRatio);
            // The pipe runs from 4 units outside the part (Y = 4) in to its axis (Y = 0). It is
            // then rotated and moved to the part's XY position.
            Point3D pipeStartPoint = new Point3D(offset, outerLayerWidth, pipePositionZ);
            Point3D pipeEndPoint = new Point3D(pipeStartPoint.X, 0, pipeStartPoint.Z);
            pipeStartPoint = clockRotation * pipeStartPoint + part.TranslationXY;
            pipeEndPoint = clockRotation * pipeEndPoint + part.TranslationXY;

            // The outer cylinder is 0.01 larger than the inner one. That difference is the wall
            // thickness passed on as offsetRatio.
            Solid pipeColliderOuter = Solid.CreateCylinder(radius + offsetRatio, pipeStartPoint, pipeEndPoint, 20);
            Solid pipeInner = Solid.CreateCylinder(radius, pipeStartPoint, pipeEndPoint, 20);
            Solid pipe = CreatePipeSolid(pipeColliderOuter, pipeInner);
            // AddBackDrop returns the pipe unchanged when no drop connection can be built, so this
            // assignment is always valid.
            pipe = AddBackDrop(radius, pipePositionZ, offsetRatio, offset, position, pipeStartPoint, pipeEndPoint, pipeInner, pipe, connection);
            pipe.Color = Color.Gray;
            if (connection.FlowDirection != FlowDirection.Unknown)
            {
                pipe.Color = connection.FlowDirection == FlowDirection.ToNode
                   ? Color.SkyBlue
                   : Color.Tomato;
            }
            pipe.ColorMethod = colorMethodType.byEntity;
            pipe.SmoothingAngle = Utility.DegToRad(60);
            pipe.Regen(0.01);
            AddEntity(pipe);
            // Only pipes with an entry key can be selected. A section link is kept only when both
            // the section and its reference are present.
            if (connection.NodeEntry_PK != Guid.Empty)
            {
                if(connection.Section != null && connection.NodeEntry_Section_REF != Guid.Empty)
                {
                    _nodeInOutLetSections.Add(pipe, connection.NodeEntry_Section_REF);
                }
               _nodeInOutLets.Add(pipe, connection.NodeEntry_PK);
            }
        }

        /// <summary>
        /// Adds a backdrop to the pipe if the flow direction is inflow
        /// </summary>
        /// <param name="inOutLetRadius">Radius of the pipe</param>
        /// <param name="pipeCenterHeight">Height of the pipe center</param>
        /// <param name="wallThickness">Thickness of the pipe wall</param>
        /// <param name="dualShift">Shift of the pipe position in dual drawing mode</param>
        /// <param name="bottomZ">Position of the node's buttom(Z)</param>
        /// <param name="pipeStart">Position of the pipe's start</param>
        /// <param name="pipeEnd">Position of the pipe's end</param>
        /// <param name="pipeInner">Solid of the pipe inside</param>
        /// <param name="pipe">Solid of the whole pipe</param>
        /// <param name="connection">Current connection to read backdrop settings</param>
        private Solid AddBackDrop(
            double inOutLetRadius, double pipeCenterHeight, double wallThickness, double dualShift, double bottomZ, Point3D pipeStart, Point3D pipeEnd,
            Solid pipeInner, Solid pipe,
            Connection connection)
        {
            double inOutLetBackdrop = connection.BackDrop;
            bool hasBackDrop = inOutLetBackdrop > 0;
            double totalInOutLetBackdropDivision = 1;
            double backdropHeight = pipeCenterHeight - inOutLetBackdrop;

            // The drop pipe must fit inside the main pipe's bore, leaving a 0.002 margin beyond
            // the wall.
            double backdropRadius = Math.Min(inOutLetRadius - wallThickness - .002, validPipeRadius(connection.BackDropSize1));
            var part = ConnectingPart(backdropHeight);
            // No drop is built when it would go below the floor, or when the drop height is
            // smaller than the drop pipe's diameter plus 0.01.
            if (!hasBackDrop || part == null || bottomZ - inOutLetBackdrop < 0 || inOutLetBackdrop < 2 * backdropRadius + 0.01)
            {
                return pipe;
            }
            Point3D backdropStart = new Point3D(pipeStart.X, pipeStart.Y, backdropHeight);
            Point3D backdropEnd = new Point3D(pipeEnd.X, pipeEnd.Y, backdropHeight);

            // The part mesh is regenerated first so the triangle hit test uses current geometry,
            // which CreatePipeSolid may have cut.
            part.Mesh.Regen(0.01);
            var nodePartClosestHit = FindClosestHit(part.Mesh.FindClosestTriangle(new Identity(), new Segment3D(backdropStart, backdropEnd)), backdropStart);
            Point3D curveSwitch = null;
            Point3D p2 = null;
            bool hasStraightSwitch = false;
            double offDir = (totalInOutLetBackdropDivision + 1) * backdropRadius;
            // When the drop line hits the part's wall, the bend is placed three drop-pipe radii
            // inside that hit. Otherwise it sits at 85% of the way along the main pipe.
            if (nodePartClosestHit != null)
            {
                var dir = new Vector3D(backdropEnd, backdropStart);
                dir.Normalize();
                curveSwitch = nodePartClosestHit + dir * (3 * backdropRadius);
                hasStraightSwitch = true;
                curveSwitch.Z = pipeCenterHeight;
                p2 = curveSwitch + dir * offDir;
                // This keeps the upper bend of the drop inside the main pipe, above its invert by
                // the wall thickness plus 0.001.
                p2.Z = pipeCenterHeight - inOutLetRadius + backdropRadius + wallThickness + .001;
            }
            else
            {
                curveSwitch = pipeEnd + new Vector3D(pipeEnd, pipeStart) * .85;
            }

            Point3D nodePartCenter = new Point3D(part.Translation.X, part.Translation.Y, backdropHeight);
            var homePipeEntryVector = new Vector3D(nodePartCenter, new Point3D(curveSwitch.X, curveSwitch.Y, backdropHeight));
            homePipeEntryVector.Normalize();
            // The lower end of the drop is shifted sideways by the dual shift, perpendicular to
            // the line from the part centre to the bend.
            Point3D nearTermini = new Plane(nodePartCenter, Vector3D.Cross(homePipeEntryVector, Vector3D.AxisZ), homePipeEntryVector).PointAt(dualShift, 0, 0);

            // There are at most two attempts. If the curved version with a straight switch throws,
            // it is retried once without the straight switch. Any other failure leaves the pipe
            // without a drop.
            for (int offBackdrop = 0; offBackdrop <= 1; offBackdrop++)
            {
                try
                {
                    List<ICurve> pipeCurve = new List<ICurve>();
                    // The drop is drawn with arcs only when there is at least three drop radii of
                    // height for them. Otherwise it uses two straight lines.
                    if (inOutLetBackdrop >= (totalInOutLetBackdropDivision + 2) * backdropRadius)
                    {
                        Vector3D pipeD = new Vector3D(nearTermini, new Point3D(curveSwitch.X, curveSwitch.Y, nearTermini.Z));
                        pipeD.Normalize();

                        Point3D p1 = new Point3D(curveSwitch.X, curveSwitch.Y, backdropHeight + offDir);
                        Point3D p3 = curveSwitch - (offDir * pipeD);
                        p3.Z = backdropHeight;

                        Point3D pMid = new Point3D(p3.X, p3.Y, p1.Z);

                        pipeCurve.Add(new Line(nearTermini, p3));
                        pipeCurve.Add(new Arc(pMid, p3, p1));

                        Point3D lowerP2 = hasStraightSwitch ? new Point3D(curveSwitch.X, curveSwitch.Y, p2.Z - offDir) : null;
                        // The second bend is added only when it lies clearly (by 0.005) above the
                        // first one. Otherwise the arcs would overlap.
                        if (hasStraightSwitch && lowerP2.Z > p1.Z + 0.005)
                        {
                            pMid = new Point3D(p2.X, p2.Y, lowerP2.Z);
                            pipeCurve.Add(new Line(p1, lowerP2));
                            pipeCurve.Add(new Arc(pMid, lowerP2, p2));
                        }
                        else
                        {
                            pipeCurve.Add(new Line(p1, curveSwitch));
                        }
                    }
                    else
                    {
                        Point3D p = new Point3D(curveSwitch.X, curveSwitch.Y, backdropHeight);
                        pipeCurve.Add(new Line(nearTermini, p));
                        pipeCurve.Add(new Line(p, curveSwitch));
                    }
                    CompositeCurve pipeBackdrop = new CompositeCurve(pipeCurve);

                    Plane pipeCurvePlane = new Plane(pipeBackdrop.CurveList[0].StartPoint, pipeBackdrop.CurveList[0].TangentAt(0));
                    // The sweep radius is 95% of the drop radius, which leaves clearance against
                    // the main pipe's bore.
                    Solid pipeColliderOuter = new Region(pipeCurvePlane.CircleXY((backdropRadius) * .95 + wallThickness)).SweepAsMesh(pipeBackdrop, 0.01, sweepMethodType.RotationMinimizingFrames, Mesh.natureType.ColorSmooth).ConvertToSolid();
                    Solid pipeInnerBackDropable = new Region(pipeCurvePlane.CircleXY((backdropRadius) * .95)).SweepAsMesh(pipeBackdrop, 0.01, sweepMethodType.RotationMinimizingFrames, Mesh.natureType.ColorSmooth).ConvertToSolid();
                    Solid pipeBackDrop = CreatePipeSolid(pipeColliderOuter, pipeInnerBackDropable);
                    // The drop is first trimmed by the main pipe's bore, then carved out of the
                    // pipe and merged with it, so the two bores join.
                    pipeBackDrop = NodePartMesh.CutAway(pipeBackDrop, pipeInner);
                    pipe = NodePartMesh.CutAway(pipe, pipeBackDrop);
                    pipe = NodePartMesh.Combine(pipe, pipeBackDrop);
                }
                catch (Exception)
                {
                    if (hasStraightSwitch)
                    {
                        hasStraightSwitch = false;
                        continue;
                    }
                }
                break;
            }
            return pipe;
        }

        /// <summary>
        /// Creates a solid representation of a pipe by cutting out any intersecting node parts
        /// </summary>
        /// <param name="pipeOuter">Solid of the outer pipe</param>
        /// <param name="pipeInner">Solid of the inner pipe</param>
        private Solid CreatePipeSolid(Solid pipeOuter, Solid pipeInner)
        {
            // The cut parts are written back to part.Solid, so every pipe drawn after this one
            // sees the holes already made. Boolean failures on a part are ignored, and that part
            // stays uncut.
            Solid pipe = NodePartMesh.CutAway(pipeOuter, pipeInner);
            foreach (var part in _node3D.Parts)
            {
                if (EyeShotExtensions.HasPossibleIntersection(pipe, part.Mesh))
                {
                    try
                    {
                        part.Solid = NodePartMesh.CutAway(part.Solid, pipeOuter);
                        pipe = NodePartMesh.CutAway(pipe, part.GetInnerSolid());
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return pipe;
        }

        /// <summary>
        /// Finds the node part that connects at the specified height
        /// </summary>
        /// <param name="height">Height to find the connecting part for</param>
        /// <returns>Node part at the specified height, or null if none found</returns>
        private NodePart3d ConnectingPart(double height)
        {
            // Parts are stacked in list order from the bottom. The first part whose cumulative
            // height reaches the given height is returned. Parts without a mesh are skipped.
            double partHeightSum = 0;
            foreach (var part in _node3D.Parts.Where(part => part.Mesh != null))
            {
                partHeightSum += part.Height;
                if(height <= partHeightSum)
                {
                    return part;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">True if disposing managed resources, otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;

            if (disposing)
            {
                // Dispose runs at most once. Every subscription made in AttachHandlers and
                // SetViewportLayout is removed before the viewport is disposed.
                VisibleChanged -= Manhole3DControl_VisibleChanged;
                Messaging.NewMessage -= Messaging_NewMessage;
                if (components != null)
                {
                    components.Dispose();
                }
                
                if (_nodeModel != null)
                {
                    DetachEventHandlers();
                }
                
                RemoveAllEntities();

                if (_viewport != null)
                {
                    _viewport.SelectionChanged -= SelectionChanged;
                    _viewport.MouseDoubleClick -= OnViewportMouseDoubleClick;
                    _viewport.MouseHover -= m_viewport_MouseHover;
                    _viewport.Dispose();
                    _viewport = null;
                }

                DataProvider = null;
                _nodeModel = null;
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds an entity to the 3D view and tracks it for later removal
        /// </summary>
        /// <param name="entity">Entity to add to the view</param>
        /// <param name="layerIdx">Index of the layer to add the entity to</param>
        protected void AddEntity(Entity entity, int layerIdx = 0)
        {
            _viewport.Entities.Add(entity, layerIdx);
            _eyeshotEntities.Add(entity);
        }

        /// <summary>
        /// Removes all tracked entities and labels from the 3D view
        /// </summary>
        protected virtual void RemoveAllEntities()
        {
            // Only entities this control added are removed, so entities owned by the viewport stay
            // in place.
            if (_viewport != null)
            {
                foreach (var entity in _eyeshotEntities)
                {
                    _viewport.Entities.Remove(entity);
                }
                foreach (var label in _eyeshotLabels)
                {
                    _viewport.Labels.Remove(label);
                }
            }
            _eyeshotEntities.Clear();
            _eyeshotLabels.Clear();
            _nodeInOutLets.Clear();
            _nodeInOutLetSections.Clear();
            _nodePartsMeshes.Clear();
        }

        /// <summary>
        /// Finds the closest point from a collection of hit triangles to the specified point
        /// </summary>
        /// <param name="hitList">List of hit triangles to search through</param>
        /// <param name="point">Point to find closest distance to</param>
        /// <returns>The closest point from the hit list, or null if no points found</returns>
        private Point3D FindClosestHit(IList<HitTriangle> hitList, Point3D point)
        {
            Point3D hit = null;
            double distance = double.MaxValue;
            foreach (var hitpos in hitList)
            {
                // Squared distances are compared, so no square root is needed.
                var newDistance = Point3D.DistanceSquared(point, hitpos.IntersectionPoint);
                if (newDistance < distance)
                {
                    distance = newDistance;
                    hit = hitpos.IntersectionPoint;
                }
            }
            return hit;
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.viewportPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // viewportPanel
            // 
            this.viewportPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewportPanel.Location = new System.Drawing.Point(0, 0);
            this.viewportPanel.Name = "viewportPanel";
            this.viewportPanel.Size = new System.Drawing.Size(150, 150);
            this.viewportPanel.TabIndex = 0;
            this.Controls.Add(this.viewportPanel);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "Manhole3DControl";
            this.ResumeLayout(false);

        }

        bool IVisibleControl.Visible => Visible;
    }
}
