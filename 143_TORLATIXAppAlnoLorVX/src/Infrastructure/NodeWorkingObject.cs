/*
 * Per-node rendering state that pairs a GIS node with 3D geometry built on demand, and sends
 * rendered entities into a ChangedEntities collection that the caller supplies. The
 * _renderImported flag is fixed at construction. It decides, for each accessor, whether the
 * imported or the regular variant of the node's external item, shape and combined model is used,
 * and which change list receives meshes and labels. The combined 3D model and the shape are
 * computed on first request and cached. The mesh is either injected with SetNodeMesh or built from
 * a model.
 */
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Infrastructure.ViewLayers;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.Core3d.Model.Import.Mon;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Render;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using System;
using System.Collections.Generic;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    class NodeWorkingObject
    {
        internal readonly double? PipeWidth;
        internal readonly Node NodeGis;
        private Node3d _node3DModel;
        private ShapeWKT _nodeShape;
        private Mesh _nodeMesh;
        internal readonly bool IsSelected;
        /// <summary>
        /// Evaluated on each access, so it follows the node's current item; it yields null when
        /// that item is not a GisObjectEntites.
        /// </summary>
        internal GisObjectEntites ExternalItem => _renderImported ? NodeGis.ExternalImportedItem as GisObjectEntites : (NodeGis.ExternalItem as GisObjectEntites);

        /// <summary>
        /// Supplied by the caller; this class only appends to its lists and never clears them.
        /// </summary>
        private ChangedEntities _changes;
        private bool _renderImported = false;
        internal readonly HashSet<Guid> NodesObservationsReferences;

        internal NodeWorkingObject(Node nodeGis, ChangedEntities changes, bool isSelected, bool renderOriginal, HashSet<Guid> nodesObservationsReferences, double? pipeWidth)
        {
            PipeWidth = pipeWidth;
            NodeGis = nodeGis;
            _changes = changes;
            IsSelected = isSelected;
            _renderImported = renderOriginal;
            NodesObservationsReferences = nodesObservationsReferences;
        }

        internal void SetNodeMesh(devDept.Eyeshot.Entities.Mesh mesh)
        {
            _nodeMesh = mesh;
        }

        /// <summary>
        /// Builds a mesh only when none exists yet, so a mesh given earlier through SetNodeMesh is
        /// kept and the passed model is ignored.
        /// </summary>
        internal void CreateNodeMesh(Node3d node3d)
        {
            if (_nodeMesh == null)
            {
                _nodeMesh = NodeMesh.PrepareMesh(node3d);
            }
        }

        /// <summary>
        /// Returns null until SetNodeMesh or CreateNodeMesh has supplied a mesh.
        /// </summary>
        internal devDept.Eyeshot.Entities.Mesh GetNodeMesh()
        {
            return _nodeMesh;
        }

        /// <summary>
        /// The first call fixes the model; later calls return the cached one and ignore their
        /// vxConnector argument.
        /// </summary>
        internal Node3d Get3DModel(VxConnector vxConnector)
        {
            if (_node3DModel == null)
            {
                _node3DModel = _renderImported ? NodeGis.CombineChamberAndCoverImportedToSingleNode(vxConnector) : NodeGis.CombineChamberAndCoverToSingleNode(vxConnector);
            }
            return _node3DModel;
        }

        /// <summary>
        /// Cached after the first non-null result; a null source shape is read again on the next
        /// call.
        /// </summary>
        internal ShapeWKT GetNodeShape()
        {
            if (_nodeShape == null)
            {
                _nodeShape = _renderImported ? NodeGis.ShapeImported : NodeGis.Shape;
            }
            return _nodeShape;
        }

        internal void AddNodeChanges(devDept.Eyeshot.Entities.Mesh nodeMesh)
        {
            if (_renderImported)
            {
                _changes.ImportedNode.Add(nodeMesh);
                return;
            }
            _changes.Nodes.Add(nodeMesh);
        }

        /// <summary>
        /// Ground lines go to a single list whatever the import flag is.
        /// </summary>
        internal void AddGroundLinesChanges(devDept.Eyeshot.Entities.Circle circle)
        {
            _changes.GroundLines.Add(circle);
        }

        internal void AddNodeLabelsChanges(LeaderAndText text)
        {
            if (_renderImported)
            {
                _changes.NodeImportedLabels3d.Add(text);
                return;
            }
            _changes.NodeLabels3d.Add(text);
        }
    }


}
