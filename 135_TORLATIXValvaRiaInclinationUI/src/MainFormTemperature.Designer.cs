using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    partial class MainFormTemperature
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnShowData = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.zedGraph = new ZedGraph.ZedGraphControl();
            this.lblCalcIncCaption = new System.Windows.Forms.Label();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.lblDistanceStart = new System.Windows.Forms.Label();
            this.txtEndDist = new System.Windows.Forms.TextBox();
            this.txtStartDist = new System.Windows.Forms.TextBox();
            this.lblDistanceEnd = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.chkSmoothTemp = new System.Windows.Forms.CheckBox();
            this.chkShowGridlines = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblCalcInc = new System.Windows.Forms.Label();
            this.tabPageInclinationGraph = new System.Windows.Forms.TabPage();
            this.lblIncScaleMinimum = new System.Windows.Forms.Label();
            this.txtTempScaleMin = new System.Windows.Forms.TextBox();
            this.lblIncScaleMaximum = new System.Windows.Forms.Label();
            this.txtTempScaleMax = new System.Windows.Forms.TextBox();
            this.chkDrawTemperatureFixedScale = new System.Windows.Forms.CheckBox();
            this.lblName = new System.Windows.Forms.Label();
            this.chkDisplayFahrenheit = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.tabPageInclinationGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnShowData
            // 
            this.btnShowData.Location = new System.Drawing.Point(198, 54);
            this.btnShowData.Name = "btnShowData";
            this.btnShowData.Size = new System.Drawing.Size(75, 23);
            this.btnShowData.TabIndex = 91;
            this.btnShowData.Text = "Show Data";
            this.btnShowData.UseVisualStyleBackColor = true;
            this.btnShowData.Click += new System.EventHandler(this.btnShowData_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(198, 131);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(132, 24);
            this.btnSave.TabIndex = 83;
            this.btnSave.Text = "Save graph";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSettings);
            this.tabControl1.Controls.Add(this.tabPageInclinationGraph);
            this.tabControl1.Location = new System.Drawing.Point(359, 3);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(636, 151);
            this.tabControl1.TabIndex = 84;
            // 
            // zedGraph
            // 
            this.zedGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zedGraph.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zedGraph.Location = new System.Drawing.Point(11, 161);
            this.zedGraph.Name = "zedGraph";
            this.zedGraph.ScrollGrace = 0D;
            this.zedGraph.ScrollMaxX = 0D;
            this.zedGraph.ScrollMaxY = 0D;
            this.zedGraph.ScrollMaxY2 = 0D;
            this.zedGraph.ScrollMinX = 0D;
            this.zedGraph.ScrollMinY = 0D;
            this.zedGraph.ScrollMinY2 = 0D;
            this.zedGraph.Size = new System.Drawing.Size(984, 556);
            this.zedGraph.TabIndex = 78;
            this.zedGraph.UseExtendedPrintDialog = true;
            // 
            // lblCalcIncCaption
            // 
            this.lblCalcIncCaption.AutoSize = true;
            this.lblCalcIncCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalcIncCaption.ForeColor = System.Drawing.Color.Blue;
            this.lblCalcIncCaption.Location = new System.Drawing.Point(8, 80);
            this.lblCalcIncCaption.Name = "lblCalcIncCaption";
            this.lblCalcIncCaption.Size = new System.Drawing.Size(126, 13);
            this.lblCalcIncCaption.TabIndex = 81;
            this.lblCalcIncCaption.Text = "Measured Temp. [°C]";
            this.lblCalcIncCaption.Visible = false;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSettings.Controls.Add(this.lblDistanceStart);
            this.tabPageSettings.Controls.Add(this.txtEndDist);
            this.tabPageSettings.Controls.Add(this.txtStartDist);
            this.tabPageSettings.Controls.Add(this.lblDistanceEnd);
            this.tabPageSettings.Controls.Add(this.lblDistance);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSettings.Size = new System.Drawing.Size(628, 125);
            this.tabPageSettings.TabIndex = 1;
            this.tabPageSettings.Text = "Settings";
            // 
            // lblDistanceStart
            // 
            this.lblDistanceStart.Location = new System.Drawing.Point(6, 56);
            this.lblDistanceStart.Name = "lblDistanceStart";
            this.lblDistanceStart.Size = new System.Drawing.Size(43, 23);
            this.lblDistanceStart.TabIndex = 37;
            this.lblDistanceStart.Text = "Start";
            this.lblDistanceStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEndDist
            // 
            this.txtEndDist.Location = new System.Drawing.Point(53, 88);
            this.txtEndDist.Name = "txtEndDist";
            this.txtEndDist.ReadOnly = true;
            this.txtEndDist.Size = new System.Drawing.Size(58, 20);
            this.txtEndDist.TabIndex = 26;
            // 
            // txtStartDist
            // 
            this.txtStartDist.Location = new System.Drawing.Point(53, 58);
            this.txtStartDist.Name = "txtStartDist";
            this.txtStartDist.ReadOnly = true;
            this.txtStartDist.Size = new System.Drawing.Size(58, 20);
            this.txtStartDist.TabIndex = 25;
            // 
            // lblDistanceEnd
            // 
            this.lblDistanceEnd.Location = new System.Drawing.Point(6, 86);
            this.lblDistanceEnd.Name = "lblDistanceEnd";
            this.lblDistanceEnd.Size = new System.Drawing.Size(43, 23);
            this.lblDistanceEnd.TabIndex = 17;
            this.lblDistanceEnd.Text = "End";
            this.lblDistanceEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Location = new System.Drawing.Point(50, 39);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(66, 13);
            this.lblDistance.TabIndex = 16;
            this.lblDistance.Text = "Distance [m]";
            // 
            // chkSmoothTemp
            // 
            this.chkSmoothTemp.AutoSize = true;
            this.chkSmoothTemp.Location = new System.Drawing.Point(198, 83);
            this.chkSmoothTemp.Name = "chkSmoothTemp";
            this.chkSmoothTemp.Size = new System.Drawing.Size(125, 17);
            this.chkSmoothTemp.TabIndex = 86;
            this.chkSmoothTemp.Text = "Smooth Temperature";
            this.chkSmoothTemp.UseVisualStyleBackColor = true;
            this.chkSmoothTemp.Visible = false;
            this.chkSmoothTemp.CheckedChanged += new System.EventHandler(this.chkSmoothTemp_CheckedChanged);
            // 
            // chkShowGridlines
            // 
            this.chkShowGridlines.AutoSize = true;
            this.chkShowGridlines.Location = new System.Drawing.Point(198, 106);
            this.chkShowGridlines.Name = "chkShowGridlines";
            this.chkShowGridlines.Size = new System.Drawing.Size(96, 17);
            this.chkShowGridlines.TabIndex = 85;
            this.chkShowGridlines.Text = "Show Gridlines";
            this.chkShowGridlines.UseVisualStyleBackColor = true;
            this.chkShowGridlines.CheckedChanged += new System.EventHandler(this.UI_Changed);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::TORLATIX.ValvaRia.Inclination.UI.Properties.Resources.drucker;
            this.btnPrint.Location = new System.Drawing.Point(11, 115);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(132, 40);
            this.btnPrint.TabIndex = 88;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblCalcInc
            // 
            this.lblCalcInc.BackColor = System.Drawing.SystemColors.Control;
            this.lblCalcInc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalcInc.Location = new System.Drawing.Point(11, 96);
            this.lblCalcInc.Name = "lblCalcInc";
            this.lblCalcInc.Size = new System.Drawing.Size(100, 13);
            this.lblCalcInc.TabIndex = 90;
            this.lblCalcInc.Text = "0.00";
            this.lblCalcInc.Visible = false;
            // 
            // tabPageInclinationGraph
            // 
            this.tabPageInclinationGraph.Controls.Add(this.chkDisplayFahrenheit);
            this.tabPageInclinationGraph.Controls.Add(this.lblIncScaleMinimum);
            this.tabPageInclinationGraph.Controls.Add(this.txtTempScaleMin);
            this.tabPageInclinationGraph.Controls.Add(this.lblIncScaleMaximum);
            this.tabPageInclinationGraph.Controls.Add(this.txtTempScaleMax);
            this.tabPageInclinationGraph.Controls.Add(this.chkDrawTemperatureFixedScale);
            this.tabPageInclinationGraph.Location = new System.Drawing.Point(4, 22);
            this.tabPageInclinationGraph.Name = "tabPageInclinationGraph";
            this.tabPageInclinationGraph.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInclinationGraph.Size = new System.Drawing.Size(628, 125);
            this.tabPageInclinationGraph.TabIndex = 2;
            this.tabPageInclinationGraph.Text = "Temperature Graph";
            this.tabPageInclinationGraph.UseVisualStyleBackColor = true;
            // 
            // lblIncScaleMinimum
            // 
            this.lblIncScaleMinimum.AutoSize = true;
            this.lblIncScaleMinimum.Location = new System.Drawing.Point(127, 63);
            this.lblIncScaleMinimum.Name = "lblIncScaleMinimum";
            this.lblIncScaleMinimum.Size = new System.Drawing.Size(48, 13);
            this.lblIncScaleMinimum.TabIndex = 4;
            this.lblIncScaleMinimum.Text = "Minimum";
            // 
            // txtTempScaleMin
            // 
            this.txtTempScaleMin.Location = new System.Drawing.Point(15, 60);
            this.txtTempScaleMin.Name = "txtTempScaleMin";
            this.txtTempScaleMin.Size = new System.Drawing.Size(100, 20);
            this.txtTempScaleMin.TabIndex = 3;
            this.txtTempScaleMin.TextChanged += new System.EventHandler(this.UI_Changed);
            // 
            // lblIncScaleMaximum
            // 
            this.lblIncScaleMaximum.AutoSize = true;
            this.lblIncScaleMaximum.Location = new System.Drawing.Point(127, 36);
            this.lblIncScaleMaximum.Name = "lblIncScaleMaximum";
            this.lblIncScaleMaximum.Size = new System.Drawing.Size(51, 13);
            this.lblIncScaleMaximum.TabIndex = 2;
            this.lblIncScaleMaximum.Text = "Maximum";
            // 
            // txtTempScaleMax
            // 
            this.txtTempScaleMax.Location = new System.Drawing.Point(15, 33);
            this.txtTempScaleMax.Name = "txtTempScaleMax";
            this.txtTempScaleMax.Size = new System.Drawing.Size(100, 20);
            this.txtTempScaleMax.TabIndex = 1;
            this.txtTempScaleMax.TextChanged += new System.EventHandler(this.UI_Changed);
            // 
            // chkDrawTemperatureFixedScale
            // 
            this.chkDrawTemperatureFixedScale.AutoSize = true;
            this.chkDrawTemperatureFixedScale.Location = new System.Drawing.Point(15, 13);
            this.chkDrawTemperatureFixedScale.Name = "chkDrawTemperatureFixedScale";
            this.chkDrawTemperatureFixedScale.Size = new System.Drawing.Size(193, 17);
            this.chkDrawTemperatureFixedScale.TabIndex = 0;
            this.chkDrawTemperatureFixedScale.Text = "Draw Temperature at a Fixed Scale";
            this.chkDrawTemperatureFixedScale.UseVisualStyleBackColor = true;
            this.chkDrawTemperatureFixedScale.CheckedChanged += new System.EventHandler(this.UI_Changed);
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(8, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(345, 15);
            this.lblName.TabIndex = 79;
            this.lblName.Text = "Mes_Name";
            // 
            // chkDisplayFahrenheit
            // 
            this.chkDisplayFahrenheit.AutoSize = true;
            this.chkDisplayFahrenheit.Location = new System.Drawing.Point(15, 96);
            this.chkDisplayFahrenheit.Name = "chkDisplayFahrenheit";
            this.chkDisplayFahrenheit.Size = new System.Drawing.Size(113, 17);
            this.chkDisplayFahrenheit.TabIndex = 18;
            this.chkDisplayFahrenheit.Text = "Display Fahrenheit";
            this.chkDisplayFahrenheit.UseVisualStyleBackColor = true;
            this.chkDisplayFahrenheit.CheckedChanged += new System.EventHandler(this.UI_Changed);
            // 
            // MainFormTemperature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 741);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCalcInc);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.chkShowGridlines);
            this.Controls.Add(this.chkSmoothTemp);
            this.Controls.Add(this.lblCalcIncCaption);
            this.Controls.Add(this.zedGraph);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnShowData);
            this.MinimumSize = new System.Drawing.Size(1024, 722);
            this.Name = "MainFormTemperature";
            this.Text = "ValvaRia VX Temperature";
            this.tabControl1.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.tabPageInclinationGraph.ResumeLayout(false);
            this.tabPageInclinationGraph.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblDistanceEnd;
        private System.Windows.Forms.TabPage tabPageInclinationGraph;
        private System.Windows.Forms.Label lblIncScaleMinimum;
        private System.Windows.Forms.TextBox txtTempScaleMin;
        private System.Windows.Forms.Label lblIncScaleMaximum;
        private System.Windows.Forms.TextBox txtTempScaleMax;
        private System.Windows.Forms.CheckBox chkDrawTemperatureFixedScale;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Label lblCalcInc;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.CheckBox chkShowGridlines;
        private System.Windows.Forms.CheckBox chkSmoothTemp;
        private System.Windows.Forms.TextBox txtStartDist;
        private System.Windows.Forms.TextBox txtEndDist;
        private System.Windows.Forms.Label lblDistanceStart;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.Label lblCalcIncCaption;
        private ZedGraph.ZedGraphControl zedGraph;
        private TabControl tabControl1;
        private Button btnSave;
        private Button btnShowData;
        private CheckBox chkDisplayFahrenheit;
    }
}
