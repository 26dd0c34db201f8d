/*
 * A horizontal scroll bar user control with thirteen clickable tick labels under it. It maps
 * between integer scroll positions and a double Value through two delegates that the caller
 * supplies. Dragging the bar converts the new position with scrollbar2value, and clicking a label
 * reads the double stored in its Tag. Both paths go through the Value setter, which pushes the
 * position back through value2scrollbar and raises ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation
{
    [DefaultBindingProperty("Value")]
    public class ValueScrollBar : UserControl
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// Both mappings must be assigned before any scroll, label click or Value assignment,
        /// because the setter and the scroll handler call them without a null check.
        /// </summary>
        public Func<int, double> scrollbar2value;
        public Func<double, int> value2scrollbar;

        /// <summary>
        /// Holds the labels ordered by index 0 to 12, so labelPos and labelTag can address them by
        /// position; it is filled only outside design mode.
        /// </summary>
        Label[] lbl;

        private IContainer components;
        private Label lbl11;
        private Label lbl10;
        private Label lbl08;
        private Label lbl07;
        private Label lbl05;
        private Label lbl04;
        private Label lbl02;
        private Label lbl01;
        private Label lbl12;
        private Label lbl09;
        private Label lbl06;
        private Label lbl03;
        private Label lbl00;
        private HScrollBar sbValue;

        public ValueScrollBar()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                lbl = new Label[] { lbl00, lbl01, lbl02, lbl03, lbl04, lbl05, lbl06, lbl07, lbl08, lbl09, lbl10, lbl11, lbl12 };
            }
        }

        public void labelText(string txt00, string txt03, string txt06, string txt09, string txt12)
        {
            lbl00.Text = txt00;
            lbl03.Text = txt03;
            lbl06.Text = txt06;
            lbl09.Text = txt09;
            lbl12.Text = txt12;

            // Moves every label back to its designer x coordinate, for example index 6 to x = 110,
            // whatever text was set.
            labelPos(0, 17, 1, 33, 2, 49, 3, 64, 4, 81, 5, 96, 6, 110, 7, 128, 8, 144, 9, 158, 10, 176, 11, 191, 12, 207);
        }

        public void labelText(double txt00, double txt06, double txt12)
        {
            lbl00.Text = txt00.ToString();
            lbl06.Text = txt06.ToString();
            lbl12.Text = txt12.ToString();
            labelPos(0, 17, 1, 33, 2, 49, 3, 64, 4, 81, 5, 96, 6, 110, 7, 128, 8, 144, 9, 158, 10, 176, 11, 191, 12, 207);
        }

        /// <summary>
        /// Reads flat (index, x) pairs; labelPos(6, 110, 12, 207) moves lbl06 to x 110 and lbl12 to
        /// x 207, and each label keeps its y.
        /// </summary>
        public void labelPos(params int[] idx_pos)
        {
            for (int i = 0; i < idx_pos.Length; i += 2)
            {
                Label l = lbl[idx_pos[i]];
                l.Location = new Point(idx_pos[i + 1], l.Location.Y);
            }
        }

        /// <summary>
        /// Stores one double per label in its Tag, which lblNumber_Click later unboxes into Value;
        /// tags must hold at least thirteen entries.
        /// </summary>
        public void labelTag(params double[] tags)
        {
            for (int i = 0; i < lbl.Length; i++)
            {
                lbl[i].Tag = tags[i];
            }
        }

        /// <summary>
        /// With a standard ScrollBar, the highest position a user can reach is Maximum -
        /// LargeChange + 1, which is 89001 for the designer defaults of 90000 and 1000.
        /// </summary>
        public void scrollbarProperties(int minValue, int maxValue, int smallStep, int largeStep)
        {
            sbValue.Minimum = minValue;
            sbValue.Maximum = maxValue;
            sbValue.SmallChange = smallStep;
            sbValue.LargeChange = largeStep;
        }

        double m_value;
        public double Value
        {
            get { return m_value; }
            set
            {
                // An equal value returns early, so the scroll position is not rewritten and
                // ValueChanged is not raised.
                if (value == m_value)
                    return;
                m_value = value;
                sbValue.Value = value2scrollbar(value);
                OnValueChanged();
            }
        }

        void OnValueChanged()
        {
            if (ValueChanged == null) return;
            ValueChanged(this, new EventArgs());
        }

        protected void sbValue_Scroll(object sender, ScrollEventArgs e)
        {
            // The setter maps the converted value back through value2scrollbar, so the bar can
            // settle on a different position when the two delegates do not round-trip exactly.
            Value = scrollbar2value(e.NewValue);
        }

        private void lblNumber_Click(object sender, EventArgs e)
        {
            Label txt = sender as Label;
            // The Tag must be a boxed double set by labelTag, because this cast unboxes it
            // directly.
            Value = (double)txt.Tag;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl11 = new Label();
            this.lbl10 = new Label();
            this.lbl08 = new Label();
            this.lbl07 = new Label();
            this.lbl05 = new Label();
            this.lbl04 = new Label();
            this.lbl02 = new Label();
            this.lbl01 = new Label();
            this.lbl12 = new Label();
            this.lbl09 = new Label();
            this.lbl06 = new Label();
            this.lbl03 = new Label();
            this.lbl00 = new Label();
            this.sbValue = new HScrollBar();
            this.SuspendLayout();
            // 
            // lbl11
            // 
            this.lbl11.AutoSize = true;
            this.lbl11.Cursor = Cursors.Hand;
            this.lbl11.Location = new Point(191, 19);
            this.lbl11.Name = "lbl11";
            this.lbl11.Size = new Size(13, 13);
            this.lbl11.TabIndex = 32;
            this.lbl11.Text = "•";
            this.lbl11.UseMnemonic = false;
            this.lbl11.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl10
            // 
            this.lbl10.AutoSize = true;
            this.lbl10.Cursor = Cursors.Hand;
            this.lbl10.Location = new Point(176, 19);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new Size(13, 13);
            this.lbl10.TabIndex = 31;
            this.lbl10.Text = "•";
            this.lbl10.UseMnemonic = false;
            this.lbl10.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl08
            // 
            this.lbl08.AutoSize = true;
            this.lbl08.Cursor = Cursors.Hand;
            this.lbl08.Location = new Point(144, 19);
            this.lbl08.Name = "lbl08";
            this.lbl08.Size = new Size(13, 13);
            this.lbl08.TabIndex = 30;
            this.lbl08.Text = "•";
            this.lbl08.UseMnemonic = false;
            this.lbl08.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl07
            // 
            this.lbl07.AutoSize = true;
            this.lbl07.Cursor = Cursors.Hand;
            this.lbl07.Location = new Point(128, 19);
            this.lbl07.Name = "lbl07";
            this.lbl07.Size = new Size(13, 13);
            this.lbl07.TabIndex = 29;
            this.lbl07.Text = "•";
            this.lbl07.UseMnemonic = false;
            this.lbl07.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl05
            // 
            this.lbl05.AutoSize = true;
            this.lbl05.Cursor = Cursors.Hand;
            this.lbl05.Location = new Point(96, 19);
            this.lbl05.Name = "lbl05";
            this.lbl05.Size = new Size(13, 13);
            this.lbl05.TabIndex = 28;
            this.lbl05.Text = "•";
            this.lbl05.UseMnemonic = false;
            this.lbl05.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl04
            // 
            this.lbl04.AutoSize = true;
            this.lbl04.Cursor = Cursors.Hand;
            this.lbl04.Location = new Point(81, 19);
            this.lbl04.Name = "lbl04";
            this.lbl04.Size = new Size(13, 13);
            this.lbl04.TabIndex = 27;
            this.lbl04.Text = "•";
            this.lbl04.UseMnemonic = false;
            this.lbl04.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl02
            // 
            this.lbl02.AutoSize = true;
            this.lbl02.Cursor = Cursors.Hand;
            this.lbl02.Location = new Point(49, 19);
            this.lbl02.Name = "lbl02";
            this.lbl02.Size = new Size(13, 13);
            this.lbl02.TabIndex = 26;
            this.lbl02.Text = "•";
            this.lbl02.UseMnemonic = false;
            this.lbl02.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl01
            // 
            this.lbl01.AutoSize = true;
            this.lbl01.Cursor = Cursors.Hand;
            this.lbl01.Location = new Point(33, 19);
            this.lbl01.Name = "lbl01";
            this.lbl01.Size = new Size(13, 13);
            this.lbl01.TabIndex = 25;
            this.lbl01.Text = "•";
            this.lbl01.UseMnemonic = false;
            this.lbl01.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl12
            // 
            this.lbl12.AutoSize = true;
            this.lbl12.Cursor = Cursors.Hand;
            this.lbl12.Location = new Point(207, 19);
            this.lbl12.Name = "lbl12";
            this.lbl12.Size = new Size(19, 13);
            this.lbl12.TabIndex = 24;
            this.lbl12.Text = "12";
            this.lbl12.UseMnemonic = false;
            this.lbl12.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl09
            // 
            this.lbl09.AutoSize = true;
            this.lbl09.Cursor = Cursors.Hand;
            this.lbl09.Location = new Point(158, 19);
            this.lbl09.Name = "lbl09";
            this.lbl09.Size = new Size(13, 13);
            this.lbl09.TabIndex = 23;
            this.lbl09.Text = "9";
            this.lbl09.UseMnemonic = false;
            this.lbl09.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl06
            // 
            this.lbl06.AutoSize = true;
            this.lbl06.Cursor = Cursors.Hand;
            this.lbl06.Location = new Point(110, 19);
            this.lbl06.Name = "lbl06";
            this.lbl06.Size = new Size(13, 13);
            this.lbl06.TabIndex = 22;
            this.lbl06.Text = "6";
            this.lbl06.UseMnemonic = false;
            this.lbl06.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl03
            // 
            this.lbl03.AutoSize = true;
            this.lbl03.Cursor = Cursors.Hand;
            this.lbl03.Location = new Point(64, 19);
            this.lbl03.Name = "lbl03";
            this.lbl03.Size = new Size(13, 13);
            this.lbl03.TabIndex = 21;
            this.lbl03.Text = "3";
            this.lbl03.UseMnemonic = false;
            this.lbl03.Click += new EventHandler(this.lblNumber_Click);
            // 
            // lbl00
            // 
            this.lbl00.AutoSize = true;
            this.lbl00.Cursor = Cursors.Hand;
            this.lbl00.Location = new Point(17, 19);
            this.lbl00.Name = "lbl00";
            this.lbl00.Size = new Size(13, 13);
            this.lbl00.TabIndex = 20;
            this.lbl00.Text = "0";
            this.lbl00.UseMnemonic = false;
            this.lbl00.Click += new EventHandler(this.lblNumber_Click);
            // 
            // sbValue
            // 
            this.sbValue.LargeChange = 1000;
            this.sbValue.Location = new Point(0, 0);
            this.sbValue.Maximum = 90000;
            this.sbValue.Name = "sbValue";
            this.sbValue.Size = new Size(237, 16);
            this.sbValue.SmallChange = 100;
            this.sbValue.TabIndex = 19;
            this.sbValue.Scroll += new ScrollEventHandler(this.sbValue_Scroll);
            // 
            // ValueScrollBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbl11);
            this.Controls.Add(this.lbl10);
            this.Controls.Add(this.lbl08);
            this.Controls.Add(this.lbl07);
            this.Controls.Add(this.lbl05);
            this.Controls.Add(this.lbl04);
            this.Controls.Add(this.lbl02);
            this.Controls.Add(this.lbl01);
            this.Controls.Add(this.lbl12);
            this.Controls.Add(this.lbl09);
            this.Controls.Add(this.lbl06);
            this.Controls.Add(this.lbl03);
            this.Controls.Add(this.lbl00);
            this.Controls.Add(this.sbValue);
            this.Name = "ValueScrollBar";
            this.Size = new Size(237, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
