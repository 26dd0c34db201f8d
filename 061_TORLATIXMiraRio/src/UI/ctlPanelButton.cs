/*
 * Builds a compound button: a Button docked at the top and a bordered Label beneath it that shows
 * a value, with the control's resize handler splitting the height between them. Flags such as
 * Checked and BlinkState recolor the button directly, while ValueChecked and HasFunction take
 * effect only through the paint handlers, which draw small status dots on the label and on the
 * button. Mouse and click events from the inner button are raised again as the control's own, so
 * handlers attached to the control receive them. Brushes created by the color properties belong to
 * the control and are released when it is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.UI
{
    internal class ctlPanelButton : UserControl
    {
        // =====================================================
        // FIELDS
        // =====================================================
        private bool m_HasFunction;
        /// <summary>
        /// Decides both whether the value label is visible and whether the button gets half or all
        /// of the control's height.
        /// </summary>
        private bool m_HasValue;
        private bool m_Checked;
        private bool m_Blinking;
        private bool m_BlinkState;
        private bool m_ValueChecked;
        private bool m_ValueActive;

        private System.Drawing.Color m_BlinkColor = System.Drawing.Color.Green;
        /// <summary>
        /// Both brushes start as the shared Brushes.Green instance; DisposeBrush recognises that
        /// instance and skips it, so only brushes created by the color setters are ever disposed.
        /// </summary>
        private System.Drawing.Brush m_BlinkBrush = System.Drawing.Brushes.Green;
        private System.Drawing.Brush m_ValueCheckedBrush = System.Drawing.Brushes.Green;

        // =====================================================
        // UI CHILDREN
        // =====================================================
        private System.ComponentModel.IContainer components;
        private Button button1;
        private Label label1;

        // =====================================================
        // CONSTRUCTOR
        // =====================================================
        public ctlPanelButton()
        {
            InitializeComponent();
        }

        // =====================================================
        // PROPERTIES
        // =====================================================
        public override string Text
        {
            // Text and ButtonText both read and write the inner button's text, so either name can
            // be used.
            get { return button1.Text; }
            set { button1.Text = value; }
        }

        public string ButtonText
        {
            get { return button1.Text; }
            set { button1.Text = value; }
        }

        public string ValueText
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public Color ValueBackColor
        {
            get { return label1.BackColor; }
            set { label1.BackColor = value; }
        }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                m_Checked = value;

                if (value)
                {
                    button1.BackColor = Color.DarkGray;
                }
                else
                {
                    // Clearing goes back to the system control color and turns visual style
                    // backgrounds on again, so the button looks like a plain one.
                    button1.BackColor = SystemColors.Control;
                    button1.UseVisualStyleBackColor = true;
                }

                button1.Refresh();
            }
        }

        public bool Blinking
        {
            get { return m_Blinking; }
            set
            {
                // The phase field is set to match the flag, but the back color is left as it is;
                // the button changes color only through BlinkState.
                m_Blinking = value;
                m_BlinkState = value;

                button1.Refresh();
            }
        }

        public bool BlinkState
        {
            get { return m_BlinkState; }
            set
            {
                m_BlinkState = value;

                if (value)
                {
                    // True paints the button in the blink color, false in the system button face
                    // color, so toggling this property is what makes the button flash.
                    button1.BackColor = m_BlinkColor;
                }
                else
                {
                    button1.BackColor = SystemColors.ButtonFace;
                }

                button1.Refresh();
            }
        }

        public Color BlinkingColor
        {
            set
            {
                m_BlinkColor = value;
                // The previous brush is released before it is replaced; the shared Green brush is
                // skipped by DisposeBrush.
                DisposeBrush(m_BlinkBrush);
                m_BlinkBrush = new SolidBrush(value);
                button1.Refresh();
            }
        }

        public bool ValueChecked
        {
            get { return m_ValueChecked; }
            set
            {
                m_ValueChecked = value;
                // Only the label is repainted, because the dot drawn in label1_Paint depends on
                // this flag.
                label1.Refresh();
            }
        }

        public Color ValueCheckedColor
        {
            set
            {
                DisposeBrush(m_ValueCheckedBrush);
                m_ValueCheckedBrush = new SolidBrush(value);
                label1.Refresh();
            }
        }

        public bool ValueActive
        {
            get { return m_ValueActive; }
            set { m_ValueActive = value; }
        }

        public Font xFont
        {
            get { return button1.Font; }
            set
            {
                button1.Font = value;
                // One font is applied to both children, so the button text and the value text
                // always match.
                label1.Font = value;
            }
        }

        public Image Image
        {
            get { return button1.Image; }
            set { button1.Image = value; }
        }

        public ContentAlignment ImageAlign
        {
            get { return button1.ImageAlign; }
            set { button1.ImageAlign = value; }
        }

        public TextImageRelation TextImageRelation
        {
            get { return button1.TextImageRelation; }
            set { button1.TextImageRelation = value; }
        }

        public bool HasValue
        {
            get { return m_HasValue; }
            set
            {
                m_HasValue = value;
                // Visibility changes at once, but the button height is recomputed only in the
                // Resize handler, so the new split appears at the next resize.
                label1.Visible = value;
            }
        }

        public bool HasFunction
        {
            get { return m_HasFunction; }
            // Setting this does not repaint; the blue dot appears on the button's next paint, and
            // only when HasValue is also true.
            set { m_HasFunction = value; }
        }

        // =====================================================
        // METHODS
        // =====================================================
        public void SetToolTip(ToolTip tip, string text)
        {
            // Le même texte est attribué au bouton ET au label
            tip.SetToolTip(button1, text);
            tip.SetToolTip(label1, text);
        }

        private static void DisposeBrush(System.Drawing.Brush brush)
        {
            // The shared system brush must not be disposed.
            if (brush != null && brush != System.Drawing.Brushes.Green)
            {
                brush.Dispose();
            }
        }

        // =====================================================
        // EVENT HANDLERS
        // =====================================================
        private void ctlPanelButton_Resize(object sender, System.EventArgs e)
        {
            // With a height of 68 and a value shown, the button is 34 high, the label top is 33
            // and the label height is 35; without a value, the button fills all 68.
            if (HasValue)
            {
                button1.Height = Height / 2;
            }
            else
            {
                button1.Height = Height;
            }

            // Starting one pixel above the button's bottom edge makes the label's border overlap
            // it, so no gap appears between them.
            label1.Top = button1.Top + button1.Height - 1;
            label1.Left = 1;
            // The label is inset one pixel on each side, so at a width of 153 it is 151 wide
            // starting at x = 1.
            label1.Width = Width - 2;
            label1.Height = Height - label1.Top;
        }

        private void button1_Paint(object sender, PaintEventArgs e)
        {
            if (HasFunction && HasValue)
            {
                // A 6×6 dot one pixel in from the top right corner; at a button width of 153 it
                // spans x 146 to 152.
                e.Graphics.FillEllipse(
                    Brushes.Blue,
                    button1.Width - 7,
                    1,
                    6,
                    6
                );
            }
        }

        private void label1_Paint(object sender, PaintEventArgs e)
        {
            if (m_ValueChecked)
            {
                // A 14×14 dot one pixel in from the bottom right corner; at a label width of 151
                // it starts at x = 136.
                e.Graphics.FillEllipse(
                    m_ValueCheckedBrush,
                    label1.Width - 15,
                    label1.Height - 15,
                    14,
                    14
                );
            }
        }

        private void button1_MouseDown(object sender, MouseEventArgs e)
        {
            // The button sits at (0,0), so its mouse coordinates are already in the control's own
            // coordinate space and are passed on without conversion.
            OnMouseDown(e);
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
        }

        // =====================================================
        // DISPOSE
        // =====================================================
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Brushes are released only on an explicit dispose, not when the method is called with
            // disposing set to false.
            if (disposing)
            {
                DisposeBrush(m_BlinkBrush);
                DisposeBrush(m_ValueCheckedBrush);
            }

            base.Dispose(disposing);
        }

        // =====================================================
        // DESIGNER
        // =====================================================
        private void InitializeComponent()
        {
            button1 = new Button();
            label1 = new Label();
            SuspendLayout();

            // button1
            button1.AutoEllipsis = true;
            button1.Dock = DockStyle.Top;
            button1.ImageAlign = ContentAlignment.MiddleLeft;
            button1.Location = new Point(0, 0);
            button1.Margin = new Padding(0);
            button1.Name = "button1";
            button1.Size = new Size(153, 32);
            button1.TabIndex = 0;
            button1.Text = "Button";
            button1.TextImageRelation = TextImageRelation.ImageBeforeText;
            button1.UseVisualStyleBackColor = true;

            button1.Click += button1_Click;
            button1.Paint += button1_Paint;
            button1.MouseDown += button1_MouseDown;
            button1.MouseMove += button1_MouseMove;
            button1.MouseUp += button1_MouseUp;

            // label1
            label1.BorderStyle = BorderStyle.FixedSingle;
            label1.Font = new Font("Microsoft Sans Serif", 8.25f,
                FontStyle.Bold,
                GraphicsUnit.Point, 0);
            label1.Location = new Point(0, 48);
            label1.Margin = new Padding(0);
            label1.Name = "label1";
            label1.Size = new Size(153, 20);
            label1.TabIndex = 1;
            label1.Text = "----";
            label1.TextAlign = ContentAlignment.MiddleCenter;

            label1.Paint += label1_Paint;

            // control
            Controls.Add(label1);
            Controls.Add(button1);

            Name = "ctlPanelButton";
            Size = new Size(153, 68);

            Resize += ctlPanelButton_Resize;

            ResumeLayout(false);
        }
    }
}
