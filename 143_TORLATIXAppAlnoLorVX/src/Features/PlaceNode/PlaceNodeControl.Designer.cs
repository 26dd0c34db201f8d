using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX.Properties;

namespace TORLATIX.App.AlnoLor.VX.Features.PlaceNode
{
  partial class PlaceNodeControl
  {
    private IContainer components = null;
    
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private Button btnCancel;
    private Button btnOK;
    private TextBox txtTranslateX;
    private TextBox txtTranslateY;
    private TextBox txtTranslateZ;
    private GroupBox grpTranslate;
    private Label lblZ_t;
    private Label lblY_t;
    private Label lblX_t;
    private ComboBox nodesLookup;
    private Label lblSelectNode;
    private CheckBox cbOnlyWithoutShape;
    private CheckBox cbPlaceAnother;

    private void InitializeComponent()
    {
      this.txtTranslateX = new System.Windows.Forms.TextBox();
      this.txtTranslateY = new System.Windows.Forms.TextBox();
      this.txtTranslateZ = new System.Windows.Forms.TextBox();
      this.grpTranslate = new System.Windows.Forms.GroupBox();
      this.lblZ_t = new System.Windows.Forms.Label();
      this.lblY_t = new System.Windows.Forms.Label();
      this.lblX_t = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.nodesLookup = new System.Windows.Forms.ComboBox();
      this.lblSelectNode = new System.Windows.Forms.Label();
      this.cbOnlyWithoutShape = new System.Windows.Forms.CheckBox();
      this.cbPlaceAnother = new System.Windows.Forms.CheckBox();
      this.grpTranslate.SuspendLayout();
      this.SuspendLayout();
      // 
      // txtTranslateX
      // 
      this.txtTranslateX.Location = new System.Drawing.Point(46, 21);
      this.txtTranslateX.Name = "txtTranslateX";
      this.txtTranslateX.Size = new System.Drawing.Size(100, 20);
      this.txtTranslateX.TabIndex = 0;
      // 
      // txtTranslateY
      // 
      this.txtTranslateY.Location = new System.Drawing.Point(46, 56);
      this.txtTranslateY.Name = "txtTranslateY";
      this.txtTranslateY.Size = new System.Drawing.Size(100, 20);
      this.txtTranslateY.TabIndex = 1;
      // 
      // txtTranslateZ
      // 
      this.txtTranslateZ.Location = new System.Drawing.Point(46, 91);
      this.txtTranslateZ.Name = "txtTranslateZ";
      this.txtTranslateZ.Size = new System.Drawing.Size(100, 20);
      this.txtTranslateZ.TabIndex = 2;
      // 
      // grpTranslate
      // 
      this.grpTranslate.Controls.Add(this.lblZ_t);
      this.grpTranslate.Controls.Add(this.lblY_t);
      this.grpTranslate.Controls.Add(this.lblX_t);
      this.grpTranslate.Controls.Add(this.txtTranslateZ);
      this.grpTranslate.Controls.Add(this.txtTranslateX);
      this.grpTranslate.Controls.Add(this.txtTranslateY);
      this.grpTranslate.Location = new System.Drawing.Point(6, 3);
      this.grpTranslate.Name = "grpTranslate";
      this.grpTranslate.Size = new System.Drawing.Size(161, 125);
      this.grpTranslate.TabIndex = 20;
      this.grpTranslate.TabStop = false;
      this.grpTranslate.Text = "Translate ";
      // 
      // lblZ_t
      // 
      this.lblZ_t.AutoSize = true;
      this.lblZ_t.Location = new System.Drawing.Point(26, 94);
      this.lblZ_t.Name = "lblZ_t";
      this.lblZ_t.Size = new System.Drawing.Size(14, 13);
      this.lblZ_t.TabIndex = 19;
      this.lblZ_t.Text = "Z\r\n";
      this.lblZ_t.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // lblY_t
      // 
      this.lblY_t.AutoSize = true;
      this.lblY_t.Location = new System.Drawing.Point(26, 59);
      this.lblY_t.Name = "lblY_t";
      this.lblY_t.Size = new System.Drawing.Size(14, 13);
      this.lblY_t.TabIndex = 18;
      this.lblY_t.Text = "Y";
      this.lblY_t.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // lblX_t
      // 
      this.lblX_t.AutoSize = true;
      this.lblX_t.Location = new System.Drawing.Point(26, 24);
      this.lblX_t.Name = "lblX_t";
      this.lblX_t.Size = new System.Drawing.Size(14, 13);
      this.lblX_t.TabIndex = 17;
      this.lblX_t.Text = "X";
      this.lblX_t.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // btnCancel
      // 
      this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.btnCancel.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel;
      this.btnCancel.Location = new System.Drawing.Point(317, 133);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(50, 36);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.UseVisualStyleBackColor = false;
      this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.btnOK.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
      this.btnOK.Location = new System.Drawing.Point(261, 133);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(50, 36);
      this.btnOK.TabIndex = 0;
      this.btnOK.UseVisualStyleBackColor = false;
      this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
      // 
      // nodesLookup
      // 
      this.nodesLookup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.nodesLookup.FormattingEnabled = true;
      this.nodesLookup.Location = new System.Drawing.Point(184, 30);
      this.nodesLookup.Name = "nodesLookup";
      this.nodesLookup.Size = new System.Drawing.Size(121, 21);
      this.nodesLookup.TabIndex = 24;
      this.nodesLookup.SelectedValueChanged += new System.EventHandler(this.NodesLookup_SelectedValueChanged);
      // 
      // lblSelectNode
      // 
      this.lblSelectNode.AutoSize = true;
      this.lblSelectNode.Location = new System.Drawing.Point(181, 14);
      this.lblSelectNode.Name = "lblSelectNode";
      this.lblSelectNode.Size = new System.Drawing.Size(105, 13);
      this.lblSelectNode.TabIndex = 25;
      this.lblSelectNode.Text = "Select node to place";
      // 
      // cbOnlyWithoutShape
      // 
      this.cbOnlyWithoutShape.AutoSize = true;
      this.cbOnlyWithoutShape.Checked = true;
      this.cbOnlyWithoutShape.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbOnlyWithoutShape.Location = new System.Drawing.Point(184, 61);
      this.cbOnlyWithoutShape.Name = "cbOnlyWithoutShape";
      this.cbOnlyWithoutShape.Size = new System.Drawing.Size(121, 17);
      this.cbOnlyWithoutShape.TabIndex = 26;
      this.cbOnlyWithoutShape.Text = "Only without positon";
      this.cbOnlyWithoutShape.UseVisualStyleBackColor = true;
      this.cbOnlyWithoutShape.CheckedChanged += new System.EventHandler(this.CbOnlyWithoutShape_CheckedChanged);
      // 
      // cbPlaceAnother
      // 
      this.cbPlaceAnother.AutoSize = true;
      this.cbPlaceAnother.Location = new System.Drawing.Point(184, 84);
      this.cbPlaceAnother.Name = "cbPlaceAnother";
      this.cbPlaceAnother.Size = new System.Drawing.Size(92, 17);
      this.cbPlaceAnother.TabIndex = 28;
      this.cbPlaceAnother.Text = "Place another";
      this.cbPlaceAnother.UseVisualStyleBackColor = true;
      // 
      // PlaceNodeControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.cbPlaceAnother);
      this.Controls.Add(this.cbOnlyWithoutShape);
      this.Controls.Add(this.lblSelectNode);
      this.Controls.Add(this.nodesLookup);
      this.Controls.Add(this.grpTranslate);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Name = "PlaceNodeControl";
      this.Size = new System.Drawing.Size(370, 172);
      this.grpTranslate.ResumeLayout(false);
      this.grpTranslate.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
