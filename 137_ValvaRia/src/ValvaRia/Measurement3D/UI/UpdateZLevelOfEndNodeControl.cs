/*
 * Runs one wizard page with two sketches of a pipe end node: the top panel shows the measurement
 * as it stands, the bottom one shows the result of the chosen adjustment, and three radio buttons
 * pick that adjustment. Setting ViewModel wires the view model's events, refreshes the texts and
 * option visibility, and builds a renderer that draws both panels. The before paint works out pipe
 * and camera positions from the node bounds and altitude comparisons and stores them; the after
 * paint starts from those stored positions, so the before panel has to paint first. Radio changes
 * write SelectedOption back and repaint the after panel. View model changes are moved to the UI
 * thread, or queued until the window handle exists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.UIExtensions;
using Point = System.Drawing.Point;

namespace ValvaRia.Measurement3D.UI
{
    /// <summary>
    /// Contains the data in WizardControl to update the altitude of an end node to the measured altitude
    /// Data corresponding to this page can be found at <see cref="UpdateZLevelOfEndNodeViewModel"/>
    /// </summary>
    internal partial class UpdateZLevelOfEndNodeControl : UserControl
    {
        /// <summary>
        /// Shared by all instances; exceptions from painting and errors from the position
        /// calculation are written here.
        /// </summary>
        private static Logger logger = Logger.Get<UpdateZLevelOfEndNodeControl>( VXComponent.Gis );

        /// <summary>
        /// Supplies the unit suffix used in every formatted altitude and receives the status line
        /// set in InitializeTranslations.
        /// </summary>
        private IMeasurementWizardViewModel measurementWizardViewModel;
        private UpdateZLevelOfEndNodeViewModel viewModel;
        /// <summary>
        /// Replaced by InitializeRenderer each time the view model is set; draws the background,
        /// node, pipe, camera and texts of both panels.
        /// </summary>
        private UpdateZLevelOfEndNodeRenderer renderer;

        /// <summary>
        /// Pipe and camera positions from the last before paint. The after paint starts from them,
        /// and they are zero until the first before paint or after ResetBeforePaintValues.
        /// </summary>
        private int beforePipeY;
        private int beforePipeX;
        private int beforeCameraX;
        private int beforeCameraY;
        /// <summary>
        /// Cleared whenever the overlays are re-initialised; the before paint uses it to trigger
        /// exactly one repaint of the after panel.
        /// </summary>
        private bool hasFirstBeforePaintOccurred;

        public UpdateZLevelOfEndNodeViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
            set
            {
                // Order matters: the old view model is unsubscribed so its events stop reaching
                // this control, the new one is wired and its option copied to the radios, texts
                // and tooltip strings are refreshed, and the renderer is built last so it gets the
                // new view model and the freshly translated tooltip strings.
                if( viewModel != null )
                {
                    viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }

                viewModel = value;
                InitializeViewModel();
                RefreshData();
                InitializeRenderer();
            }
        }

        /// <summary>
        /// Hit areas for the mouse-over tooltips of each panel. The lists are readonly, so every
        /// renderer built by InitializeRenderer gets these same instances; each paint clears its
        /// list before drawing and the MouseMove handlers search it.
        /// </summary>
        private readonly List<(RectangleF Bounds, string Tooltip)> textTooltipsBefore = new();
        private readonly List<(RectangleF Bounds, string Tooltip)> textTooltipsAfter = new();

        /// <summary>
        /// Tells DrawOverlayTexts which of the two sketches it is writing on.
        /// </summary>
        public enum PaintContext { Before, After }

        /// <summary>
        /// One tooltip component serves both panels; the text for each panel is set and cleared
        /// separately in the MouseMove handlers.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Scope key passed as the first argument of every Translation.Txt call in this control.
        /// </summary>
        public static string CLASS_NAME = "ValvaRia.Measurement3D.UI.UpdateZLevelOfEndNodeControl";
        /// <summary>
        /// Holds view model reactions that arrive before the window handle exists. Set to null when
        /// the handle is created; from then on null tells ViewModel_PropertyChanged that the queue
        /// has been drained.
        /// </summary>
        private ConcurrentBag<Action> actionsToBePerformedWhenHandleIsCreated = new ConcurrentBag<Action>();
        /// <summary>
        /// Guards the swap and the null check of the bag, so a queued action is either added before
        /// the swap and run, or the caller sees null.
        /// </summary>
        private readonly object handleCreatedActionsLock = new object();

        private string coverZTooltip = "";
        private string chamberZTooltip = "";

        /// <summary>
        /// The renderer built at the end of the constructor has no view model and empty tooltip
        /// strings; it is replaced when the ViewModel property is set.
        /// </summary>
        public UpdateZLevelOfEndNodeControl( IMeasurementWizardViewModel measurementWizardViewModel )
        {
            InitializeComponent();
            this.measurementWizardViewModel = measurementWizardViewModel;

            this.HandleCreated += UpdateZLevelOfEndNodeControl_HandleCreated;

            panelPicturesBefore.MouseMove += PanelPicturesBefore_MouseMove;
            panelPicturesAfter.MouseMove += PanelPicturesAfter_MouseMove;

            InitializeRenderer();
        }

        private void InitializeRenderer()
        {
            // Strings are passed by value, so the renderer keeps the tooltip texts as they are at
            // this call; later changes to coverZTooltip or chamberZTooltip reach it only through a
            // new call here.
            renderer = new UpdateZLevelOfEndNodeRenderer( this.viewModel, this.measurementWizardViewModel,
                this.coverZTooltip, this.chamberZTooltip, this.textTooltipsBefore, this.textTooltipsAfter );
        }

        private void UpdateZLevelOfEndNodeControl_HandleCreated( object sender, EventArgs e )
        {
            ConcurrentBag<Action> actions;
            // The bag is taken and the field set to null under the lock, and the actions then run
            // outside it. ConcurrentBag keeps no insertion order, so queued changes may replay in
            // any order.
            lock( handleCreatedActionsLock )
            {
                actions = actionsToBePerformedWhenHandleIsCreated;
                actionsToBePerformedWhenHandleIsCreated = null;
            }

            // Null means an earlier handle creation already took the actions.
            if( actions == null )
            {
                return;
            }

            foreach( var action in actions )
            {
                action();
            }

            // Queued actions run only once, on the first handle creation. After that the bag is
            // null, so ViewModel_PropertyChanged quietly drops anything that arrives while no
            // handle exists.
        }

        /// <summary>
        /// Updates control attributes when its visibility is changed to reflect changes in the ViewModel
        /// </summary>
        protected override void OnVisibleChanged( EventArgs e )
        {
            base.OnVisibleChanged( e );

            // Each time the control becomes visible the view model is recalculated and the texts,
            // option visibility and overlays are rebuilt, so a page shown again in the wizard
            // reflects current data.
            if( this.Visible )
            {
                RefreshData();
            }
        }

        public void RefreshData()
        {
            // Recalculated first because the visibility rule and the formatted texts that follow
            // read its results; the method ends by re-hooking the paint handlers and queuing a
            // repaint.
            viewModel?.CalculateAltitudesAndDifferences();

            UpdateAdjustmentOptionsVisibility();
            InitializeTranslations();
            InitializeOverlayPictureBoxes();
        }

        private void UpdateAdjustmentOptionsVisibility()
        {
            // The depth option is hidden when there is no node, the node is virtual, or the
            // measurement lies above the cover; a missing CoverZ counts as 0. Example: cover
            // 100.00 with measured 100.50 hides it, measured 99.80 shows it. Only Visible changes;
            // the checked state is left as it is.
            if( (viewModel?.NodeToModify is null) ||
                viewModel.NodeToModify.IsVirtualNode ||
                (viewModel.MeasuredAltitudeToPrint > viewModel.NodeToModify.CoverZ.GetValueOrDefault()) )
            {
                radioButtonAdjustDepth.Visible = false;
                return;
            }

            radioButtonAdjustDepth.Visible = true;
        }

        private void InitializeTranslations()
        {
            // Placeholder {0} is always the template unit and the others are values with two
            // decimals, so a variety of -0.456 with unit m prints as 0.46m; Math.Abs drops the
            // sign.
            measurementWizardViewModel.StatusText = Translation.Txt( CLASS_NAME, "StatusText", "The altitude of the measurement varies by {1}{0} from the expected position",
                measurementWizardViewModel.TemplateUnit, Math.Abs( viewModel.VarietyBetweenMeasuredAndExpected ).ToString( "F2" ) );

            radioButtonNone.SetTextRanorex( () => Translation.Txt( CLASS_NAME, "radioButtonNone", "Adjust the measured altitude {1}{0} to expected pipe altitude {2}{0}",
                measurementWizardViewModel.TemplateUnit, viewModel.MeasuredAltitudeToPrint.ToString( "F2" ), viewModel.ExpectedPipeAltitudeToPrint.ToString( "F2" ) ) );

            // Empty when there is no node or it has no CoverZ, so the option text is still built
            // without a starting altitude.
            var nodeCoverZ = viewModel.NodeToModify?.CoverZ?.ToString( "F2" ) ?? string.Empty;
            radioButtonAdjustZ.SetTextRanorex( () => Translation.Txt( CLASS_NAME, "radioButtonAdjustZ", "Adjust the node altitude from {1}{0} to measured altitude {2}{0}",
                measurementWizardViewModel.TemplateUnit, nodeCoverZ, viewModel.CoverZAfterAdjustment.ToString( "F2" ) ) );
            radioButtonAdjustDepth.SetTextRanorex( () => Translation.Txt( CLASS_NAME, "radioButtonAdjustDepth", "Adjust the pipe (and manhole if needed) depth to the measured altitude {1}{0}",
                measurementWizardViewModel.TemplateUnit, viewModel.MeasuredAltitudeToPrint.ToString( "F2" ) ) );

            // Kept in fields for InitializeRenderer; the ViewModel setter calls that after
            // RefreshData so the renderer gets these translated texts.
            this.coverZTooltip = Translation.Txt( CLASS_NAME, "coverZTooltip", "Cover" );

            this.chamberZTooltip = Translation.Txt( CLASS_NAME, "chamberZTooltip", "Chamber" );

            labelCurrentResult.SetTextRanorex( () => Translation.Txt( CLASS_NAME, "labelCurrentResult", "Current result:" ) );
            labelExpectedResult.SetTextRanorex( () => Translation.Txt( CLASS_NAME, "labelExpectedResult", "Expected result:" ) );
        }

        public void InitializeViewModel()
        {
            // Removing the radio handlers before adding them keeps one subscription each however
            // often this runs, since removing a handler that is not attached does nothing.
            radioButtonNone.CheckedChanged -= RadioButtonNone_CheckedChanged;
            radioButtonAdjustZ.CheckedChanged -= RadioButtonAdjustZ_CheckedChanged;
            radioButtonAdjustDepth.CheckedChanged -= RadioButtonAdjustDepth_CheckedChanged;

            // The previous view model is unsubscribed by the ViewModel setter, not here.
            if( viewModel != null )
            {
                viewModel.PropertyChanged += ViewModel_PropertyChanged;
            }

            radioButtonNone.CheckedChanged += RadioButtonNone_CheckedChanged;
            radioButtonAdjustZ.CheckedChanged += RadioButtonAdjustZ_CheckedChanged;
            radioButtonAdjustDepth.CheckedChanged += RadioButtonAdjustDepth_CheckedChanged;

            // Handlers are already attached, so checking a radio here writes the same option back
            // to the view model and queues a repaint of the after panel. With no view model the
            // switch gets null and leaves the buttons as they are.
            switch( viewModel?.SelectedOption )
            {
                case NodeAdjustmentOption.None:
                    radioButtonNone.Checked = true;
                    break;

                case NodeAdjustmentOption.AdjustZ:
                    radioButtonAdjustZ.Checked = true;
                    break;

                case NodeAdjustmentOption.AdjustDepth:
                    radioButtonAdjustDepth.Checked = true;
                    break;

                default:
                    break;
            }
        }

        private void InitializeOverlayPictureBoxes()
        {
            // Prepares the before panel: removes any child controls, turns on double buffering,
            // attaches the paint handler once and queues a repaint.
            panelPicturesBefore.Controls.Clear();

            // DoubleBuffered is protected on Control, so it is set through reflection to reduce
            // flicker on repaint; if the property is not found, nothing is set.
            var doubleBufferedProperty = panelPicturesBefore.GetType()
                .GetProperty( "DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );
            doubleBufferedProperty?.SetValue( panelPicturesBefore, true, null );

            // Remove-then-add keeps exactly one Paint handler, although RefreshData runs on every
            // visibility change.
            panelPicturesBefore.Paint -= PanelPicturesBefore_Paint;
            panelPicturesBefore.Paint += PanelPicturesBefore_Paint;

            // Cleared so the coming before paint again triggers one after repaint with the new
            // base positions.
            this.hasFirstBeforePaintOccurred = false;
            panelPicturesBefore.Invalidate();

            panelPicturesAfter.Paint -= PanelPicturesAfter_Paint;
            panelPicturesAfter.Paint += PanelPicturesAfter_Paint;
        }

        /// <summary>
        /// Draws the current state and records where pipe and camera landed. Any exception is
        /// logged and swallowed, so a bad value leaves a partly drawn panel instead of escaping the
        /// paint event.
        /// </summary>
        private void PanelPicturesBefore_Paint( object sender, PaintEventArgs e )
        {
            try
            {
                ClearBeforeTooltips();
                var graphics = e.Graphics;
                // 20 pixels stay free at the right; with the designer width of 300 the background
                // is 280 wide.
                var backgroundWidth = panelPicturesBefore.Width - 20;
                // The returned height later bounds the camera position when the measurement lies
                // below the chamber.
                var backgroundHeight = renderer.DrawBackground( graphics, backgroundWidth );
                var nodeBounds = renderer.DrawNodeObject( graphics, backgroundWidth, backgroundHeight, false );
                // The positions are computed from the node drawing's bounds, so the node has to be
                // drawn first.
                var position = CalculateBeforeDrawingParameters( nodeBounds, backgroundHeight );
                var pipeBounds = renderer.DrawPipe( graphics, backgroundWidth, position.pipeY, panelPicturesBefore.Width );
                var cameraBounds = renderer.DrawCamera( graphics, backgroundWidth, position.cameraY );

                renderer.DrawDashedLineWithArrows( graphics, position, pipeBounds, cameraBounds );

                renderer.DrawOverlayTexts( graphics, nodeBounds, pipeBounds, cameraBounds, position, PaintContext.Before );

                // Read by GetBasePositions; the after paint moves pipe and camera from these
                // points.
                this.beforePipeY = position.pipeY;
                this.beforePipeX = pipeBounds.X;
                this.beforeCameraX = cameraBounds.X;
                this.beforeCameraY = position.cameraY;

                // The first before paint after a refresh triggers one after repaint. Without it, the after sketch
                // could have been painted with the zeroed base positions.
                if( !this.hasFirstBeforePaintOccurred )
                {
                    this.hasFirstBeforePaintOccurred = true;
                    panelPicturesAfter.Invalidate();
                }
            }
            catch( Exception exception )
            {
                logger.Exception( exception, "An error occurred while painting the 'before' panel in UpdateZLevelOfEndNodeControl." );
            }
        }

        /// <summary>
        /// Draws the same background and node as the before paint, then places pipe and camera from
        /// the stored before positions according to the selected option. Exceptions are logged and
        /// swallowed as in the before paint.
        /// </summary>
        private void PanelPicturesAfter_Paint( object sender, PaintEventArgs e )
        {
            try
            {
                ClearAfterTooltips();
                var graphics = e.Graphics;
                var backgroundWidth = panelPicturesAfter.Width - 20;
                var backgroundHeight = renderer.DrawBackground( graphics, backgroundWidth );

                // All zero if the before panel has not painted since the last reset.
                var basePositions = GetBasePositions();
                // True only for a real node with AdjustDepth selected while the measurement is
                // below both the expected pipe altitude and the chamber; a missing ChamberZ counts
                // as 0. Example: expected 10.00, chamber 9.50, measured 9.20 gives true, measured
                // 9.60 gives false. The flag goes to both the node drawing and the overlay texts.
                bool invalidDepthAdjustment = viewModel.NodeToModify?.IsVirtualNode == false &&
                    viewModel.MeasuredAltitudeToPrint < viewModel.ExpectedPipeAltitudeToPrint &&
                    viewModel.MeasuredAltitudeToPrint < (viewModel.NodeToModify?.ChamberZ ?? 0) &&
                    viewModel.SelectedOption == NodeAdjustmentOption.AdjustDepth;

                var nodeBounds = renderer.DrawNodeObject( graphics, backgroundWidth, backgroundHeight, invalidDepthAdjustment );

                // A missing CoverZ or ChamberZ is passed as 0 and a missing node as not virtual.
                var afterParameters = CalculateAfterDrawingParameters(
                    (viewModel.MeasuredAltitudeToPrint,
                     viewModel.ExpectedPipeAltitudeToPrint,
                     viewModel.VarietyBetweenMeasuredAndExpected,
                     viewModel.NodeToModify?.CoverZ ?? 0,
                     viewModel.NodeToModify?.ChamberZ ?? 0,
                     viewModel.NodeToModify?.IsVirtualNode ?? false,
                     viewModel.SelectedOption),
                    basePositions,
                    nodeBounds
                );

                var pipeBounds = renderer.DrawPipe( graphics, backgroundWidth, afterParameters.pipeY, panelPicturesAfter.Width );
                var cameraBounds = renderer.DrawCamera( graphics, backgroundWidth, afterParameters.cameraY );

                // Unlike the before overlay, this one also gets the label text and the cover and
                // chamber altitudes after adjustment.
                renderer.DrawOverlayTexts( graphics, nodeBounds, pipeBounds, cameraBounds, (afterParameters.pipeY, afterParameters.cameraY),
                    PaintContext.After, afterParameters.labelText, afterParameters.coverZAfter, afterParameters.chamberZAfter, invalidDepthAdjustment );
            }
            catch( Exception exception )
            {
                logger.Exception( exception, "An error occurred while painting the 'after' panel in UpdateZLevelOfEndNodeControl." );
            }
        }

        private void ClearBeforeTooltips()
        {
            textTooltipsBefore.Clear();
        }

        private void ClearAfterTooltips()
        {
            textTooltipsAfter.Clear();
        }

        /// <summary>
        /// Used to remember the positions of the pipe and the camera in the "before" render.
        /// These values are then used in the "after" render,
        /// because the final position of the spheres has to be based on these initial positions.
        /// </summary>
        private (int pipeY, int pipeX, int cameraX, int cameraY) GetBasePositions()
        {
            return (this.beforePipeY, this.beforePipeX, this.beforeCameraX, this.beforeCameraY);
        }

        /// <summary>
        /// Calculates the vertical position of the pipe and the camera in the "before" render.
        /// </summary>
        /// <param name="nodeBounds">The bounds of the node object in the rendered image.</param>
        /// <param name="backgroundHeight">The height of the image background.</param>
        private (int pipeY, int cameraY) CalculateBeforeDrawingParameters( Rectangle nodeBounds, int backgroundHeight )
        {
            // Without a node there is nothing to place the markers against; the error is logged
            // and (0, 0) returned.
            if( viewModel == null || viewModel.NodeToModify == null )
            {
                logger.Error( "CalculatePipeAndCameraY: viewModel or viewModel.NodeToModify is null. Unable to calculate pipe and camera positions." );
                return (0, 0);
            }

            var measuredAltitude = viewModel.MeasuredAltitudeToPrint;
            var expectedAltitude = viewModel.ExpectedPipeAltitudeToPrint;
            var coverZ = viewModel.NodeToModify.CoverZ ?? default;
            var chamberZ = viewModel.NodeToModify.ChamberZ ?? default;

            // Y grows downwards, so a measurement above the expected altitude puts the camera
            // above the pipe. Equal altitudes take the top-down branch.
            bool isMeasurementFromBottomUp = measuredAltitude > expectedAltitude;
            bool isChamberOutsidePicture = measuredAltitude > coverZ;
            bool isExpectedAltitudeLowerFair = measuredAltitude < chamberZ;
            // Differences below 0.005 count as equal, e.g. chamber 9.500 and expected 9.504.
            bool isExpectedAltitudeAlmostEqualToChamberAltitude = Math.Abs( expectedAltitude - chamberZ ) < 0.005;
            bool isMeasuredAltitudeAlmostEqualToChamberAltitude = Math.Abs( measuredAltitude - chamberZ ) < 0.005;
            int pipeY, cameraY;

            if( viewModel.NodeToModify.IsVirtualNode )
            {
                // A virtual node is not related to a chamber: the pipe sits at half the background
                // height and the camera 50 pixels above or below it. With a height of 160 the pipe
                // is at 80 and the camera at 30 or 130.
                pipeY = backgroundHeight / 2;
                cameraY = isMeasurementFromBottomUp ? pipeY - 50 : pipeY + 50;

                return (pipeY, cameraY);
            }

            if( isMeasurementFromBottomUp )
            {
                // Measured above expected: pipe 23 pixels above the node's lower edge, camera 26
                // below its top, or at Y 2 when the measurement is above the cover. Example: node
                // Y 20, height 120 gives pipe 117 and camera 46.
                pipeY = nodeBounds.Y + nodeBounds.Height - 23;
                cameraY = isChamberOutsidePicture ? 2 : nodeBounds.Y + 26;

                if( isExpectedAltitudeAlmostEqualToChamberAltitude )
                {
                    // An expected altitude at the chamber moves the pipe to 17 pixels above the
                    // node's lower edge, 123 in the example.
                    pipeY = nodeBounds.Y + nodeBounds.Height - 17;
                }
            }
            else
            {
                // Measured at or below expected: pipe near the top of the node and camera near its
                // bottom, or 8 pixels above the background bottom when the measurement lies under
                // the chamber.
                pipeY = nodeBounds.Y + 26;
                cameraY = isExpectedAltitudeLowerFair ? backgroundHeight - 8 : nodeBounds.Y + nodeBounds.Height - 22;

                if( isExpectedAltitudeAlmostEqualToChamberAltitude )
                {
                    pipeY = nodeBounds.Y + nodeBounds.Height - 17;
                }

                if( isMeasuredAltitudeAlmostEqualToChamberAltitude )
                {
                    // A measurement at the chamber puts the camera 13 pixels above the node's
                    // lower edge, overriding both choices above.
                    cameraY = nodeBounds.Y + nodeBounds.Height - 13;
                }
            }

            return (pipeY, cameraY);
        }

        /// <summary>
        /// Calculates the vertical positions of the pipe and the camera in the "after" render.
        /// </summary>
        private (int pipeY, int cameraY, string labelText, double coverZAfter, double chamberZAfter) CalculateAfterDrawingParameters(
            (double measuredAltitude, double expectedAltitude, double variety, double coverZ, double chamberZ, bool isVirtualNode, NodeAdjustmentOption selectedOption) valuesToDraw,
            (int pipeY, int pipeX, int cameraX, int cameraY) basePos,
            Rectangle nodeBounds )
        {
            // Starts where the before paint left pipe and camera. coverZAfter and chamberZAfter
            // keep the current altitudes unless an adjustment branch replaces them.
            int pipeY = basePos.pipeY;
            int cameraY = basePos.cameraY;
            string labelText = null;
            double coverZAfter = valuesToDraw.coverZ;
            double chamberZAfter = valuesToDraw.chamberZ;

            // Real nodes split into four cases by comparing the measurement with the expected
            // altitude and then with the cover or chamber. A measurement exactly equal to the
            // expected altitude matches none, so positions stay as before and labelText stays
            // null.
            if( !valuesToDraw.isVirtualNode )
            {
                if( valuesToDraw.measuredAltitude > valuesToDraw.expectedAltitude && valuesToDraw.measuredAltitude <= valuesToDraw.coverZ )
                {
                    // Measured above expected but not above the cover. None keeps the pipe and
                    // moves the camera to it; AdjustZ and AdjustDepth keep the camera and move the
                    // pipe to it, labelled with the measured altitude.
                    switch( valuesToDraw.selectedOption )
                    {
                        case NodeAdjustmentOption.None:
                            cameraY = pipeY; // intentionally reversed as result label is both camera and pipe
                            labelText = $"{valuesToDraw.expectedAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        case NodeAdjustmentOption.AdjustZ:
                            pipeY = cameraY;
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            // AdjustZ moves the node, so cover and chamber take the view model's
                            // after-adjustment altitudes.
                            SetCoverAndChamberAfterForAdjustZOption( ref coverZAfter, ref chamberZAfter, valuesToDraw.coverZ, valuesToDraw.chamberZ, valuesToDraw.variety );

                            // Compared with the adjusted chamber: if the measurement now lies on
                            // it, both markers go 17 pixels above the node's lower edge.
                            if( Math.Abs( valuesToDraw.measuredAltitude - chamberZAfter ) < 0.005 )
                            {
                                SetPipeAndCameraYForChamberEqualsMeasured( ref pipeY, ref cameraY, nodeBounds, 17 );
                            }
                            break;
                        case NodeAdjustmentOption.AdjustDepth:
                            pipeY = cameraY;
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";

                            if( Math.Abs( valuesToDraw.measuredAltitude - valuesToDraw.chamberZ ) < 0.005 )
                            {
                                SetPipeAndCameraYForChamberEqualsMeasured( ref pipeY, ref cameraY, nodeBounds, 17 );
                            }
                            break;
                        default:
                            break;
                    }

                    // Every branch of this method ends with the camera 4 pixels below where it was
                    // aligned.
                    cameraY += 4;
                }
                else if( valuesToDraw.measuredAltitude > valuesToDraw.expectedAltitude && valuesToDraw.measuredAltitude > valuesToDraw.coverZ )
                {
                    // Measured above the cover. The camera is brought to the pipe before the
                    // switch. The depth option is hidden here by
                    // UpdateAdjustmentOptionsVisibility; if AdjustDepth is still selected the
                    // default branch leaves labelText null.
                    cameraY = pipeY;
                    cameraY += 4;

                    switch( valuesToDraw.selectedOption )
                    {
                        case NodeAdjustmentOption.None:
                            labelText = $"{valuesToDraw.expectedAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        case NodeAdjustmentOption.AdjustZ:
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            SetCoverAndChamberAfterForAdjustZOption( ref coverZAfter, ref chamberZAfter, valuesToDraw.coverZ, valuesToDraw.chamberZ, valuesToDraw.variety );
                            break;
                        default:
                            break;
                    }
                }
                else if( valuesToDraw.measuredAltitude < valuesToDraw.expectedAltitude && valuesToDraw.measuredAltitude >= valuesToDraw.chamberZ )
                {
                    // Measured below expected but at or above the chamber: same rules as the first
                    // case, except that the adjusting options also raise both markers by 10
                    // pixels.
                    switch( valuesToDraw.selectedOption )
                    {
                        case NodeAdjustmentOption.None:
                            cameraY = pipeY;
                            labelText = $"{valuesToDraw.expectedAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        case NodeAdjustmentOption.AdjustZ:
                            pipeY = cameraY;
                            pipeY -= 10;
                            cameraY -= 10;
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            SetCoverAndChamberAfterForAdjustZOption( ref coverZAfter, ref chamberZAfter, valuesToDraw.coverZ, valuesToDraw.chamberZ, valuesToDraw.variety );

                            if( Math.Abs( valuesToDraw.measuredAltitude - chamberZAfter ) < 0.005 )
                            {
                                SetPipeAndCameraYForChamberEqualsMeasured( ref pipeY, ref cameraY, nodeBounds, 17 );
                            }
                            break;
                        case NodeAdjustmentOption.AdjustDepth:
                            pipeY = cameraY;
                            pipeY -= 10;
                            cameraY -= 10;
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";

                            if( Math.Abs( valuesToDraw.measuredAltitude - valuesToDraw.chamberZ ) < 0.005 )
                            {
                                SetPipeAndCameraYForChamberEqualsMeasured( ref pipeY, ref cameraY, nodeBounds, 17 );
                            }
                            break;
                        default:
                            break;
                    }

                    cameraY += 4;
                }
                else if( valuesToDraw.measuredAltitude < valuesToDraw.expectedAltitude && valuesToDraw.measuredAltitude < valuesToDraw.chamberZ )
                {
                    // Measured below the chamber. The adjusting options use fixed offsets from the
                    // node's lower edge instead of the before positions: with node Y 20 and height
                    // 120, AdjustZ puts the pipe at 77 and AdjustDepth at 123.
                    switch( valuesToDraw.selectedOption )
                    {
                        case NodeAdjustmentOption.None:
                            cameraY = pipeY;
                            labelText = $"{valuesToDraw.expectedAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        case NodeAdjustmentOption.AdjustZ:
                            pipeY = cameraY = nodeBounds.Y + nodeBounds.Height - 63;
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            SetCoverAndChamberAfterForAdjustZOption( ref coverZAfter, ref chamberZAfter, valuesToDraw.coverZ, valuesToDraw.chamberZ, valuesToDraw.variety );

                            if( Math.Abs( valuesToDraw.measuredAltitude - chamberZAfter ) < 0.005 )
                            {
                                SetPipeAndCameraYForChamberEqualsMeasured( ref pipeY, ref cameraY, nodeBounds, 17 );
                            }
                            break;
                        case NodeAdjustmentOption.AdjustDepth:
                            pipeY = cameraY = nodeBounds.Y + nodeBounds.Height - 17;
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            // Deepening to the measured altitude puts the chamber at that
                            // altitude.
                            chamberZAfter = valuesToDraw.measuredAltitude;

                            if( Math.Abs( valuesToDraw.measuredAltitude - valuesToDraw.chamberZ ) < 0.005 )
                            {
                                SetPipeAndCameraYForChamberEqualsMeasured( ref pipeY, ref cameraY, nodeBounds, 17 );
                            }
                            break;
                        default:
                            break;
                    }

                    // Assigned from pipeY rather than added, giving cameras at 81 and 127 for the
                    // example above.
                    cameraY = pipeY + 4;
                }
            }
            else
            {
                // Virtual node: camera and pipe share the before pipe position and only the label
                // depends on the option. AdjustDepth and equal altitudes leave labelText null.
                cameraY = pipeY;

                if( valuesToDraw.measuredAltitude > valuesToDraw.expectedAltitude )
                {
                    switch( valuesToDraw.selectedOption )
                    {
                        case NodeAdjustmentOption.None:
                            labelText = $"{valuesToDraw.expectedAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        case NodeAdjustmentOption.AdjustZ:
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        default:
                            break;
                    }
                }
                else if( valuesToDraw.measuredAltitude < valuesToDraw.expectedAltitude )
                {
                    switch( valuesToDraw.selectedOption )
                    {
                        case NodeAdjustmentOption.None:
                            labelText = $"{valuesToDraw.expectedAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        case NodeAdjustmentOption.AdjustZ:
                            labelText = $"{valuesToDraw.measuredAltitude:F2}{measurementWizardViewModel.TemplateUnit}";
                            break;
                        default:
                            break;
                    }
                }

                cameraY += 4;
            }

            return (pipeY, cameraY, labelText, coverZAfter, chamberZAfter);
        }

        /// <summary>
        /// Sets the vertical positions of the pipe and camera when the chamber altitude equals the measured altitude.
        /// </summary>
        private void SetPipeAndCameraYForChamberEqualsMeasured( ref int pipeY, ref int cameraY, Rectangle nodeBounds, int offset )
        {
            // All callers pass 17, so both markers land 17 pixels above the node's lower edge;
            // with node Y 20 and height 120 that is 123.
            pipeY = nodeBounds.Y + nodeBounds.Height - offset;
            cameraY = pipeY;
        }

        private void SetCoverAndChamberAfterForAdjustZOption( ref double coverZAfter, ref double chamberZAfter, double coverZ, double chamberZ, double variety )
        {
            // Copies the view model's after-adjustment cover and chamber altitudes into the
            // caller's variables.
            coverZAfter = viewModel.CoverZAfterAdjustment;
            chamberZAfter = viewModel.ChamberZAfterAdjustment;
        }

        /// <summary>
        /// Is necessary because if the Form is closed and a new one opened, the previous pipe and camera will remain in the new form
        /// if they were negative in it, so toggling the nodes in the form will cause a weird behavior
        /// Values set to 0 connote they where null in the last Form
        /// </summary>
        public void ResetBeforePaintValues()
        {
            // Until the before panel paints again, the after paint uses these zeros as its base
            // positions.
            this.beforePipeY = 0;
            this.beforePipeX = 0;
            this.beforeCameraY = 0;
            this.beforeCameraX = 0;
            this.hasFirstBeforePaintOccurred = false;
        }

        private void PanelPicturesBefore_MouseMove( object sender, MouseEventArgs e )
        {
            // Shows the text of the first hit area under the pointer and clears the tooltip
            // elsewhere. The text is set only when it differs, avoiding a SetToolTip call on every
            // move within one area.
            foreach( var (bounds, tooltip) in textTooltipsBefore )
            {
                if( bounds.Contains( e.Location ) )
                {
                    if( toolTip.GetToolTip( panelPicturesBefore ) != tooltip )
                    {
                        toolTip.SetToolTip( panelPicturesBefore, tooltip );
                    }

                    return;
                }
            }

            toolTip.SetToolTip( panelPicturesBefore, null );
        }

        private void PanelPicturesAfter_MouseMove( object sender, MouseEventArgs e )
        {
            // Same rule as the before panel, over the hit areas recorded by the last after paint.
            foreach( var (bounds, tooltip) in textTooltipsAfter )
            {
                if( bounds.Contains( e.Location ) )
                {
                    if( toolTip.GetToolTip( panelPicturesAfter ) != tooltip )
                    {
                        toolTip.SetToolTip( panelPicturesAfter, tooltip );
                    }

                    return;
                }
            }

            toolTip.SetToolTip( panelPicturesAfter, null );
        }

        private void ViewModel_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // With a handle, calls from other threads are re-posted through BeginInvoke and return
            // at once; the posted call comes back here on the UI thread.
            if( this.IsHandleCreated )
            {
                if( this.InvokeRequired )
                {
                    this.BeginInvoke( (Action)( () => ViewModel_PropertyChanged( sender, e ) ) );
                    return;
                }
            }
            else
            {
                lock( handleCreatedActionsLock )
                {
                    // The bag is still there, so the handle has not been created yet and this call
                    // is replayed from the HandleCreated handler.
                    if( actionsToBePerformedWhenHandleIsCreated != null )
                    {
                        actionsToBePerformedWhenHandleIsCreated.Add( () => ViewModel_PropertyChanged( sender, e ) );
                        return;
                    }
                }

                // The handle was created meanwhile and the queue was already taken.
                if( this.IsHandleCreated )
                {
                    // Re-entering takes the handle branch. If no handle exists by now either, the
                    // change is dropped.
                    ViewModel_PropertyChanged( sender, e );
                }

                return;
            }

            switch( e.PropertyName )
            {
                // Value changes only refresh option visibility and texts; neither panel is
                // invalidated here.
                case nameof( viewModel.ExpectedPipeAltitude ):
                case nameof( viewModel.MeasuredAltitude ):
                case nameof( viewModel.VarietyBetweenMeasuredAndExpected ):
                case nameof( viewModel.NodeToModify ):
                case nameof( viewModel.ExpectedFromOrToNodeDepth ):
                case nameof( viewModel.CoverZAfterAdjustment ):
                case nameof( viewModel.ChamberZAfterAdjustment ):
                case nameof( viewModel.MeasuredAltitudeToPrint ):
                case nameof( viewModel.ExpectedPipeAltitudeToPrint ):
                    UpdateAdjustmentOptionsVisibility();
                    InitializeTranslations();
                    break;
                case nameof( viewModel.SelectedOption ):
                    // Mirrors the view model's choice on the radios. Checking a radio raises its
                    // CheckedChanged, which writes the option back and repaints the after panel; a
                    // radio that is already checked raises nothing.
                    switch( viewModel.SelectedOption )
                    {
                        case NodeAdjustmentOption.None:
                            radioButtonNone.Checked = true;
                            break;

                        case NodeAdjustmentOption.AdjustZ:
                            radioButtonAdjustZ.Checked = true;
                            break;

                        case NodeAdjustmentOption.AdjustDepth:
                            radioButtonAdjustDepth.Checked = true;
                            break;
                    }

                    break;
            }
        }

        private void RadioButtonNone_CheckedChanged( object sender, EventArgs e )
        {
            // CheckedChanged also fires on the radio losing its check, so only the newly checked
            // one writes the option. Only the after panel is repainted, because the before
            // position calculation does not read the option.
            if( ( sender as RadioButton ).Checked )
            {
                viewModel.SelectedOption = NodeAdjustmentOption.None;
                panelPicturesAfter.Invalidate();
            }
        }

        private void RadioButtonAdjustZ_CheckedChanged( object sender, EventArgs e )
        {
            // Same pattern for AdjustZ.
            if( ( sender as RadioButton ).Checked )
            {
                viewModel.SelectedOption = NodeAdjustmentOption.AdjustZ;
                panelPicturesAfter.Invalidate();
            }
        }

        private void RadioButtonAdjustDepth_CheckedChanged( object sender, EventArgs e )
        {
            // Same pattern for AdjustDepth.
            if( ( sender as RadioButton ).Checked )
            {
                viewModel.SelectedOption = NodeAdjustmentOption.AdjustDepth;
                panelPicturesAfter.Invalidate();
            }
        }
    }
}
