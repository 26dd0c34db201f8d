/*
 * Lets the user pick an angle on a 0 to 180 scale, either by dragging a scroll bar that stores the
 * angle times 100 or by clicking a label whose Tag holds the angle to set. Both paths go through
 * JoinAngle, which syncs the scroll bar and raises JoinAngleChanged only when the value actually
 * differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation {
    [DefaultBindingProperty("JoinAngle")]
    public class JoinAngleScrollbar : UserControl {
        public event EventHandler JoinAngleChanged;
        private double m_joinAngle;
        private IContainer components;
        private Label lbl180;
        private Label lbl90;
        private Label lbl0;
        private HScrollBar sbJoin;
        private Label lbl45;
        private Label lbl135;
        private Label lbl15;
        private Label lbl30;
        private Label lbl75;
        private Label lbl60;
        private Label lbl120;
        private Label lbl105;
        private Label lbl165;
        private Label lbl150;

        public JoinAngleScrollbar() {
            InitializeComponent();
        }

        public double JoinAngle {
            get => m_joinAngle;
            set {
                if (value == m_joinAngle) {
                    return;
                }

                m_joinAngle = value;
                updateScrollbar();
                OnJoinAngleChanged();
            }
        }

        private void updateScrollbar() {
            // Only the lower end is clamped. For example, 45 becomes 4500, and 0 becomes 1 on the
            // bar while JoinAngle stays 0. Anything above 180 exceeds Maximum 18000, which the
            // scroll bar rejects.
            var scrollbarValue = (int)(m_joinAngle * 100);
            sbJoin.Value = Math.Max(scrollbarValue, sbJoin.Minimum);
        }

        private void OnJoinAngleChanged() {
            if (JoinAngleChanged == null) {
                return;
            }

            JoinAngleChanged(this, new EventArgs());
        }

        private void sbJoin_Scroll(object sender, ScrollEventArgs e) {
            JoinAngle = e.NewValue / 100D;
        }

        private void lblNumber_Click(object sender, EventArgs e) {
            var lbl = sender as Label;

            // Tags are parsed with the invariant culture, so the dot separator works in any
            // locale; the end labels carry 0.01 and 179.99 rather than their printed numbers.
            JoinAngle = Double.Parse((lbl.Tag as string), NumberFormatInfo.InvariantInfo);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lbl180 = new Label();
            this.lbl90 = new Label();
            this.lbl0 = new Label();
            this.sbJoin = new HScrollBar();
            this.lbl45 = new Label();
            this.lbl135 = new Label();
            this.lbl15 = new Label();
            this.lbl30 = new Label();
            this.lbl75 = new Label();
            this.lbl60 = new Label();
            this.lbl120 = new Label();
            this.lbl105 = new Label();
            this.lbl165 = new Label();
            this.lbl150 = new Label();
            this.SuspendLayout();
            // 
            // lbl180
            // 
            this.lbl180.AutoSize = true;
            this.lbl180.Cursor = Cursors.Hand;
            this.lbl180.Location = new System.Drawing.Point(201, 19);
            this.lbl180.Name = "lbl180";
            this.lbl180.Size = new System.Drawing.Size(25, 13);
            this.lbl180.TabIndex = 8;
            this.lbl180.Tag = "179.99";
            this.lbl180.Text = "180";
            this.lbl180.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl90
            // 
            this.lbl90.AutoSize = true;
            this.lbl90.Cursor = Cursors.Hand;
            this.lbl90.Location = new System.Drawing.Point(110, 19);
            this.lbl90.Name = "lbl90";
            this.lbl90.Size = new System.Drawing.Size(19, 13);
            this.lbl90.TabIndex = 7;
            this.lbl90.Tag = "90";
            this.lbl90.Text = "90";
            this.lbl90.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl0
            // 
            this.lbl0.AutoSize = true;
            this.lbl0.Cursor = Cursors.Hand;
            this.lbl0.Location = new System.Drawing.Point(17, 19);
            this.lbl0.Name = "lbl0";
            this.lbl0.Size = new System.Drawing.Size(13, 13);
            this.lbl0.TabIndex = 6;
            this.lbl0.Tag = "0.01";
            this.lbl0.Text = "0";
            this.lbl0.Click += new EventHandler(lblNumber_Click);
            // 
            // sbJoin
            // 
            this.sbJoin.Location = new System.Drawing.Point(0, 0);
            this.sbJoin.Maximum = 18000;
            this.sbJoin.Minimum = 1;
            this.sbJoin.Name = "sbJoin";
            this.sbJoin.Size = new System.Drawing.Size(237, 16);
            this.sbJoin.TabIndex = 5;
            this.sbJoin.Value = 1;
            this.sbJoin.Scroll += new ScrollEventHandler(sbJoin_Scroll);
            // 
            // lbl45
            // 
            this.lbl45.AutoSize = true;
            this.lbl45.Cursor = Cursors.Hand;
            this.lbl45.Location = new System.Drawing.Point(62, 19);
            this.lbl45.Name = "lbl45";
            this.lbl45.Size = new System.Drawing.Size(19, 13);
            this.lbl45.TabIndex = 9;
            this.lbl45.Tag = "45";
            this.lbl45.Text = "45";
            this.lbl45.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl135
            // 
            this.lbl135.AutoSize = true;
            this.lbl135.Cursor = Cursors.Hand;
            this.lbl135.Location = new System.Drawing.Point(154, 19);
            this.lbl135.Name = "lbl135";
            this.lbl135.Size = new System.Drawing.Size(25, 13);
            this.lbl135.TabIndex = 10;
            this.lbl135.Tag = "135";
            this.lbl135.Text = "135";
            this.lbl135.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl15
            // 
            this.lbl15.AutoSize = true;
            this.lbl15.Cursor = Cursors.Hand;
            this.lbl15.Location = new System.Drawing.Point(33, 19);
            this.lbl15.Name = "lbl15";
            this.lbl15.Size = new System.Drawing.Size(13, 13);
            this.lbl15.TabIndex = 12;
            this.lbl15.Tag = "15";
            this.lbl15.Text = "•";
            this.lbl15.UseMnemonic = false;
            this.lbl15.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl30
            // 
            this.lbl30.AutoSize = true;
            this.lbl30.Cursor = Cursors.Hand;
            this.lbl30.Location = new System.Drawing.Point(49, 19);
            this.lbl30.Name = "lbl30";
            this.lbl30.Size = new System.Drawing.Size(13, 13);
            this.lbl30.TabIndex = 13;
            this.lbl30.Tag = "30";
            this.lbl30.Text = "•";
            this.lbl30.UseMnemonic = false;
            this.lbl30.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl75
            // 
            this.lbl75.AutoSize = true;
            this.lbl75.Cursor = Cursors.Hand;
            this.lbl75.Location = new System.Drawing.Point(97, 19);
            this.lbl75.Name = "lbl75";
            this.lbl75.Size = new System.Drawing.Size(13, 13);
            this.lbl75.TabIndex = 15;
            this.lbl75.Tag = "75";
            this.lbl75.Text = "•";
            this.lbl75.UseMnemonic = false;
            this.lbl75.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl60
            // 
            this.lbl60.AutoSize = true;
            this.lbl60.Cursor = Cursors.Hand;
            this.lbl60.Location = new System.Drawing.Point(81, 19);
            this.lbl60.Name = "lbl60";
            this.lbl60.Size = new System.Drawing.Size(13, 13);
            this.lbl60.TabIndex = 14;
            this.lbl60.Tag = "60";
            this.lbl60.Text = "•";
            this.lbl60.UseMnemonic = false;
            this.lbl60.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl120
            // 
            this.lbl120.AutoSize = true;
            this.lbl120.Cursor = Cursors.Hand;
            this.lbl120.Location = new System.Drawing.Point(143, 19);
            this.lbl120.Name = "lbl120";
            this.lbl120.Size = new System.Drawing.Size(13, 13);
            this.lbl120.TabIndex = 17;
            this.lbl120.Tag = "120";
            this.lbl120.Text = "•";
            this.lbl120.UseMnemonic = false;
            this.lbl120.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl105
            // 
            this.lbl105.AutoSize = true;
            this.lbl105.Cursor = Cursors.Hand;
            this.lbl105.Location = new System.Drawing.Point(128, 19);
            this.lbl105.Name = "lbl105";
            this.lbl105.Size = new System.Drawing.Size(13, 13);
            this.lbl105.TabIndex = 16;
            this.lbl105.Tag = "105";
            this.lbl105.Text = "•";
            this.lbl105.UseMnemonic = false;
            this.lbl105.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl165
            // 
            this.lbl165.AutoSize = true;
            this.lbl165.Cursor = Cursors.Hand;
            this.lbl165.Location = new System.Drawing.Point(191, 19);
            this.lbl165.Name = "lbl165";
            this.lbl165.Size = new System.Drawing.Size(13, 13);
            this.lbl165.TabIndex = 19;
            this.lbl165.Tag = "165";
            this.lbl165.Text = "•";
            this.lbl165.UseMnemonic = false;
            this.lbl165.Click += new EventHandler(lblNumber_Click);
            // 
            // lbl150
            // 
            this.lbl150.AutoSize = true;
            this.lbl150.Cursor = Cursors.Hand;
            this.lbl150.Location = new System.Drawing.Point(176, 19);
            this.lbl150.Name = "lbl150";
            this.lbl150.Size = new System.Drawing.Size(13, 13);
            this.lbl150.TabIndex = 18;
            this.lbl150.Tag = "150";
            this.lbl150.Text = "•";
            this.lbl150.UseMnemonic = false;
            this.lbl150.Click += new EventHandler(lblNumber_Click);
            // 
            // JoinAngleScrollbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbl165);
            this.Controls.Add(this.lbl150);
            this.Controls.Add(this.lbl120);
            this.Controls.Add(this.lbl105);
            this.Controls.Add(this.lbl75);
            this.Controls.Add(this.lbl60);
            this.Controls.Add(this.lbl30);
            this.Controls.Add(this.lbl15);
            this.Controls.Add(this.lbl135);
            this.Controls.Add(this.lbl45);
            this.Controls.Add(this.lbl180);
            this.Controls.Add(this.lbl90);
            this.Controls.Add(this.lbl0);
            this.Controls.Add(this.sbJoin);
            this.Name = "JoinAngleScrollbar";
            this.Size = new System.Drawing.Size(237, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
