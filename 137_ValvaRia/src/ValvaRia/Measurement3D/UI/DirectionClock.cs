/*
 * Shows a direction angle as an arrow on a clock face and lets the user edit it, keeping it in
 * sync with a DirectionClockViewModel. Mouse presses, left-button drags and the numeric box write
 * the angle into the view model. Its PropertyChanged events flow back to update the numeric box,
 * the Z angle text, control visibility and the images used for painting. Painting layers the dial,
 * an orange arc on the nearest 30-degree hour, the axes or compass image, and the arrow rotated by
 * the angle. View model events that arrive before the window handle exists are queued and replayed
 * once HandleCreated fires.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Input;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.Measurement3D.Properties;
using System.Collections.Concurrent;

namespace ValvaRia.Measurement3D.UI
{

    public class DirectionClock : UserControl
    {
        public static string CLASS_NAME = typeof(DirectionClock).FullName;
        #region fields
        private DirectionClockViewModel viewModel;
        private Bitmap _clockDial;
        private Bitmap _clockAxes;
        private Bitmap _directionArrow;
        private Logger _logger;
        private Point _center;
        private Rectangle _selectedHourMark;
        private int _centerToArrowDistance;
        private int _heightOfArrow;
        private System.ComponentModel.IContainer components;
        private DoubleBufferedPanel clockPanel;
        private Label lblAngle;
        private Panel anglePanel;
        private Label lblAngleZ;
        private TextBox txtAngleZ;
        private Button btnGetInclination;
        private Label lblRelativeAngles;
        private NumericUpDown angleNumericUpDown;

        #endregion

        #region properties

        [System.ComponentModel.Browsable(false)]
        public DirectionClockViewModel ViewModel
        {
            get { return viewModel; }
            // The old model is unsubscribed before the swap so that it stops driving this control,
            // and InitializeViewModel then subscribes the new one.
            set {
                if (viewModel != null) viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                viewModel = value;
                InitializeViewModel();
            }

        }

        #endregion

        #region private functions

        private void OnResize()
        {
            if (_clockDial != null)
            {
                // The 138-pixel square gives the selection arc a radius of 69, which falls inside
                // the 50–80 pixel band that DialHourClicked treats as the hour ring.
                _selectedHourMark = new Rectangle(_center.X - 69, _center.Y - 69, 138, 138);
            }    
        }

        #endregion


        /// <summary>
        /// Holds view model updates raised before the handle exists, because BeginInvoke cannot be
        /// used without a handle.
        /// </summary>
        ConcurrentBag<Action> actionsToBePerformedWhenHandleIsCreated = new ConcurrentBag<Action>();
        public DirectionClock()
        {
            LoadImages();
            InitializeComponent();
            InitializeTranslation();
            // The center is offset by half the axes height plus the arrow height on both axes. For
            // example, an axes height of 200 gives a center of (150,150), which matches the centre
            // of the 300-pixel arrow square painted at (0,0).
            _centerToArrowDistance = _clockAxes.Height / 2;
            _heightOfArrow = 50;
            _center = new Point(_centerToArrowDistance + _heightOfArrow, _centerToArrowDistance + _heightOfArrow);
            
            NumericUpDownHelper.MakeCultureNeutral(angleNumericUpDown);
            angleNumericUpDown.Enter += ControlExtensions.SelectTextInNumericUpDown;

            AttachHandlers();
            _logger = Logger.Get<DirectionClock>(VXComponent.Measurement3D_Control);
        }

        private void InitializeTranslation()
        {
            lblAngle.Text = Translation.Txt(CLASS_NAME, "lblAngle", "Angle");
            lblAngleZ.Text = Translation.Txt(CLASS_NAME,"lblAngleZ","Z angle");
            lblRelativeAngles.Text = Translation.Txt(CLASS_NAME, "lblRelativeAngles", "Relative Angle");
        }

        #region handlers

        private void InitializeViewModel()
        {
            // The constructor has already subscribed once, so removing before adding keeps exactly
            // one HandleCreated subscription however often ViewModel is set.
            HandleCreated -= DirectionClock_HandleCreated;
            HandleCreated += DirectionClock_HandleCreated;
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.btnGetInclination.Bind(viewModel.getInclinationCommand);
            lblAngleZ.Visible = viewModel.EnableAngleZ;
            txtAngleZ.Visible = viewModel.EnableAngleZ;
            btnGetInclination.Visible = viewModel.EnableAngleZ;
        }

        private void DirectionClock_HandleCreated(object sender, EventArgs e)
        {
            // Drains the bag and posts each deferred update through BeginInvoke, so they run on
            // the UI thread after handle creation completes. ConcurrentBag gives no ordering
            // guarantee for them.
            while (actionsToBePerformedWhenHandleIsCreated.TryTake(out var action))
            {
                BeginInvoke(action);
            }
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Calls from other threads are re-posted to the UI thread. Without a handle, the call
            // is queued instead and re-enters this method later.
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new Action(() => { this.ViewModel_PropertyChanged(sender, e); }));
                    return;
                }
            }
            else
            {
                actionsToBePerformedWhenHandleIsCreated.Add(new Action(() => { this.ViewModel_PropertyChanged(sender, e); }));
                return;
            }


            switch (e.PropertyName)
            {
                case nameof(viewModel.Angle):
                    // The numeric box accepts only -360 to 360. A change in Value raises
                    // ValueChanged, which writes the angle back to the view model.
                    angleNumericUpDown.Value = (decimal)viewModel.Angle;
                    clockPanel.Invalidate();
                    break;
                case nameof(viewModel.ZAngle):
                    txtAngleZ.Text = viewModel.ZAngle.ToString("0.000");
                    break;
                case nameof(viewModel.EnableAngleZ):
                    lblAngleZ.Visible = viewModel.EnableAngleZ;
                    txtAngleZ.Visible = viewModel.EnableAngleZ;
                    btnGetInclination.Visible = viewModel.EnableAngleZ;
                    break;

                case nameof(viewModel.IsRelative):
                    lblRelativeAngles.Visible = viewModel.IsRelative;
                    _clockAxes = viewModel.IsRelative ? Resources.clock_axis : Resources.clock_compass;
                    break;


                case nameof(viewModel.IsForward):

                    // A null IsForward is treated as forward.
                    _directionArrow = (viewModel.IsForward ?? true)? Resources.camera_forwards : Resources.camera_backwards;
                    break;

                default:
                    break;
            }
        }


        private void AttachHandlers()
        {
            HandleCreated += DirectionClock_HandleCreated;
            clockPanel.Paint += new PaintEventHandler(OnClockPanelPaint);
            clockPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDown);
            clockPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(OnMouseMove);
            clockPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMouseUp);
        }

        private void txtAngleZ_Leave(object sender, EventArgs e)
        {
            double val;
            // Unparseable text is ignored, leaving ZAngle unchanged.
            if (double.TryParse(txtAngleZ.Text.ReplaceDecSep(),out val))
            {
                viewModel.ZAngle = val;
            }
        }
        #endregion

        #region clock drawing

        private void LoadImages()
        {
            _clockDial = Resources.clock_dial;
            _clockAxes = Resources.clock_compass;
            _directionArrow = Resources.camera_forwards;
        }

        private bool DialHourClicked(Point mousePos)
        {
            var distanceToCenter = DistanceToCenter(mousePos);
            // Both bounds are strict, so distances of exactly 50 or 80 count as free-angle clicks,
            // not hour clicks.
            return distanceToCenter < 80 && distanceToCenter > 50;
        }

        private bool MouseOutsideClickBoundaries(Point mousePos)
        {
            var distanceToCenter = DistanceToCenter(mousePos);
            // Clicks are accepted up to half the dial width plus the arrow image height from the
            // center.
            return distanceToCenter > _clockDial.Width / 2 + _directionArrow.Height;
        }

        private double DistanceToCenter(Point mousePos)
        {
            return Math.Sqrt(Math.Pow(mousePos.X - _center.X, 2) + Math.Pow(mousePos.Y - _center.Y, 2));
        }

        private int CalculateAngle(Point mousePos)
        {
            // Y is negated so that up is positive, making the angle clockwise from 12 o'clock.
            var newPos = new Point(mousePos.X - _center.X, -1 * (mousePos.Y - _center.Y));
            if (newPos.X == 0 && newPos.Y == 0) return 0;

            // Acos of y/r gives 0–180 degrees, truncated to an integer, and points in the left
            // half are mirrored. Example: a point right of center gives acos(0)=90, and a point
            // left of it gives 360-90=270.
            var calculatedAngle = (int)(Math.Acos(newPos.Y / DistanceToCenter(mousePos)) * 180 / Math.PI);
            if (newPos.X < 0)
            {
                calculatedAngle = 360 - calculatedAngle;
            }

            // Just left of straight up, truncation can yield 0, which mirrors to 360, so it is
            // folded back to 0.
            if (calculatedAngle == 360)
            {
                calculatedAngle = 0;
            }

            return calculatedAngle;
        }

        /// <summary>
        /// MinValue makes a mouse-up with no preceding mouse-down count as a slow release.
        /// </summary>
        private DateTime _mouseDownTimeStamp = DateTime.MinValue;

        private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var timeDifferenceTicks = DateTime.Now.Subtract(_mouseDownTimeStamp);
            // A release within 250 ms counts as a click and re-applies the position. A longer
            // press keeps whatever the drag set.
            if (timeDifferenceTicks.TotalMilliseconds < 250)
            {
                ProceedInitialMousePosition(new Point(e.X, e.Y));
            }
        }

        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _mouseDownTimeStamp = DateTime.Now;
            ProceedInitialMousePosition(new Point(e.X, e.Y));
        }

        private void ProceedInitialMousePosition(Point mousePos)
        {
            if (MouseOutsideClickBoundaries(mousePos)) return;
            if (DialHourClicked(mousePos))
            {
                var angle = CalculateAngle(mousePos);
                // Snaps to the nearest hour. Example: 44 gives 44/30≈1.47, which rounds to 1, so
                // the angle is 30. An angle of 350 rounds to 12 hours, and the resulting 360 is
                // stored as 0.
                angle = (int)(Math.Round(angle / 30.0) * 30);
                viewModel.Angle = (angle == 360) ? 0 : angle;
            }
            else
            {
                // Outside the hour ring, the exact integer angle is used without snapping.
                viewModel.Angle = CalculateAngle(mousePos);
            }
        }

        private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var mousePos = new Point(e.X, e.Y);
            if (e.Button != MouseButtons.Left || MouseOutsideClickBoundaries(mousePos)) return;
            var angle = CalculateAngle(mousePos);
            // Writes only when the integer angle differs from the current one, which avoids a
            // notification for every small move inside the same degree.
            if (angle != viewModel.Angle)
            {
                viewModel.Angle = angle;
            }
        }

        private void OnClockPanelPaint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                e.Graphics.DrawImage(_clockDial, new Rectangle(
                    new Point(_center.X - (_clockDial.Width / 2), _center.Y - (_clockDial.Height / 2)),
                    new Size(_clockDial.Width, _clockDial.Height)));

                using (var selectedMarkPen = new Pen(Color.FromArgb(255, 98, 22), 10))
                {
                    // GDI+ measures arcs clockwise from 3 o'clock, so subtracting 90 moves zero to
                    // 12 o'clock, and the half-hour offset centres the 30-degree arc on the hour.
                    // Example: an angle of 90 rounds to 3, giving a start of -15 and an arc from
                    // -15 to 15 around 3 o'clock.
                    var startAngle = ((float)Math.Round(viewModel.Angle / 30.0) - 0.5f) * 30 - 90;
                    e.Graphics.DrawArc(selectedMarkPen, _selectedHourMark, startAngle, 30f);
                }


                e.Graphics.DrawImage(_clockAxes, new Rectangle(
                    new Point(_center.X - (_clockDial.Width / 2), _center.Y - (_clockDial.Height / 2)),
                    new Size(_clockDial.Width, _clockDial.Height)));

                // The arrow image is scaled so that its height fills the square, and its width is
                // scaled by the same factor to keep proportions.
                var arrowSquareSize = 2 * (_centerToArrowDistance + _heightOfArrow);

                var reductionFactor = (double)arrowSquareSize / _directionArrow.Height;

                var smallerArrowWidth = (int)(_directionArrow.Width * reductionFactor);

                using (var directionBitmap = new Bitmap(arrowSquareSize, arrowSquareSize))
                {
                    using (Graphics graph = Graphics.FromImage(directionBitmap))
                    {
                        // The transform rotates about the square's centre, so the arrow turns
                        // clockwise around the clock centre by the angle.
                        graph.TranslateTransform(arrowSquareSize / 2, arrowSquareSize / 2);
                        graph.RotateTransform((float)viewModel.Angle);
                        graph.TranslateTransform(-arrowSquareSize / 2, -arrowSquareSize / 2);
                        graph.DrawImage(_directionArrow, new Rectangle(arrowSquareSize / 2 - (smallerArrowWidth / 2), 0,
                            smallerArrowWidth, arrowSquareSize));
                    }

                    // Drawing at (0,0) relies on the square's centre coinciding with _center, as
                    // set up in the constructor.
                    e.Graphics.DrawImage(directionBitmap, new Point(0, 0));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so one failed paint leaves the panel partly
                // drawn but the control keeps working.
                _logger.Exception(ex, "Painting direction clock failed");
            }
        }

        private void angleNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            viewModel.Angle = (double)angleNumericUpDown.Value;
        }

        private void DirectionClock_Resize(object sender, EventArgs e)
        {
            OnResize();
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches from the view model so that later property changes no longer call into the
            // disposed control.
            if (disposing && viewModel != null)
            {
                viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAngle = new System.Windows.Forms.Label();
            this.anglePanel = new System.Windows.Forms.Panel();
            this.angleNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.clockPanel = new ValvaRia.Measurement3D.UI.DoubleBufferedPanel();
            this.lblRelativeAngles = new System.Windows.Forms.Label();
            this.btnGetInclination = new System.Windows.Forms.Button();
            this.lblAngleZ = new System.Windows.Forms.Label();
            this.txtAngleZ = new System.Windows.Forms.TextBox();
            this.anglePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.angleNumericUpDown)).BeginInit();
            this.clockPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblAngle.Location = new System.Drawing.Point(77, 7);
            this.lblAngle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(54, 20);
            this.lblAngle.TabIndex = 1;
            this.lblAngle.Text = "Angle:";
            // 
            // anglePanel
            // 
            this.anglePanel.Controls.Add(this.angleNumericUpDown);
            this.anglePanel.Controls.Add(this.lblAngle);
            this.anglePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.anglePanel.Location = new System.Drawing.Point(0, 0);
            this.anglePanel.Name = "anglePanel";
            this.anglePanel.Size = new System.Drawing.Size(306, 38);
            this.anglePanel.TabIndex = 0;
            // 
            // angleNumericUpDown
            // 
            this.angleNumericUpDown.DecimalPlaces = 3;
            this.angleNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.angleNumericUpDown.Location = new System.Drawing.Point(160, 7);
            this.angleNumericUpDown.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.angleNumericUpDown.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.angleNumericUpDown.Name = "angleNumericUpDown";
            this.angleNumericUpDown.Size = new System.Drawing.Size(53, 20);
            this.angleNumericUpDown.TabIndex = 2;
            this.angleNumericUpDown.ValueChanged += new System.EventHandler(this.angleNumericUpDown_ValueChanged);
            // 
            // clockPanel
            // 
            this.clockPanel.Controls.Add(this.lblRelativeAngles);
            this.clockPanel.Controls.Add(this.btnGetInclination);
            this.clockPanel.Controls.Add(this.lblAngleZ);
            this.clockPanel.Controls.Add(this.txtAngleZ);
            this.clockPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.clockPanel.Location = new System.Drawing.Point(0, 38);
            this.clockPanel.Name = "clockPanel";
            this.clockPanel.Size = new System.Drawing.Size(306, 307);
            this.clockPanel.TabIndex = 3;
            // 
            // lblRelativeAngles
            // 
            this.lblRelativeAngles.AutoSize = true;
            this.lblRelativeAngles.BackColor = System.Drawing.Color.LightCoral;
            this.lblRelativeAngles.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblRelativeAngles.Location = new System.Drawing.Point(88, 258);
            this.lblRelativeAngles.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblRelativeAngles.Name = "lblRelativeAngles";
            this.lblRelativeAngles.Size = new System.Drawing.Size(110, 20);
            this.lblRelativeAngles.TabIndex = 7;
            this.lblRelativeAngles.Text = "relative angles";
            this.lblRelativeAngles.Visible = false;
            // 
            // btnGetInclination
            // 
            this.btnGetInclination.Location = new System.Drawing.Point(184, 280);
            this.btnGetInclination.Name = "btnGetInclination";
            this.btnGetInclination.Size = new System.Drawing.Size(64, 20);
            this.btnGetInclination.TabIndex = 6;
            this.btnGetInclination.Text = "Get incl.";
            this.btnGetInclination.UseVisualStyleBackColor = true;
            this.btnGetInclination.Visible = false;
            // 
            // lblAngleZ
            // 
            this.lblAngleZ.AutoSize = true;
            this.lblAngleZ.Location = new System.Drawing.Point(64, 284);
            this.lblAngleZ.Name = "lblAngleZ";
            this.lblAngleZ.Size = new System.Drawing.Size(44, 13);
            this.lblAngleZ.TabIndex = 5;
            this.lblAngleZ.Text = "Z Angle";
            this.lblAngleZ.Visible = false;
            // 
            // txtAngleZ
            // 
            this.txtAngleZ.Location = new System.Drawing.Point(114, 281);
            this.txtAngleZ.Name = "txtAngleZ";
            this.txtAngleZ.Size = new System.Drawing.Size(64, 20);
            this.txtAngleZ.TabIndex = 5;
            this.txtAngleZ.Visible = false;
            this.txtAngleZ.Leave += new System.EventHandler(this.txtAngleZ_Leave);
            // 
            // DirectionClock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clockPanel);
            this.Controls.Add(this.anglePanel);
            this.DoubleBuffered = true;
            this.Name = "DirectionClock";
            this.Size = new System.Drawing.Size(306, 337);
            this.Resize += new System.EventHandler(this.DirectionClock_Resize);
            this.anglePanel.ResumeLayout(false);
            this.anglePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.angleNumericUpDown)).EndInit();
            this.clockPanel.ResumeLayout(false);
            this.clockPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Enables double buffering so that repaints during drags draw off-screen before being shown.
    /// </summary>
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
        }
    }
}
