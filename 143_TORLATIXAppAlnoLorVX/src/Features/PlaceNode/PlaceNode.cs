/*
 * Lets the user pick a node in a panel, preview it as a mesh in the 3D viewport and send its
 * chosen position to the VX connector. Show hooks the viewport mouse events. Moving the mouse
 * snaps to a curve or face under the cursor and writes the point into the panel's transform
 * parameters. A left click drops a preview mesh and hands it to the shape manipulator. Accepting
 * reports the point as WKT; closing unhooks the events and removes the preview and snap marker.
 * Points in the parameters exclude the render translation, while viewport entities include it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.Core;
using Translation = TORLATIX.Core.Translation;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TORLATIX.App.AlnoLor.VX.Features.PlaceNode
{
  internal class PlaceNode
  {
    private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.Features.PlaceNode";

    private readonly MainForm _mainForm;
    private PlaceNodeControl _placeControl;
    /// <summary>
    /// Preview mesh of the node being placed. While it is non-null, mouse moves and clicks are
    /// ignored so the preview stays put, and every path that clears it also removes it from the
    /// viewport.
    /// </summary>
    private Entity _tempEntity;
    /// <summary>
    /// Small sphere marking the current snap point; it is replaced on each mouse move and removed
    /// on click or close.
    /// </summary>
    private Entity _snapPositionEntity;

    public PlaceNode(MainForm mainForm)
    {
      _mainForm = mainForm;
    }

    internal void Show()
    {
      // Handlers are attached only while the panel is hidden, so repeated Show calls don't
      // subscribe twice. The panel hides itself on close and PlaceControl_TransformClose detaches
      // the handlers, so the next Show attaches them again.
      if (!PlaceControl.Visible)
      {
        _mainForm.ViewportLayout.MouseMove += ViewportLayout_MouseMove;
        _mainForm.ViewportLayout.MouseClick += ViewportLayout_MouseClick;

        PlaceControl.DisableAcceptButton();
        PlaceControl.Visible = true;
        PlaceControl.BringToFront();
      }

      _mainForm.ViewportLayout.Entities.ClearSelection();
      PlaceControl.UpdateNodeList();
    }

    /// <summary>
    /// A left click with a node selected drops the preview at the snapped point. Later clicks are
    /// ignored until the preview is accepted, replaced or closed.
    /// </summary>
    private void ViewportLayout_MouseClick(object sender, MouseEventArgs e)
    {
      if (_tempEntity != null)
      {
        return;
      }

      if (e.Button != MouseButtons.Left)
      {
        return;
      }

      if (_snapPositionEntity != null)
      {
        _mainForm.ViewportLayout.Entities.Remove(_snapPositionEntity);
        _snapPositionEntity = null;
      }

      Node selectedNode = PlaceControl.SelectedNode;
      if (selectedNode == null)
      {
        MessageBox.Show(Translation.Txt(CLASS_NAME, "SelectNodeToPlace", "Please select node to place"));
        return;
      }

      // GetPosition returns model coordinates, so the render translation is added back to place
      // the mesh in viewport space.
      Point3D position = GetPosition(e.Location, out _) + RenderSettings.Instance.Translation;

      _tempEntity = PrepareTempEntity(selectedNode, position);
      _mainForm.ShapeManipulator.Transform(position, _tempEntity);

      PlaceControl.EnableAcceptButton();
    }

    private void ViewportLayout_MouseMove(object sender, MouseEventArgs mouseEventArgs)
    {
      if (_tempEntity != null)
      {
        return;
      }

      // The previous marker is removed first, so at most one is in the viewport.
      if (_snapPositionEntity != null)
      {
        _mainForm.ViewportLayout.Entities.Remove(_snapPositionEntity);
        _snapPositionEntity = null;
      }

      Point3D point = GetPosition(mouseEventArgs.Location, out bool isSnapped);
      if (isSnapped)
      {
        // Example: with a translation of (100, 200, 0) and a snapped model point of (5, 3, 0), the
        // sphere of radius 0.1 is moved to (105, 203, 0).
        _snapPositionEntity = Mesh.CreateSphere(0.1, 16, 16);
        Point3D dutulatedPoint = point + RenderSettings.Instance.Translation;
        _snapPositionEntity.Translate(dutulatedPoint.X, dutulatedPoint.Y, dutulatedPoint.Z);
        _mainForm.ViewportLayout.Entities.Add(_snapPositionEntity, VxLayerName.ValvaRiaPosition);
      }

      _mainForm.ViewportLayout.Invalidate();
      // The panel receives the model-space point, snapped or not, and OnNodeReadyToPlace later
      // reads it back from the same parameters.
      PlaceControl.UpdatePosition(point);
    }

    /// <summary>
    /// Projects the cursor onto the XY plane, then snaps to the nearest point on a curve or to the
    /// hit point on a face under the cursor. It returns the result minus the render translation,
    /// and isSnapped reports whether a snap happened.
    /// </summary>
    private Point3D GetPosition(System.Drawing.Point screenPosition, out bool isSnapped)
    {
      isSnapped = false;

      _mainForm.ViewportLayout.ScreenToPlane(screenPosition, Plane.XY, out Point3D result);
      int entityIndex = _mainForm.ViewportLayout.GetEntityUnderMouseCursor(screenPosition, false);
      if (entityIndex >= 0)
      {
        Entity entity = _mainForm.ViewportLayout.Entities[entityIndex];

        if (entity is BlockReference potentialBlock)
        {
          // A block reference is entered so the second hit test finds the entity inside it. The
          // finally block always leaves the block, even if the lookup throws.
          _mainForm.ViewportLayout.SetCurrent(potentialBlock);
          try
          {
            entityIndex = _mainForm.ViewportLayout.GetEntityUnderMouseCursor(screenPosition, false);
            entity = entityIndex >= 0 ? _mainForm.ViewportLayout.Entities[entityIndex] : null;
          }
          finally
          {
            _mainForm.ViewportLayout.SetCurrent((BlockReference)null);
          }
        }

        if (entity is ICurve curve)
        {
          isSnapped = true;
          // The plane point is projected onto the curve, so the result lies on the curve even when
          // the cursor is slightly off it.
          curve.ClosestPointTo(result, out double param);
          result = curve.PointAt(param);
        }
        else if (entity is IFace face)
        {
          try
          {
            IList<HitTriangle> triangles = _mainForm.ViewportLayout.FindClosestTriangle(face, screenPosition);
            if (triangles != null && triangles.Count > 0)
            {
              isSnapped = true;
              result = triangles[0].IntersectionPoint;
            }
          }
          catch (Exception ex)
          {
            // A failed triangle search is logged, and the unsnapped plane point is kept.
            Logger.Get<PlaceNode>(VXComponent.MainForm).Exception(ex);
          }
        }
      }

      // Example: a plane hit at (105, 203, 0) with a translation of (100, 200, 0) gives (5, 3, 0).
      return result - RenderSettings.Instance.Translation;
    }

    /// <summary>
    /// Creates the panel on first use, hidden and with its events wired. It is bound to the shape
    /// manipulator's transform parameters, so the panel's text boxes and this class share one
    /// parameter object.
    /// </summary>
    private PlaceNodeControl PlaceControl
    {
      get
      {
        if (_placeControl == null)
        {
          _placeControl = new PlaceNodeControl
          {
            Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
            BorderStyle = BorderStyle.FixedSingle,
            Name = "PlaceNodeControl",
            Visible = false,
          };

          _placeControl.TransformClose += PlaceControl_TransformClose;
          _placeControl.NodeReadyToPlace += OnNodeReadyToPlace;
          _placeControl.SelectedNodeChanged += PlaceControl_SelectedNodeChanged;

          // UpdateNodeList uses VxConnector; Show calls it only after this getter has assigned it.
          _mainForm.AddControlToMainview(_placeControl);
          _placeControl.VxConnector = _mainForm.VxConnector;
          _placeControl.SetDatasource(_mainForm.ShapeManipulator.TransformParameters);
        }

        return _placeControl;
      }
    }

    /// <summary>
    /// Only a preview already on screen is rebuilt, swapped for one of the newly chosen node at the
    /// stored position. If no node is selected, the old preview is only removed.
    /// </summary>
    private void PlaceControl_SelectedNodeChanged(object sender, EventArgs e)
    {
      if (_tempEntity == null)
      {
        return;
      }

      _mainForm.ShapeManipulator.Close();
      _mainForm.ViewportLayout.Entities.Remove(_tempEntity);
      _tempEntity = null;

      Node selectedNode = PlaceControl.SelectedNode;
      if (selectedNode != null)
      {
        Point3D position = PlaceControl.GetPosition() + RenderSettings.Instance.Translation;
        _tempEntity = PrepareTempEntity(selectedNode, position);
        _tempEntity.Selected = true;
        _mainForm.ShapeManipulator.Transform(position, _tempEntity);
      }
    }

    /// <summary>
    /// The position fields are zeroed so the mesh is built around the origin and then moved by
    /// exactly the given point. The caller is responsible for removing the added mesh.
    /// </summary>
    private Entity PrepareTempEntity(Node node, Point3D position)
    {
      Node3d nodeToPlace = node.CoverToNode3d(_mainForm.VxConnector);
      nodeToPlace.PositionX = 0;
      nodeToPlace.PositionY = 0;
      nodeToPlace.PositionZ = 0;

      Mesh meshEntity = NodeMesh.PrepareMesh(nodeToPlace);
      meshEntity.Translate(position.X, position.Y, position.Z);

      _mainForm.ViewportLayout.Entities.Add(meshEntity, VxLayerName.Node);

      return meshEntity;
    }

    /// <summary>
    /// With no preview, NodePlaced stays false and the panel does nothing.
    /// </summary>
    private void OnNodeReadyToPlace(object sender, NodeReadyToPlaceEventArgs eventArgs)
    {
      if (_tempEntity == null)
      {
        return;
      }

      // The point comes from the shared parameters in model space, so values typed into the
      // panel's bound text boxes are the ones sent.
      var pointstore = new List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D>()
      {
        PlaceControl.GetPosition().ToPoint()
      };
      Dictionary<string, object> featureData = new Dictionary<string, object>()
      {
        ["OBJ_PK"] = PlaceControl.SelectedNode.Id,
        ["OBJ_Shape_WKT"] = pointstore.ToWKTString(WKTType.POINT, MeasurementType.Manual)
      };

      _mainForm.VxConnector.HandleFeature(FeatureType.ShiftNodeAndSendToValvaRiaVX, featureData);

      _mainForm.ShapeManipulator.Close();
      _mainForm.ViewportLayout.Entities.Remove(_tempEntity);
      _tempEntity = null;

      // Lets PlaceNodeControl.BtnOK_Click drop the node from its list and then close or stay open.
      eventArgs.NodePlaced = true;
    }

    /// <summary>
    /// Runs for both OK and Cancel. It undoes Show's subscriptions and removes both temporary
    /// entities.
    /// </summary>
    private void PlaceControl_TransformClose(object sender, EventArgs e)
    {
      _mainForm.ViewportLayout.MouseMove -= ViewportLayout_MouseMove;
      _mainForm.ViewportLayout.MouseClick -= ViewportLayout_MouseClick;
      _mainForm.EntitySelected = null;

      if (_snapPositionEntity != null)
      {
        _mainForm.ViewportLayout.Entities.Remove(_snapPositionEntity);
        _snapPositionEntity = null;
      }

      if (_tempEntity == null)
      {
        return;
      }

      _mainForm.ShapeManipulator.Close();
      _mainForm.ViewportLayout.Entities.Remove(_tempEntity);
      _tempEntity = null;
    }
  }
}
