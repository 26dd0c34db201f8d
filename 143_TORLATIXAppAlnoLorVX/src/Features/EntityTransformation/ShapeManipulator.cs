/*
 * Lets the user move, and for sections rotate, plan objects interactively with an on-screen object
 * manipulator kept in sync with a transform dialog. A Transform or TransformWithConnected call
 * picks the pivot points and items, then SetupTransform wires mouse, key, dialog and parameter
 * events and shows the manipulator and dialog. Drags update the dialog's parameters, and parameter
 * edits rewrite the manipulator matrix. A flag keeps these two paths from feeding each other.
 * Vertical drop lines from the moved shape points to the plan height are rebuilt after each
 * change. Closing the dialog with OK hands the extracted transformation to VxConnector, and Close
 * always unwires everything.
 */
using TORLATIX.App.AlnoLor.VX.Features.Plan;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot.Entities;
using static devDept.Eyeshot.ObjectManipulator;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX.Features.EntityTransformation
{
    class ShapeManipulator
    {
        readonly MyViewportLayout _viewportLayout;
        /// <summary>
        /// Shape points of all items being moved, already offset into render space and
        /// untransformed; the current manipulator matrix is applied to them each time the drop
        /// lines are rebuilt.
        /// </summary>
        readonly List<Point3D> _dropLinePoints = new List<Point3D>();
        /// <summary>
        /// Line entities currently added to the viewport, kept so DeleteDropLines can remove
        /// exactly these.
        /// </summary>
        List<Line> _dropLines = new List<Line>();
        /// <summary>
        /// Last manipulator matrix seen by the drag handler, used to skip drag events that changed
        /// nothing.
        /// </summary>
        Transformation prevObjManipTransform = new Transformation();
        List<IGisObject> _itemsToManipulate = new List<IGisObject>();
        /// <summary>
        /// Pivot of the transformation; null means no usable item was given, and SetupTransform
        /// then does nothing.
        /// </summary>
        private Point3D _transformationStartPoint;
        /// <summary>
        /// Second reference point for sections; stays null for a lone node.
        /// </summary>
        private Point3D _transformationEndPoint;

        internal event EventHandler RenderDataChanged;
        private readonly PlanTransform _dialogTransform;
        private readonly VxConnector _vxConnector;
        /// <summary>
        /// True only while the drag handler writes TransformParameters, so the PropertyChanged
        /// handler does not write the same values back into the manipulator.
        /// </summary>
        bool _manipulatorMouseDrag;

        public PlanTransformParameters TransformParameters { get; set; } = new PlanTransformParameters();
        internal bool TransformActive { get; private set; }

        internal ShapeManipulator(MyViewportLayout viewportLayout, PlanTransform dialogTransform, VxConnector vxConnector)
        {
            _viewportLayout = viewportLayout;
            _dialogTransform = dialogTransform;
            _vxConnector = vxConnector;
        }


        /// <summary>
        /// A node is only moved about its centroid, so rotation stays off. A section pivots at its
        /// first shape point with its last point as the end reference, and all three rotations are
        /// enabled. Only Node and Section set the points here, and the entity is queued only when a
        /// start point was found.
        /// </summary>
        internal void Transform(IGisObject entity)
        {
            var rotateAxis = RotateAxis.None;

            if (entity is Node)
            {
                var n = (entity as Node).Centroid.ToPoint();
                _transformationStartPoint = n;
                _transformationEndPoint = null;
            }

            else if (entity is Section)
            {
                var section = entity as Section;
                _transformationStartPoint = section.Shape?.Points.First().ToPoint();
                _transformationEndPoint = section.Shape?.Points.Last().ToPoint();
                rotateAxis = RotateAxis.RotateX | RotateAxis.RotateY | RotateAxis.RotateZ;
            }
            if (_transformationStartPoint != null)
                _itemsToManipulate.Add(entity);

            SetupTransform(rotateAxis);
        }


        /// <summary>
        /// Shows the manipulator for a single viewport entity at the given position, without
        /// rotation handles and without going through SetupTransform, so the dialog and viewport
        /// events are not wired here.
        /// </summary>
        internal void Transform(Point3D startPosition, Entity entity)
        {
            RotateAxis rotateAxis = RotateAxis.None;
            Point3D objectManipulatorStartPosition = startPosition;

            entity.Selected = true;

            // Removing the handler before adding it keeps repeated calls from subscribing it
            // twice, which would run each parameter change more than once.
            TransformParameters.PropertyChanged -= WCEntityTransformParameters_PropertyChanged;
            TransformParameters.PropertyChanged += WCEntityTransformParameters_PropertyChanged;
            ObjectManipulatorHelper.ShowObjectManipulator(
                _viewportLayout, WCEntityTransform_objManip_MouseDrag, objectManipulatorStartPosition, rotateAxis);
        }

        internal void TransformWithConnected(IGisObject entity, bool upstream)
        {
            // The connected set from VxConnector replaces the item list, so anything queued
            // earlier is discarded.
            _itemsToManipulate = _vxConnector.GetConnectedEntites(entity, upstream);
            var rotateAxis = RotateAxis.RotateX | RotateAxis.RotateY | RotateAxis.RotateZ;

            if (entity is Node n)
            {
                // A node whose second connected item is a section is pivoted on that section,
                // which keeps rotation available. Otherwise it falls back to a translation-only
                // move about its centroid.
                if (_itemsToManipulate.Count > 1 && _itemsToManipulate[1] is Section section)
                {
                    entity = section;
                }
                else
                {
                    _transformationStartPoint = n.Centroid.ToPoint();
                    _transformationEndPoint = null;
                    rotateAxis = RotateAxis.None;
                }
            }

            if (entity is Section s)
            {
                // Upstream pivots on the section's first point and downstream on its last, so the
                // rotation turns the connected items about the end they hang from.
                if (upstream)
                {
                    _transformationStartPoint = s.Shape?.Points.First().ToPoint();
                    _transformationEndPoint = s.Shape?.Points.Last().ToPoint();
                }
                else
                {
                    _transformationEndPoint = s.Shape?.Points.First().ToPoint();
                    _transformationStartPoint = s.Shape?.Points.Last().ToPoint();
                }
            }

            SetupTransform(rotateAxis);
        }

        /// <summary>
        /// Rotates the entity together with the items upstream of it.
        /// </summary>
        internal void RotateUpStream(IGisObject entity)
        {
            _itemsToManipulate.Add(entity);
            TransformWithConnected(entity, true);
        }
        /// <summary>
        /// Rotates the entity together with the items downstream of it.
        /// </summary>
        internal void RotateDownStream(IGisObject entity)
        {
            _itemsToManipulate.Add(entity);
            TransformWithConnected(entity, false);
        }

        private void SetupTransform(RotateAxis rotateAxis)
        {
            if (_transformationStartPoint == null)
            {
                return; // wrong entity
            }
            var renderOffset = RenderSettings.Instance.Translation;
            // The manipulator lives in render space, so the plan-space pivot is shifted by the
            // render translation. For example, pivot (10,20,5) with translation (1000,2000,0) puts
            // the manipulator at (1010,2020,5).
            var objectManipulatorStartPosition = _transformationStartPoint + RenderSettings.Instance.Translation;

            System.Collections.Generic.List<Point3D> localTransformShapeAsPoints =
                new List<Point3D>(_itemsToManipulate.SelectMany(
                    x => x.Shape?.Points.ToList().GetPoints()
                    )).Select(x => x + renderOffset).ToList();

            SelectItemsToManipulate();
            // The dialog starts at the pivot coordinates, so its translate fields show where the
            // pivot is before any move.
            TransformParameters.init(_transformationStartPoint.X, _transformationStartPoint.Y, _transformationStartPoint.Z, 1, 1, 0);
            _dialogTransform.setDatasource(TransformParameters);
            TransformParameters.PropertyChanged += WCEntityTransformParameters_PropertyChanged;
            _dialogTransform.TransformClose += TransformCompleted;
            _viewportLayout.MouseDoubleClick += ViewportLayout_MouseDoubleClick;
            _viewportLayout.MouseClick += ViewportLayout_MouseClick;
            _viewportLayout.KeyDown += ViewportLayout_KeyDown;
            _viewportLayout.KeyUp += ViewportLayout_KeyUp;

            ObjectManipulatorHelper.ShowObjectManipulator(
               _viewportLayout, WCEntityTransform_objManip_MouseDrag, objectManipulatorStartPosition, rotateAxis);
            _dialogTransform.show(false, false, true);
            _dialogTransform.GuiUpdateForKey();
            TransformActive = true;
            ((Transformation)_viewportLayout.ObjectManipulator.InitialTransformation.Clone()).Invert();
            _dropLinePoints.Clear();
            _dropLinePoints.AddRange(localTransformShapeAsPoints);

            UpdateDropLines();
        }

        /// <summary>
        /// Marks the 3D shapes of every queued section as selected. Nodes and items whose external
        /// item is not GisObjectEntites are left as they are.
        /// </summary>
        internal void SelectItemsToManipulate()
        {
            foreach (var item in _itemsToManipulate.Where(x => x is Section))
            {
                if (item.ExternalItem is GisObjectEntites entities)
                    entities.Shapes3D.ForEach(x => { x.Selected = true; });
            }
        }

        /// <summary>
        /// Compares all 16 matrix entries exactly; any difference, however small, counts as a
        /// change.
        /// </summary>
        protected bool IsEqual(Transformation t1, Transformation t2)
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (t1[i, j] != t2[i, j]) return false;
                }
            }
            return true;
        }

        private void WCEntityTransform_objManip_MouseDrag(object sender, ObjectManipulatorEventArgs e)
        {
            var sendingObjManipulator = _viewportLayout.ObjectManipulator;

            //if the transformation is different from prior, update
            if (IsEqual(prevObjManipTransform, _viewportLayout.ObjectManipulator.Transformation))
                return;

            // A clone is stored so the next comparison is against a snapshot rather than the
            // manipulator's live matrix.
            prevObjManipTransform = _viewportLayout.ObjectManipulator.Transformation.Clone() as Transformation;
            UpdateDropLines();

            switch (e.ActionMode)
            {
                case actionType.MouseOverDrag:
                    {
                        _manipulatorMouseDrag = true;

                        var planTranslationVector = RenderSettings.Instance.Translation;

                        var translatedPosition =
                            sendingObjManipulator.Transformation * sendingObjManipulator.Position;

                        // Subtracting the render translation turns the result back into plan
                        // coordinates. Only X and Y are corrected, matching how the
                        // PropertyChanged handler adds the offset back. For example, (1010,2020,5)
                        // with translation (1000,2000,0) gives (10,20,5).
                        TransformParameters.TranslateX = translatedPosition.X - planTranslationVector.X;
                        TransformParameters.TranslateY = translatedPosition.Y - planTranslationVector.Y;
                        TransformParameters.TranslateZ = translatedPosition.Z;

                        _manipulatorMouseDrag = false;
                        break;
                    }
                default: return;
            }
        }

        private void WCEntityTransformParameters_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_manipulatorMouseDrag)
            {
                var planTranslationVector = RenderSettings.Instance.Translation;


                // Keeps the current rotation part of the manipulator matrix and replaces only its
                // translation column with the dialog values shifted into render space.
                var textTransformationMatrix = _viewportLayout.ObjectManipulator.Transformation.Clone() as Transformation;
                var correctionTransformationMatrix = GetInvertedInitialTransformation();

                textTransformationMatrix[0, 3] = TransformParameters.TranslateX + planTranslationVector.X;
                textTransformationMatrix[1, 3] = TransformParameters.TranslateY + planTranslationVector.Y;
                textTransformationMatrix[2, 3] = TransformParameters.TranslateZ;

                // Multiplying by the inverse translation first moves the manipulator position to
                // the origin, then applies the rotation and moves it to the typed point. The pivot
                // therefore lands exactly on the dialog coordinates, not on those coordinates plus
                // its own position.
                _viewportLayout.ObjectManipulator.Transformation =  textTransformationMatrix * correctionTransformationMatrix;
                UpdateDropLines();

                _viewportLayout.Invalidate();
            }
        }

        /// <summary>
        /// Builds a translation by the manipulator position and inverts it, giving a translation by
        /// minus that position.
        /// </summary>
        private Transformation GetInvertedInitialTransformation()
        {
            var rotationPoint = _viewportLayout.ObjectManipulator.Position;
            Transformation textTransformationMatrix = new Transformation();
            textTransformationMatrix.Translation(rotationPoint.X, rotationPoint.Y, rotationPoint.Z);
            textTransformationMatrix.Invert();
            return textTransformationMatrix;
        }

        private void TransformCompleted(object sender, EventArgs e)
        {
            if (_dialogTransform.dialogResult == DialogResult.OK)
            {
                // The rotation and move are read out of the matrix relative to the pivot and end
                // point, then applied to every queued item through VxConnector. Any other dialog
                // result discards the move.
                var transformation = _viewportLayout.ObjectManipulator.Transformation.ExtractManipulations(_transformationStartPoint, _transformationEndPoint);
                _vxConnector.TransfromConnected(_itemsToManipulate, transformation);
            }
            Close();
        }

        /// <summary>
        /// Undoes all SetupTransform wiring so later mouse and key events no longer reach the
        /// dialog.
        /// </summary>
        public void Close()
        {
            ObjectManipulatorHelper.HideObjectManipulator(
                _viewportLayout, WCEntityTransform_objManip_MouseDrag);
            TransformActive = false;
            TransformParameters.PropertyChanged -= WCEntityTransformParameters_PropertyChanged;
            _dialogTransform.TransformClose -= TransformCompleted;
            _viewportLayout.MouseDoubleClick -= ViewportLayout_MouseDoubleClick;
            _viewportLayout.MouseClick -= ViewportLayout_MouseClick;
            _viewportLayout.KeyDown -= ViewportLayout_KeyDown;
            _viewportLayout.KeyUp -= ViewportLayout_KeyUp;
            _dropLinePoints.Clear();
            _itemsToManipulate.Clear();
            // Resetting the pivot makes a later SetupTransform return early unless a new Transform
            // call sets it again.
            _transformationStartPoint = null;
            // With the point list now empty, this only removes the drop lines already shown.
            UpdateDropLines();
            RenderDataChanged?.Invoke(this, new EventArgs());
        }

        public void UpdateDropLines()
        {
            DeleteDropLines();

            // Points are moved with the live manipulator matrix, so the drop lines follow the
            // shape during a drag.
            var transformedLinePointsToPlan = _dropLinePoints
                .Select(p => _viewportLayout.ObjectManipulator.Transformation * p)
                .ToList();


            if (transformedLinePointsToPlan.Count == 0)
            {
                return;
            }

            var planHeight = RenderSettings.Instance.PlanHeight;

            _dropLines = transformedLinePointsToPlan.Select(
                p =>
                {
                    // Each drop line runs straight down from the moved point to the plan height at
                    // the same X and Y.
                    var d = new Line(p, new Point3D(p.X, p.Y, planHeight));
                    d.Color = System.Drawing.Color.Black;
                    // With the by-layer color method the line is drawn in the PathEdit layer
                    // color, so the black color set above is not what is shown.
                    d.ColorMethod = colorMethodType.byLayer;
                    return d;
                }).ToList();

            _viewportLayout.Entities.AddRange(_dropLines, VxLayerName.PathEdit);
        }

        public void DeleteDropLines()
        {
            foreach (var line in _dropLines)
            {
                _viewportLayout.Entities.Remove(line);
            }
            _dropLines.Clear();
        }

        /// <summary>
        /// Cancels through the dialog's own Escape handling, so the usual close path, including
        /// Close, runs.
        /// </summary>
        public void Cancel()
        {
            if (TransformActive && _itemsToManipulate != null)
            {
                _dialogTransform.keyDown(new KeyEventArgs(Keys.Escape));
            }
        }


        /// <summary>
        /// A double click confirms the transformation as if Enter were pressed in the dialog.
        /// </summary>
        void ViewportLayout_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_itemsToManipulate != null)
            {
                _dialogTransform.keyDown(new KeyEventArgs(Keys.Enter));
            }
        }

        /// <summary>
        /// A right click cancels as if Escape were pressed. Other buttons are ignored so that left
        /// clicks can drive the manipulator.
        /// </summary>
        void ViewportLayout_MouseClick(object sender, MouseEventArgs e)
        {
            if (_itemsToManipulate != null && e.Button == MouseButtons.Right)
            {
                _dialogTransform.keyDown(new KeyEventArgs(Keys.Escape));
            }
        }

        /// <summary>
        /// Keys typed in the viewport are forwarded so dialog shortcuts work while focus stays on
        /// the 3D view.
        /// </summary>
        void ViewportLayout_KeyDown(object sender, KeyEventArgs e)
        {
            if (_itemsToManipulate != null)
            {
                _dialogTransform.keyDown(e);
            }
        }

        void ViewportLayout_KeyUp(object sender, KeyEventArgs e)
        {
            if (_itemsToManipulate != null)
            {
                _dialogTransform.keyUp(e);
            }
        }
    }
}
